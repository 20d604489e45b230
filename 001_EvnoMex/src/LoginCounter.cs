/*
 * Tallies logins in PlayerPrefs under one key, reading zero when unset; each increase writes the
 * new value straight back.
 */
using UnityEngine;

public class LoginCounter {

    private static int Count {
        get { return PlayerPrefs.GetInt ("LoginCounter/Count", 0); }
        set { PlayerPrefs.SetInt ("LoginCounter/Count", value); }
    }

    public static void IncreaseCount () {
        ++Count;
    } // IncreaseCount ()

    public static int GetCount () {
        return Count;
    } // GetCount ()
}
