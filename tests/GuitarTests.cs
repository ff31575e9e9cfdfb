/*
 * Exercises the guitar controllers inside the menu scene, which the constructor adds and loads
 * directly instead of calling StartGame. Calls such as "Guitar String3" reach the controller's
 * handlers by name. Results are read from spawned clones, PlayOneShot log lines, the song label
 * texts and the PlayerPrefs save slots.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GuitarTests : GameTest
{
    public GuitarTests()
    {
        Engine.AddScene("MenuScene", Host.MenuScene);
        Engine.LoadScene("MenuScene");
        // One frame lets the scene's objects start before any test looks them up.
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
        // The clone sits at the tapped string's position, and String3's clone is scaled to 1.1 on
        // y.
        Assert.Equal(1.1f, copy.transform.localScale.y);

        // The first clone is renamed, so a null Find after the second tap proves no new clone was
        // spawned.
        copy.name = "first copy";
        Host.Run("Guitar String3");
        Assert.Equal(1, Count("PlayOneShot string3 1"));
        Assert.Null(GameObject.Find("stringPref(Clone)"));

        // Lifting the pointer and waiting two frames lets the same string play again.
        Host.Run("Guitar PointerExit");
        Frames(2);
        Host.Run("Guitar String3");
        Assert.Equal(2, Count("PlayOneShot string3 1"));
    }

    [Fact]
    public void The_upper_strings_spawn_the_silver_string_with_their_own_scale()
    {
        Host.Run("Guitar String1");
        var copy = GameObject.Find("stringPrefSilver(Clone)").transform;
        Assert.Equal(GameObject.Find("String1").transform.localPosition, copy.localPosition);
        // String1 spawns the silver prefab at y scale 0.8, where String3 spawns the plain one at
        // 1.1.
        Assert.Equal(0.8f, copy.localScale.y);
        Assert.Equal(1, Count("PlayOneShot string1 1"));
    }

    [Fact]
    public void The_canvas_guitar_plays_each_line_on_its_own_source()
    {
        for (int n = 1; n <= 6; n++)
        {
            // Each Line_n must log its own lineN source exactly once.
            Host.Run("GuitarCanvas Line_" + n);
            Assert.Equal(1, Count("PlayOneShot line" + n + " 1"));
        }
    }

    [Fact]
    public void The_GUI_guitar_makes_seven_lines()
    {
        Assert.Equal(7, GameObject.Find("GuitarGUI").GetComponent<GuitarControllerGUI>().lines.Count);
    }

    [Fact]
    public void A_left_click_logs_mouse_down()
    {
        Host.Run("click 10 10");
        Assert.Equal(1, Count("mouse down"));
    }

    [Fact]
    public void Saved_songs_are_relabelled_after_a_restart()
    {
        // Two saves fill slots 1 and 2. After the restart, the labels are rebuilt from the prefs
        // and slot 3 still reads Empty.
        Host.Run("Guitar savedata");
        Host.Run("Guitar savedata");
        Restart();
        Engine.AddScene("MenuScene", Host.MenuScene);
        Engine.LoadScene("MenuScene");
        Frames(1);
        Assert.Equal("1) Saved Song_1", GameObject.Find("Song1").GetComponent<Text>().text);
        Assert.Equal("2) Saved Song_2", GameObject.Find("Song2").GetComponent<Text>().text);
        Assert.Equal("3) Empty", GameObject.Find("Song3").GetComponent<Text>().text);
    }

    [Fact]
    public void The_save_after_slot_ten_goes_back_to_slot_one()
    {
        // With AudioSave at 9, the next save lands in slot 10 and the one after wraps to slot 1.
        // Each slot holds the string recorded just before it.
        PlayerPrefs.SetInt("AudioSave", 9);
        Host.Run("ButtonClickEvents RecordBtnClick");
        Host.Run("Guitar String2");
        Host.Run("Guitar savedata");
        Host.Run("Guitar PointerExit");
        Frames(2);
        Host.Run("ButtonClickEvents RecordBtnClick");
        Host.Run("Guitar String6");
        Host.Run("Guitar savedata");
        Assert.Equal(new[] { 2 }, PlayerPrefsX.GetIntArray("Save10"));
        Assert.Equal(new[] { 6 }, PlayerPrefsX.GetIntArray("Save1"));
        Assert.Equal("10) Saved Song_10", GameObject.Find("Song10").GetComponent<Text>().text);
        Assert.Equal("1) Saved Song_1", GameObject.Find("Song1").GetComponent<Text>().text);
    }
}
