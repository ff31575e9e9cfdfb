using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The methods that the menu's buttons call.
/// </summary>
public class ButtonClickEvents : MonoBehaviour
{
    /// <summary>
    /// Set when it wakes.
    /// </summary>
    public static ButtonClickEvents mee;
    public Button playBtn;

    void Awake()
    {
        mee = this;
    }

    /// <summary>
    /// The record button: starts a recording, so the first tap stores the frames since now.
    /// </summary>
    public void RecordBtnClick()
    {
        GuitarController_M.mee.iRecord = true;
        GuitarController_M.mee.delayValue = 0;
    }

    public void PlayBtnActivate()
    {
        playBtn.interactable = true;
    }
}
