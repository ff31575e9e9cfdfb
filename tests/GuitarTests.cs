using UnityEngine;
using Xunit;

public class GuitarTests : GameTest
{
    public GuitarTests()
    {
        Engine.AddScene("MenuScene", Host.MenuScene);
        Engine.LoadScene("MenuScene");
        Frames(1);
    }

    [Fact]
    public void A_tap_plays_its_string_once_until_the_pointer_leaves()
    {
        var string3 = GameObject.Find("String3").transform;
        Host.Run("Guitar String3");
        var copy = GameObject.Find("stringPref(Clone)");
        Assert.Equal(1, Count("PlayOneShot string3 1"));
        Assert.Equal(string3.localPosition, copy.transform.localPosition);
        Assert.Equal(1.1f, copy.transform.localScale.y);

        copy.name = "first copy";
        Host.Run("Guitar String3");
        Assert.Equal(1, Count("PlayOneShot string3 1"));
        Assert.Null(GameObject.Find("stringPref(Clone)"));

        Host.Run("Guitar PointerExit");
        Frames(2);
        Host.Run("Guitar String3");
        Assert.Equal(2, Count("PlayOneShot string3 1"));
    }
}
