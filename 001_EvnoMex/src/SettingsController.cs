/*
 * Settings window. On Start it binds each audio and notification toggle to a GameSettings bool
 * setting, shows the ReplayKit toggle only where the device supports it and config enables it, and
 * shows the device id and version. The more and account panels open as child windows tracked by
 * one flag, so the back button closes them first and closes the window only after that. Help,
 * privacy and feedback buttons hand off to HelpshiftHelper and the dialog modal manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.iOS;
using UnityEngine.EventSystems;
using PBConfig;

public class SettingsController : WindowController
{
    public Toggle musicToggle;
    public Toggle sfxToggle;
    public Toggle localNotificationToggleConstruction;
    public Toggle localNotificationToggleCollect;
    public Toggle localNotificationToggleTickets;
    public Toggle localNotificationToggleCamera;
    public Toggle replayKitToggle;
    public Text deviceIdText;
    public Text versionText;

    public GameObject morePanel;
    public GameObject accountPanel;
    private bool childWindowOpen;

    void Start () 
    {
        GameSettings settings = GeneralManager.Instance.GameSettings;

        BindToggleToBoolSetting(musicToggle, settings.audio.music);
        BindToggleToBoolSetting(sfxToggle, settings.audio.sfx);
        BindToggleToBoolSetting(localNotificationToggleConstruction, settings.notification.construction);
        BindToggleToBoolSetting(localNotificationToggleCollect, settings.notification.collection);
        BindToggleToBoolSetting(localNotificationToggleTickets, settings.notification.tickets);
        BindToggleToBoolSetting(localNotificationToggleCamera, settings.notification.camera);

        // When either check fails, the ReplayKit toggle keeps whatever active state the scene gave
        // it and is not bound to any setting.
        if (ReplayKit.IsReplayKitAvailable() && IsReplayKitEnabled())
        {
            replayKitToggle.gameObject.SetActive(true);
            BindToggleToBoolSetting(replayKitToggle, settings.general.replayKit);
        }

        childWindowOpen = false;

        deviceIdText.text = RPCService.GetUID();
        // Example: bundle version 1.2 and build 34 give "v1.2(34)".
        versionText.text = string.Format("v{0}({1})", PlatformUtil.GetCFBundleVersion(), PlatformUtil.GetBuildNumber());
    }

    /// <summary>
    /// Copies the setting's current value into the toggle, then writes every later toggle change
    /// back to the same BoolSetting object. Setting isOn before the listener is added keeps that
    /// first assignment from writing the value back.
    /// </summary>
    void BindToggleToBoolSetting(Toggle toggle, GameSettings.BoolSetting boolSetting)
    {
        toggle.isOn = boolSetting.Value;
        toggle.onValueChanged.AddListener((value) =>
        {
            boolSetting.Value = value;
        });
    }

    public void ShowHelp()
    {
        var helpshiftHelper = GeneralManager.Instance.GetComponent<HelpshiftHelper>();
        helpshiftHelper.ShowFAQs(null);
    }

    public void ShowPrivacy()
    {
        var helpshiftHelper = GeneralManager.Instance.GetComponent<HelpshiftHelper>();
        helpshiftHelper.ShowPrivacy(null);
    }

    public void ContactUs()
    {
        dialogModalManager.ShowFeedbackModal();
    }

    public void ShowMoreSettings()
    {
        morePanel.SetActive(true);
        childWindowOpen = true;
    }

    public void ShowAccountSettings()
    {
        // The account panel opens only while connected. Otherwise a temporary modal reports the
        // lost connection and the child-window flag stays unchanged.
        if (RPCService.IsConnected)
        {
            accountPanel.SetActive(true);
            childWindowOpen = true;
        }
        else
        {
            GenericModalController.CreateTemporary(
                "Connection lost",
                "You have lost connection with the \nserver. Check your internet \nconnection and try again.",
                null,
                "OK");
        }
    }

    public void ShowRecoverModal()
    {
        // Opens the account panel and at once starts the recover flow on the SocialLoginController
        // attached to it.
        accountPanel.SetActive(true);
        accountPanel.GetComponent<SocialLoginController>().OnRecoverButton();
        childWindowOpen = true;
    }

    /// <summary>
    /// Always returns true, reporting the press as handled whether it closed the child panels or
    /// the window.
    /// </summary>
    public override bool OnBackButtonPressed()
    {
        if (childWindowOpen)
        {
            CloseChildWindows();
        }
        else
        {
            Close();
        }
        return true;
    }

    /// <summary>
    /// Hides both child panels when the window closes, so they are inactive when it is next shown.
    /// </summary>
    public override void OnClose()
    {
        CloseChildWindows();
    }

    /// <summary>
    /// Hides both panels no matter which one is open, then clears the flag.
    /// </summary>
    void CloseChildWindows()
    {
        morePanel.SetActive(false);
        accountPanel.SetActive(false);
        childWindowOpen = false;
    }

    /// <summary>
    /// Reads EnableReplayKit from the config entry keyed "Museum". Unlike the ReplayKitController
    /// method of the same name, it does not check the tutorial.
    /// </summary>
    bool IsReplayKitEnabled()
    {
        var config = ConfigProvider.GetConfig();
        var museumConfig = (PBConfig.MuseumConfig)config.Get<PBConfig.MuseumConfig>()["Museum"];
        return museumConfig.EnableReplayKit;
    }
}
