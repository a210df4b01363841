using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RatingTests
{
    [Fact]
    public void Rate_Star_fills_saves_and_opens_the_rating_page_at_five()
    {
        PlayerPrefs.DeleteAll();
        var scene = Scene.Build();
        var output = new StringWriter();
        System.Console.SetOut(output);
        scene["MenuSong"].SendMessage("Rate", scene["Rate_pn"]);
        scene["MenuSong"].SendMessage("Rate_Star", 5);
        Assert.Equal(5, PlayerPrefs.GetInt(Menu_Music_Script.Key_Star));
        Assert.Equal("star_full", scene["Star5"].GetComponent<Image>().sprite.name);
        Assert.True(scene["Rate_im"].activeSelf);
        Assert.Contains("open https://store.example/rate", output.ToString());
    }
}
