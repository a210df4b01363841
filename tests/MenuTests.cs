using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void Rate_Star_fills_and_saves_the_stars_and_five_opens_the_rating_page()
    {
        Tap("MenuSong", "Rate", scene["Rate_pn"]);
        Tap("MenuSong", "Rate_Star", 5);
        Assert.Equal(5, PlayerPrefs.GetInt(Menu_Music_Script.Key_Star));
        Assert.Equal("star_full", scene["Star5"].GetComponent<Image>().sprite.name);
        Assert.True(Shown("Rate_im"));
        Assert.Contains("open https://store.example/rate", Printed);
    }
}
