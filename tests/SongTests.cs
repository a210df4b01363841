using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class SongTests : Game
{
    [Fact]
    public void Noti_shows_Messa_and_hides_it_2_s_later()
    {
        Tap("Piano", "Noti");
        Assert.True(Shown("Messa"));
        World.Wait(1.9f);
        Assert.True(Shown("Messa"));
        World.Wait(0.2f);
        Assert.False(Shown("Messa"));
    }
}
