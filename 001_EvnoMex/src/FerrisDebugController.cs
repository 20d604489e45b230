/*
 * Mirrors the player's ferris wheel counters into UI text fields every frame and forwards two
 * debug button presses as events. Awake caches the player from the GeneralManager singleton, and
 * Update then reads that player each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class FerrisDebugController : MonoBehaviour
{
    public Text currentReSpinTryText = null;
    public Text lastTimePlayedText = null;
    public Text numTimesPlayedText = null;
    public Text reSpinTriesText = null;

    public Text numTimesDisplayedText = null;
    public Text numTimesDisplayedWeeklyText = null;

    private IPlayer player = null;

    public delegate void RollDice();
    public event RollDice OnRollDice;

    public delegate void ReGenerate();
    public event ReGenerate OnReGenerate;

    void Awake()
    {
        // Cached once here, so Update reuses this reference instead of looking the player up every
        // frame.
        player = Singleton<GeneralManager>.Instance.Player;
    }

    void Update()
    {
        PBGame.PBFerrisWheel ferrisWheel = player.FerrisWheel;
        currentReSpinTryText.text = ferrisWheel.CurrentReSpinTry.ToString();
        // LastTimePlayed is read as a Unix timestamp and cast to double for the conversion.
        lastTimePlayedText.text = MinoVo.Util.UnixTimeStampToDateTime((double)ferrisWheel.LastTimePlayed).ToString();
        numTimesPlayedText.text = ferrisWheel.NumTimesPlayed.ToString();
        reSpinTriesText.text = ferrisWheel.ReSpinTries.ToString();
        numTimesDisplayedText.text = ferrisWheel.NumTimesDisplayed.ToString();
        numTimesDisplayedWeeklyText.text = ferrisWheel.NumTimesDisplayedWeekly.ToString();
    }

    public void OnRollDiceButton()
    {
        // The null check skips raising the event when nothing has subscribed.
        if (OnRollDice != null) OnRollDice();
    }

    public void OnReGenerateButton()
    {
        // Same guard as the roll button, so pressing it with no listener does nothing.
        if (OnReGenerate != null) OnReGenerate();
    }
}
