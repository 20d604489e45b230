/*
 * Holds user settings in four groups, each backed by a PlayerPrefs key with a default that applies
 * when the key is unset. Every setting reads its value once when it is created. Assigning a
 * different value writes it to PlayerPrefs, saves, and raises ValueChanged. GameSettings
 * subscribes to the sfx setting to switch the global audio listener volume.
 */
using System;
using UnityEngine;

public class GameSettings {
    public readonly NotificationSettings notification;
    public readonly AudioSettings audio;
    public readonly ServerSettings server;
    public readonly GeneralSettings general;

    public GameSettings() {
        notification = new NotificationSettings();
        audio = new AudioSettings();
        server = new ServerSettings();
        general = new GeneralSettings();
        // ValueChanged fires only on a change, so the current value is also applied once here by
        // hand.
        audio.sfx.ValueChanged += ApplySfxSetting;
        ApplySfxSetting(audio.sfx.Value);
    }

    private static void ApplySfxSetting(bool value) {
        // Sets the volume for all audio to full or silent, not just sound effects.
        AudioListener.volume = value ? 1f : 0f;
    }

    public class NotificationSettings {
        public readonly BoolSetting construction = new BoolSetting("Notification/Construction", true);
        public readonly BoolSetting collection = new BoolSetting("Notification/Collection", true);
        public readonly BoolSetting tickets = new BoolSetting("Notification/Tickets", true);
        public readonly BoolSetting camera = new BoolSetting("Notification/Camera", true);
        public readonly BoolSetting explorer = new BoolSetting("Notification/Explorer", false);
        public readonly BoolSetting expansion = new BoolSetting("Notification/Expansion", false);
    }

    public class AudioSettings {
        public readonly BoolSetting music = new BoolSetting("Audio/Music", true);
        public readonly BoolSetting sfx = new BoolSetting("Audio/Sfx", true);
    }

    public class GeneralSettings {
        public readonly BoolSetting replayKit = new BoolSetting("General/ReplayKit", true);
        public readonly StringSetting loadingScreen = new StringSetting("General/LoadingScreen", string.Empty);
    }

    public class ServerSettings {
        public readonly StringSetting rpcUrl = new StringSetting("Server/rpcUrl", RPCService.DEV_SERVER);
    }

    public class BoolSetting {
        public event Action<bool> ValueChanged;
        private bool val;
        private string name;

        public BoolSetting(string name, bool defaultValue) {
            this.name = name;
            // Stored as an int, where any nonzero value reads as true.
            this.val = PlayerPrefs.GetInt(name, defaultValue ? 1 : 0) != 0;
        }

        public bool Value {
            get {
                return val;
            }
            set {
                // Assigning the current value does nothing: nothing is written, no save is made
                // and no event is raised.
                if(val != value) {
                    val = value;
                    PlayerPrefs.SetInt(name, value ? 1 : 0);
                    PlayerPrefs.Save();
                    if(ValueChanged != null) {
                        ValueChanged(val);
                    }
                }
            }
        }
    }

    public class StringSetting {
        public event Action<string> ValueChanged;
        private string val;
        private string name;

        public StringSetting(string name, string defaultValue) {
            this.name = name;
            // The default is used only when the key has never been stored.
            this.val = PlayerPrefs.GetString(name, defaultValue);
        }

        public string Value {
            get {
                return val;
            }
            set {
                // String != compares the contents, so assigning an equal string triggers no write
                // and no event.
                if(val != value) {
                    val = value;
                    PlayerPrefs.SetString(name, value);
                    PlayerPrefs.Save();
                    if(ValueChanged != null) {
                        ValueChanged(val);
                    }
                }
            }
        }
    }
}
