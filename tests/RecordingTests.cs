/*
 * Records taps on the menu guitar and plays them back, checking the saved slot arrays and the
 * frame on which each note sounds. Record presses the record button, then for each tap waits its
 * gap in frames, taps the string and lifts the pointer. The stored delays therefore equal these
 * frame gaps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RecordingTests : GameTest
{
    public RecordingTests()
    {
        Engine.AddScene("MenuScene", Host.MenuScene);
        Engine.LoadScene("MenuScene");
        Frames(1);
    }

    // Taps each string after its gap in frames, lifting the pointer after each tap.
    static void Record(params (int gap, int string_)[] taps)
    {
        Host.Run("ButtonClickEvents RecordBtnClick");
        foreach (var (gap, string_) in taps)
        {
            Frames(gap);
            Host.Run("Guitar String" + string_);
            Host.Run("Guitar PointerExit");
        }
    }

    [Fact]
    public void A_recording_stores_each_string_with_the_frames_since_the_previous_tap()
    {
        // This tap happens before recording starts, so Save1 holds only the three recorded
        // strings.
        Host.Run("Guitar String2");
        Host.Run("Guitar PointerExit");
        Record((3, 1), (5, 4), (2, 6));
        Host.Run("Guitar savedata");

        Assert.Equal(new[] { 1, 4, 6 }, PlayerPrefsX.GetIntArray("Save1"));
        // The delays are the frame gaps given to Record, in tap order.
        Assert.Equal(new[] { 3, 5, 2 }, PlayerPrefsX.GetIntArray("Savedelay1"));
        Assert.Equal("1) Saved Song_1", GameObject.Find("Song1").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("SongKey_1"));
    }

    [Fact]
    public void A_playback_plays_the_notes_in_order_with_their_gaps_then_brings_the_buttons_back()
    {
        Record((3, 1), (5, 4), (2, 6));
        Host.Run("Guitar savedata");
        // The buttons are disabled here so the final asserts show playback turning them back on.
        GameObject.Find("RecordBtn").GetComponent<Button>().interactable = false;
        GameObject.Find("PlayBtn").GetComponent<Button>().interactable = false;
        // The log is cleared so only playback lines are counted.
        log.GetStringBuilder().Clear();

        Host.Run("Guitar getalldata 1");
        var played = new List<(int frame, string line)>();
        // PlayOneShot lines are gathered frame by frame for 20 frames, each tagged with the frame
        // it appeared on.
        for (int frame = 1; frame <= 20; frame++)
        {
            Frames(1);
            played.AddRange(log.ToString().Split('\n').Where(l => l.StartsWith("PlayOneShot")).Select(l => (frame, l.Trim())));
            log.GetStringBuilder().Clear();
        }

        Assert.Equal(new[] { "PlayOneShot string1 1", "PlayOneShot string4 1", "PlayOneShot string6 1" }, played.Select(p => p.line));
        // Frames 3, 8 and 10 are the running sums of the gaps 3, 5 and 2.
        Assert.Equal(new[] { 3, 8, 10 }, played.Select(p => p.frame));
        Assert.True(GameObject.Find("RecordBtn").GetComponent<Button>().interactable);
        Assert.True(GameObject.Find("PlayBtn").GetComponent<Button>().interactable);
    }
}
