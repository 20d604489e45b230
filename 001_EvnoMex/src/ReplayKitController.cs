/*
 * Drives iOS ReplayKit screen recording from three buttons and a status label. StartRecording
 * begins a recording with the microphone flag set and stops all music. StopRecording ends the
 * recording and reports objective progress. Update polls ReplayKit every frame and switches the
 * buttons and label from the recording state to the recorded state.
 */
using UnityEngine;
using UnityEngine.iOS;

public class ReplayKitController : MonoBehaviour
{
    public GameObject startRecordingButton;
    public GameObject stopRecordingButton;
    public GameObject doneRecordingButton;

    public LocalizedText statusLabel;

    bool recoding = false;

    void Start()
    {
    }

    public void StartRecording()
    {
        // A second call while the local flag is set does nothing.
        if (!recoding)
        {
            ReplayKit.StartRecording(true);
            recoding = true;
            GeneralManager.Instance.MusicManager.StopAllMusic();
        }
    }

    public void StopRecording()
    {
        if (ReplayKit.isRecording)
        {
            ReplayKit.StopRecording();
            // Adds one unit of progress toward the REPLAYKIT_SHARE objective each time an active
            // recording is stopped.
            GeneralManager.Instance.PlayerObjectivesManager.TrackProgress(ObjectiveMessages.REPLAYKIT_SHARE, 1f, null);
        }
    }

    void Update()
    {
        // Polled every frame. When ReplayKit is neither recording nor holding a recording, Update
        // leaves the buttons and label as they are.
        if (ReplayKit.isRecording)
        {
            startRecordingButton.SetActive(false);
            stopRecordingButton.SetActive(true);
            statusLabel.gameObject.SetActive(true);
            statusLabel.SetTextId("REPLAYKIT_RECORDING");
        }
        else if (ReplayKit.recordingAvailable)
        {
            // Reached once recording has ended and a recording exists. The start button stays
            // hidden, since only the first branch changes it.
            stopRecordingButton.SetActive(false);
            doneRecordingButton.SetActive(true);
            statusLabel.gameObject.SetActive(true);
            statusLabel.SetTextId("REPLAYKIT_RECORDED");
        }
    }

    bool IsReplayKitEnabled()
    {
        var config = ConfigProvider.GetConfig();
        var museumConfig = (PBConfig.MuseumConfig)config.Get<PBConfig.MuseumConfig>()["Museum"];
        return museumConfig.EnableReplayKit && !Tutorial.IsRunning();
    }
}
