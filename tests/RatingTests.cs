using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RatingTests
{
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    [Fact]
    public void Rate_Star_fills_saves_and_opens_the_rating_page_at_five()
    {
        World.Clear();
        PlayerPrefs.DeleteAll();
        var menu = new GameObject("MenuSong").AddComponent<Menu_Music_Script>();
        var full = new Sprite("full");
        var stars = new Image[5];
        for (int a = 0; a < 5; a++) stars[a] = new GameObject("Star" + a).AddComponent<Image>();
        var rate_im = new GameObject("Rate_im");
        var rate_pn = new GameObject("Rate_pn");
        Set(menu, "Star", new[] { full, new Sprite("empty") });
        Set(menu, "_Star", stars);
        Set(menu, "Rate_im", rate_im);
        Set(menu, "Rate_pn", rate_pn);
        var output = new StringWriter();
        System.Console.SetOut(output);
        menu.gameObject.SendMessage("Rate", rate_pn);
        menu.gameObject.SendMessage("Rate_Star", 5);
        Assert.Equal(5, PlayerPrefs.GetInt(Menu_Music_Script.Key_Star));
        Assert.All(stars, s => Assert.Same(full, s.sprite));
        Assert.True(rate_im.activeSelf);
        Assert.Contains("open https://store.example/rate", output.ToString());
    }
}
