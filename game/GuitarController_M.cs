/*
 * Turns six on-screen guitar strings into a playable and recordable instrument. Each String
 * handler plays its clip and spawns a vibrating-string visual. While iRecord is set, it also
 * appends the string number and the frames since the previous note to two parallel lists. savedata
 * writes those lists to one of ten rotating PlayerPrefs slots, and getalldata reloads a slot for
 * playback. Playback is a loop: lessdelay loads the next note's frame delay, Update's delaydec
 * counts it down, and Playaudio plays that note, advances playValue and calls lessdelay again
 * until the record and play buttons are restored.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GuitarController_M : MonoBehaviour {

    /// <summary>
    /// Clips for strings 1 to 6 sit at indices 0 to 5, so a recorded string number minus one gives
    /// its clip.
    /// </summary>
    public AudioClip[] myAudioClip;
    public GameObject stringPref;
    public GameObject stringPrefSilver;
    public GameObject stringss;
    /// <summary>
    /// Only the starting position passed to Instantiate; each spawned visual's local position is
    /// then replaced by that of the matching String object.
    /// </summary>
    private Vector3[] instandLinePos = new Vector3[6];
    public bool isEnter;
    /// <summary>
    /// Re-trigger gate: 0 lets a String handler play, and 1 blocks further plays until pointup
    /// resets it after PointerExit.
    /// </summary>
    private int num;
    /// <summary>
    /// Recorded notes as string numbers 1 to 6, parallel to adclipdelay, so entry i of each list
    /// describes the same note.
    /// </summary>
    public List<int> adclip=new List<int>();
    /// <summary>
    /// Frames waited before each recorded note. For example, pressing String3 40 frames after
    /// delayValue was last reset and String1 20 frames later gives adclip [3, 1] and adclipdelay
    /// [40, 20].
    /// </summary>
    public List<int> adclipdelay=new List<int>();
    /// <summary>
    /// delayValue counts frames up while recording and down during playback; playValue is the index
    /// of the next note Playaudio will play.
    /// </summary>
    public int presentClipNum, audioValue,delayValue, playValue;
    float clipVolume=1;
    public bool iRecord, iPlay,isaved;
    
    /// <summary>
    /// Set to this instance in Start, so it is null before then.
    /// </summary>
    public static GuitarController_M mee=null;
    /// <summary>
    /// Slot last written by savedata, cycling from 1 to 10.
    /// </summary>
    public static int unitIndex;
    /// <summary>
    /// Each is set to 1 when its slot is saved and stored as that slot's SongKey flag.
    /// </summary>
    public int saveValue1, saveValue2, saveValue3, saveValue4, saveValue5, saveValue6, saveValue7, saveValue8, saveValue9, saveValue10;
    /// <summary>
    /// Labels for slots 1 to 10 sit at indices 0 to 9.
    /// </summary>
    public Text[] songText;
    /// <summary>
    /// Slot most recently loaded by getalldata.
    /// </summary>
    public static int playIndex;

    void Start () {
		
		// Relabels each slot whose SongKey flag savedata has set to 1; slots without the flag keep
		// their existing text.
		if(PlayerPrefs.GetInt("SongKey_1")==1)
		{
			songText[0].text="1) Saved Song_1";
		}
		if(PlayerPrefs.GetInt("SongKey_2")==1)
		{
			songText[1].text="2) Saved Song_2";
		}
		if(PlayerPrefs.GetInt("SongKey_3")==1)
		{
			songText[2].text="3) Saved Song_3";
		}
        if (PlayerPrefs.GetInt("SongKey_4") == 1)
        {
            songText[3].text = "4) Saved Song_4";
        }
        if (PlayerPrefs.GetInt("SongKey_5") == 1)
        {
            songText[4].text = "5) Saved Song_5";
        }
        if (PlayerPrefs.GetInt("SongKey_6") == 1)
        {
            songText[5].text = "6) Saved Song_6";
        }
        if (PlayerPrefs.GetInt("SongKey_7") == 1)
        {
            songText[6].text = "7) Saved Song_7";
        }
        if (PlayerPrefs.GetInt("SongKey_8") == 1)
        {
            songText[7].text = "8) Saved Song_8";
        }
        if (PlayerPrefs.GetInt("SongKey_9") == 1)
        {
            songText[8].text = "9) Saved Song_9";
        }
        if (PlayerPrefs.GetInt("SongKey_10") == 1)
        {
            songText[9].text = "10) Saved Song_10";
        }
        mee = this;
        isEnter = false;
        num = 0;
        iRecord=false;
        isaved=false;
    }

    void Update()
    {
        // Runs every frame, so a playback countdown advances whether or not recording is on.
        delaydec();
        if(iRecord)
        {
            // One tick per frame, so recorded gaps are measured in frames and play back at the
            // same frame count.
            delayValue++;
        } 
    }

    public void String1()
    {
        Debug.Log("string 1");
        isEnter = true;
        // While num is still 1, a repeated press skips the sound and visual, but the recording
        // step below still runs.
        if (isEnter && num == 0)
        {
            SoundManager.Instance.PlayAudioClip(myAudioClip[0], 1.0f);
            InstantiateVibrateStringSilver(0);
            num = 1;
        }
        if(iRecord)
        {
            presentClipNum=1;
            // Stored as 1 to 6 rather than the clip index; Playaudio maps it back.
            adclip.Add(presentClipNum);
            adclipdelay.Add(delayValue);
            // Resetting here makes the next note's delay the gap from this note.
            delayValue=0;
        }

        // Called on every press, whether or not the gate let the note play.
        CallAdHere();
    }

    
    public void String2()
    {
        isEnter = true;
        if (isEnter && num == 0)
        {
            SoundManager.Instance.PlayAudioClip(myAudioClip[1],1.0f);
            InstantiateVibrateStringSilver(1);
            num = 1;
        }
        if (iRecord)
        {
            presentClipNum = 2;
            adclip.Add(presentClipNum);
            adclipdelay.Add(delayValue);
            delayValue = 0;
        }

        CallAdHere();
    }
    public void String3()
    {
        isEnter = true;
        if (isEnter && num == 0)
        {
            SoundManager.Instance.PlayAudioClip(myAudioClip[2],1.0f);
            InstantiateVibrateString(0);
            num = 1;
        }
        if (iRecord)
        {
            presentClipNum = 3;
            adclip.Add(presentClipNum);
            adclipdelay.Add(delayValue);
            delayValue = 0;
        }

        CallAdHere();
    }
    public void String4()
    {
        isEnter = true;
        if (isEnter && num == 0)
        {
            SoundManager.Instance.PlayAudioClip(myAudioClip[3],1.0f);
            InstantiateVibrateString(1);
            num = 1;
        }
        if (iRecord)
        {
            presentClipNum = 4;
            adclip.Add(presentClipNum);
            adclipdelay.Add(delayValue);
            delayValue = 0;
        }

        CallAdHere();
    }
    public void String5()
    {
        isEnter = true;
        if (isEnter && num == 0)
        {
            SoundManager.Instance.PlayAudioClip(myAudioClip[4],1.0f);
            InstantiateVibrateString(2);
            num = 1;
        }
        if (iRecord)
        {
            presentClipNum = 5;
            adclip.Add(presentClipNum);
            adclipdelay.Add(delayValue);
            delayValue = 0;
        }

        CallAdHere();
    }
    public void String6()
    {
        isEnter = true;
        if (isEnter && num == 0)
        {
            SoundManager.Instance.PlayAudioClip(myAudioClip[5],1.0f);
            InstantiateVibrateString(3);
            num = 1;
        }
        if (iRecord)
        {
            presentClipNum = 6;
            adclip.Add(presentClipNum);
            adclipdelay.Add(delayValue);
            delayValue = 0;
        }

        CallAdHere();
    }

    /// <summary>
    /// Silver visuals cover strings 1 and 2 through index 0 and 1; any other index leaves the copy
    /// where Instantiate placed it.
    /// </summary>
    void InstantiateVibrateStringSilver(int index)
    {
       GameObject temp_var = (GameObject)Instantiate(stringPrefSilver, instandLinePos[index], Quaternion.identity);
        // Parented before localPosition is set, so the copied String position is applied in the
        // parent's space.
        temp_var.transform.parent = stringss.transform.parent;
        if (index == 0)
        {
            temp_var.transform.localPosition = GameObject.Find("String1").transform.localPosition;
            // Y scale grows from 0.8 on string 1 to 1.4 on string 6 across both spawn methods.
            temp_var.transform.localScale = new Vector3(1, 0.8f, 1);
        }
        if (index == 1)
        {
            temp_var.transform.localPosition = GameObject.Find("String2").transform.localPosition;
            temp_var.transform.localScale = new Vector3(1, 1f, 1);
        }
    }

    /// <summary>
    /// Index 0 to 3 maps to strings 3 to 6.
    /// </summary>
    void InstantiateVibrateString(int index)
    {
        GameObject temp_var = (GameObject)Instantiate(stringPref, instandLinePos[index], Quaternion.identity);
        temp_var.transform.parent = stringss.transform.parent;
        
            if (index == 0)
            {
                temp_var.transform.localPosition = GameObject.Find("String3").transform.localPosition;
                temp_var.transform.localScale = new Vector3(1, 1.1f, 1);
            }
            if (index == 1)
            {
                temp_var.transform.localPosition = GameObject.Find("String4").transform.localPosition;
                temp_var.transform.localScale = new Vector3(1, 1.2f, 1);
            }
            if (index == 2)
            {
                temp_var.transform.localPosition = GameObject.Find("String5").transform.localPosition;
                temp_var.transform.localScale = new Vector3(1, 1.3f, 1);
            }
            if (index == 3)
            {
                temp_var.transform.localPosition = GameObject.Find("String6").transform.localPosition;
                temp_var.transform.localScale = new Vector3(1, 1.4f, 1);
            }
        
    }

    /// <summary>
    /// Runs the level-complete page action only when a gameConfigs instance exists; without one the
    /// press still plays normally.
    /// </summary>
    void CallAdHere()
    {
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 1);
        }
    }
    public void PointerExit()
    {
        isEnter = false;
        // The short delay before num resets means a quick re-enter within 0.045 seconds does not
        // replay the string.
        Invoke("pointup", 0.045f);
    }
    void pointup()
    {
        num = 0;
    }

    /// <summary>
    /// Plays only the note at playValue; the loop just locates that index, so a playValue at or
    /// past adclip.Count plays nothing.
    /// </summary>
    public void Playaudio()
    {
        for (int i = 0; i < adclip.Count; i++)
        {
            if (i == playValue)
            {
                if (adclip[i] == 1)
                {
                    SoundManager.Instance.PlayAudioClip(myAudioClip[0], 1.0f);
                    InstantiateVibrateStringSilver(0);
                    // Queues lessdelay to load the gap before the following note.
                    Invoke("lessdelay", 0f);
                }
                if (adclip[i] == 2)
                {
                    SoundManager.Instance.PlayAudioClip(myAudioClip[1], 1.0f);
                    InstantiateVibrateStringSilver(1);
                    Invoke("lessdelay", 0f);
                }
                if (adclip[i] == 3)
                {
                    SoundManager.Instance.PlayAudioClip(myAudioClip[2], 1.0f);
                    InstantiateVibrateString(0);
                    Invoke("lessdelay", 0f);
                }
                if (adclip[i] == 4)
                {
                    SoundManager.Instance.PlayAudioClip(myAudioClip[3], 1.0f);
                    InstantiateVibrateString(1);
                    Invoke("lessdelay", 0f);
                }
                if (adclip[i] == 5)
                {
                    SoundManager.Instance.PlayAudioClip(myAudioClip[4], 1.0f);
                    InstantiateVibrateString(2);
                    Invoke("lessdelay", 0f);
                }
                if (adclip[i] == 6)
                {
                    SoundManager.Instance.PlayAudioClip(myAudioClip[5], 1.0f);
                    InstantiateVibrateString(3);
                    Invoke("lessdelay", 0f);
                }

                // Advances once per call, and the break stops the loop after the matching index.
                playValue++;
                break;
            }
        }
    }

    /// <summary>
    /// Saves the current recording and then empties both lists, so the next recording starts fresh.
    /// </summary>
    public void savedata()
    {
        int[] clips = new int[adclip.Count];
        for (int i = 0; i < adclip.Count; i++)
        {
            clips[i] = adclip[i];
        }

        int[] delays = new int[adclipdelay.Count];
        for (int i = 0; i < adclipdelay.Count; i++)
        {
            delays[i] = adclipdelay[i];
        }

        // Picks the next slot: a stored 0, meaning nothing saved yet, gives 1; 3 gives 4; and 10
        // wraps to 1, overwriting slot 1.
        unitIndex = PlayerPrefs.GetInt(GameEnums.AudioSave,0);

        if (unitIndex == 10)
        {
            unitIndex = 1;
        }
        else
        {
            unitIndex++;
        }

        PlayerPrefs.SetInt(GameEnums.AudioSave, unitIndex);
        // Keys are "Save" or "Savedelay" followed by the slot number, for example "Save4" and
        // "Savedelay4".
        PlayerPrefsX.SetIntArray("Save" + unitIndex, clips);
        PlayerPrefsX.SetIntArray("Savedelay" + unitIndex, delays);
        adclipdelay.Clear();
        adclip.Clear();

        // Flags the slot and updates its label, so Start shows it as saved on the next launch.
        if (unitIndex == 1)
        {
            saveValue1 = 1;
            songText[0].text = "1) Saved Song_1";
            PlayerPrefs.SetInt("SongKey_1", saveValue1);
            PlayerPrefs.Save();
        }
        else if (unitIndex == 2)
        {
            saveValue2 = 1;
            songText[1].text = "2) Saved Song_2";
            PlayerPrefs.SetInt("SongKey_2", saveValue2);
            PlayerPrefs.Save();
        }
        else if (unitIndex == 3)
        {
            saveValue3 = 1;
            songText[2].text = "3) Saved Song_3";
            PlayerPrefs.SetInt("SongKey_3", saveValue3);
            PlayerPrefs.Save();
        }
        else if (unitIndex == 4)
        {
            saveValue4 = 1;
            songText[3].text = "4) Saved Song_4";
            PlayerPrefs.SetInt("SongKey_4", saveValue4);
            PlayerPrefs.Save();
        }
        else if (unitIndex == 5)
        {
            saveValue5 = 1;
            songText[4].text = "5) Saved Song_5";
            PlayerPrefs.SetInt("SongKey_5", saveValue5);
            PlayerPrefs.Save();
        }
        else if (unitIndex == 6)
        {
            saveValue6 = 1;
            songText[5].text = "6) Saved Song_6";
            PlayerPrefs.SetInt("SongKey_6", saveValue6);
            PlayerPrefs.Save();
        }
        else if (unitIndex == 7)
        {
            saveValue7 = 1;
            songText[6].text = "7) Saved Song_7";
            PlayerPrefs.SetInt("SongKey_7", saveValue7);
            PlayerPrefs.Save();
        }
        else if (unitIndex == 8)
        {
            saveValue8 = 1;
            songText[7].text = "8) Saved Song_8";
            PlayerPrefs.SetInt("SongKey_8", saveValue8);
            PlayerPrefs.Save();
        }
        else if (unitIndex == 9)
        {
            saveValue9 = 1;
            songText[8].text = "9) Saved Song_9";
            PlayerPrefs.SetInt("SongKey_9", saveValue9);
            PlayerPrefs.Save();
        }
        else if (unitIndex == 10)
        {
            saveValue10 = 1;
            songText[9].text = "10) Saved Song_10";
            PlayerPrefs.SetInt("SongKey_10", saveValue10);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Loads slot index into fresh lists and starts playback from the first note; lessdelay also
    /// stops recording.
    /// </summary>
    public void getalldata(int index)
    {
        playIndex = index;
        int[] savedClips = PlayerPrefsX.GetIntArray("Save" + playIndex);

        // New lists replace the old ones, so any unsaved recording is discarded.
        adclip = new List<int>();
        for (int j = 0; j < savedClips.Length; j++)
        {
            adclip.Add(savedClips[j]);
        }
        int[] savedDelays = PlayerPrefsX.GetIntArray("Savedelay" + playIndex);

        adclipdelay = new List<int>();
        for (int j = 0; j < savedDelays.Length; j++)
        {
            adclipdelay.Add(savedDelays[j]);
        }
        playValue = 0;
        lessdelay();
    }

    /// <summary>
    /// Loads the gap before the note at playValue into delayValue and arms iPlay for delaydec.
    /// Because it clears iRecord, it also acts as the playback start.
    /// </summary>
    public void lessdelay()
    {
        iRecord=false;
        for (int i = 0; i < adclipdelay.Count; i++)
        {
            if (i == playValue)
            {
                iPlay=true;
                delayValue=adclipdelay[i];
            }
            // Checked inside the loop, so an empty adclipdelay never reaches it and the buttons
            // stay as they are. For example, with delays [40, 20], playValue is 2 after the second
            // note, equal to Count, so the first pass restores the buttons.
            if(adclipdelay.Count==playValue)
            {
                GameObject.Find("RecordBtn").GetComponent<Button>().interactable=true;
                ButtonClickEvents.mee.PlayBtnActivate();
                return;
            }
        }
    }
    /// <summary>
    /// Counts delayValue down once per frame during playback, then plays the next note. For
    /// example, a stored delay of 30 counts down for 29 frames and plays on the 30th, the gap it was
    /// recorded with.
    /// </summary>
    void delaydec()
    {
        // A delayValue of 1 or less, including 0 or a negative value, plays the note at once.
        if (iPlay)
        {
            if (delayValue > 1)
            {
                delayValue--;
            }
            else
            {
                iPlay = false;
                Playaudio();
            }

        }
    }
}
