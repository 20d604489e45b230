/*
 * Keeps a game clock and a museum time counter. The current time is the last server timestamp plus
 * the unscaled time passed since it was set. Update adds frame time to the museum counter in
 * chunks of more than half a second, except while a tour is running, and LateUpdate zeroes the
 * counter each frame unless offline museum time is being tracked. Init compares the stored day of
 * week and week of year with the current ones and fires change notifications. After a pause, the
 * time slept is measured: a negative or too long gap may restart the app, and otherwise GetTime
 * feeds the slept time into the counter once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeManager: MonoBehaviour, ITimeManager
{
    /// <summary>
    /// Pause gaps of this many seconds or more, or negative ones, count as invalid in
    /// OnApplicationPause.
    /// </summary>
    private static double MAX_SLEPT_TIME = 300; // In seconds

    private const string PREFS_DAY_OF_WEEK = "TimeManager/DayOfWeek";
    private const string PREFS_WEEK_OF_YEAR = "TimeManager/WeekOfYear";
    
    private double lastServerTimeStamp;
    private double timeLapse;
    private PassTime museumTime = new PassTime(0f);
    private bool museumStartTracking;

    private bool isInit;

	private bool tourStarted;
	private double pauseStartTime;
	private double tourStartTime;

    private float accumulator;
    private bool isCommingBackFromBackground;
    private float backgroundSleepTime;

    private double installDate;

    public double LastServerTimeStamp
    {
        get { return lastServerTimeStamp; }
        set
        {
            lastServerTimeStamp = value;
            // Clearing the lapse makes CurrentTimeStamp continue from the new server value instead
            // of adding time that was already counted.
            timeLapse = 0f;
        }
    }

    public double InstallDate
    {
        set
        {
            this.installDate = value;
        }
    }

    /// <summary>
    /// Counts calendar-date changes, not whole 24-hour spans: an install at 23:00 read at 01:00 the
    /// next day gives 1.
    /// </summary>
    public int DaysSinceInstall
    {
        get
        {
            // get currentDate
            DateTime currentCalendarDate = MinoVo.Util.UnixTimeStampToDateTime(lastServerTimeStamp).Date;
            // get installDate
            DateTime installCalendarDate = MinoVo.Util.UnixTimeStampToDateTime(installDate).Date;

            // get diff
            TimeSpan diff = currentCalendarDate - installCalendarDate;
            return diff.Days;                        
        }
    }

    public int DayOfWeek
    {
        get
        {
            // -1 means nothing is saved yet, and Init skips the change notifications in that case.
            return PlayerPrefs.GetInt(PREFS_DAY_OF_WEEK, -1);
        }
        set
        {
            PlayerPrefs.SetInt(PREFS_DAY_OF_WEEK, value);
        }
    }

    public int WeekOfYear
    {
        get
        {
            return PlayerPrefs.GetInt(PREFS_WEEK_OF_YEAR, -1);
        }
        set
        {
            PlayerPrefs.SetInt(PREFS_WEEK_OF_YEAR, value);
        }
    }

    public void Init()
    {
        isInit = true;

        int previousDayOfWeek = DayOfWeek;
        int previousWeekOfYear = WeekOfYear;

        // Uses the server-based clock, so LastServerTimeStamp should be set before Init.
        DateTime n = GetCurrentDateTime();
        int currentDayOfWeek = (int) n.DayOfWeek;

        // If the day of week needs to be resetted
        if(previousDayOfWeek > -1 && currentDayOfWeek != previousDayOfWeek)
        {
            NotificationCenter.TriggerOnDayOfWeekChanged();
        }

        DayOfWeek = currentDayOfWeek;

        System.Globalization.GregorianCalendar gc = new System.Globalization.GregorianCalendar();                
        // With FirstDay and Sunday, Jan 1 is always in week 1 and Dec 31 is in week 53 or later,
        // so a change of year always changes the number.
        int currentWeekOfYear = gc.GetWeekOfYear(n, System.Globalization.CalendarWeekRule.FirstDay, System.DayOfWeek.Sunday);

        // If the week of year needs to be resetted
        if (previousWeekOfYear > -1 && currentWeekOfYear != previousWeekOfYear)
        {
            NotificationCenter.TriggerOnWeekOfYearChanged();
        }

        WeekOfYear = currentWeekOfYear;

        // The DayOfWeek and WeekOfYear setters do not save, so this single Save commits both.
        PlayerPrefs.Save ();
    }
    
    void Update()
    {
        // The lapse grows from the first frame, even before Init, so CurrentTimeStamp works as
        // soon as a server timestamp is set.
        timeLapse += Time.unscaledDeltaTime;

        if(isInit)
        {
            if (!tourStarted)
            {
                accumulator += GetTime();
                // At 60 fps (about 0.0167 s per frame), this flushes about every 31 frames; a
                // returned sleep time larger than 0.5 is flushed at once.
                if (accumulator > 0.5f) // Accumulate at a nice frequency in order to save it
                {
                    museumTime.Time += accumulator;
                    accumulator = 0;
                }
            }
        }
    }

    void LateUpdate()
    {
        // The counter is cleared after all Update work, so other scripts can read this frame's
        // value during the frame but none of it carries over.
        if (isInit 
            && !museumStartTracking)
        {
            // If we are not tracking the time in the museum, just set it to 0 when 
            // finishing updating
            museumTime.Time = 0f;
        }
    }

    public double CurrentTimeStamp()
    {
        return lastServerTimeStamp + timeLapse;
    }

    public DateTime GetCurrentDateTime()
    {
        return MinoVo.Util.UnixTimeStampToDateTime(CurrentTimeStamp());
    }

    public PassTime GetMuseumTime()
    {
        return museumTime;
    }

    /// <summary>
    /// Turns on tracking, so LateUpdate stops zeroing the counter until ConsumeMuseumTime clears
    /// it.
    /// </summary>
    public void SetMuseumOfflineTime(float delta)
    {
        museumStartTracking = true;
        museumTime.Time += delta;
    }

    public void ConsumeMuseumTime()
    {
        museumStartTracking = false;
        museumTime.Time = 0;
    }

    /// <summary>
    /// While a tour runs, Update adds nothing; StopTrackingTime then overwrites the counter with
    /// the real time that passed since this call.
    /// </summary>
    public void StartTrackingTime()
    {
		tourStarted = true;
		tourStartTime = Time.realtimeSinceStartup;
        museumTime.Time = 0f;
    }

    
    public void StopTrackingTime()
    {
        double delta = Time.realtimeSinceStartup - tourStartTime;
        tourStarted = false;
        museumTime.Time = (float) delta;
        tourStartTime = 0;
    }

    public void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // Uses the wall-clock UTC timestamp, not the frame clock, because frames do not
            // advance while the app is paused.
            pauseStartTime = MinoVo.Util.UnixUTCTimestamp();
        }
        else
        {
            var diff = MinoVo.Util.UnixUTCTimestamp() - pauseStartTime;

            bool negativeTime = diff < 0;
            bool isValidDiff = diff < MAX_SLEPT_TIME;

            // A restart happens only if Tutorial.ShouldRestartApp agrees; otherwise even an
            // invalid gap goes on to CheckBackgroundTime.
            if (negativeTime || !isValidDiff)
            {
                // HERE I KNOW THAT I SLEPT THE DEVICE. WE NEED TO CHECK IF THIS IS POSSIBLE OR
                // IF THE USER IS CHEATING
                if (Tutorial.ShouldRestartApp())
                {
                    // We restart the app in order to avoid problems
                    GeneralManager.Restart();
                    return;
                }
            }

            StartCoroutine(CheckBackgroundTime(diff));
        }
    }

    public void AddTime(int time)
    {
        museumTime.Time += time;
        // Passes the same amount to the island manager's DebugSkipTime, so both move forward
        // together.
        Singleton<GeneralManager>.Instance.IslandManager.DebugSkipTime(time);
    }

    private float GetTime()
    {
        float time = 0;
        // The flag is set by CheckBackgroundTime; the branch below hands out the stored sleep time
        // once and then clears it.
        if (!isCommingBackFromBackground)
        {
            time = Time.unscaledDeltaTime;
        }
        else
        {
            isCommingBackFromBackground = false;
            time = backgroundSleepTime;
            backgroundSleepTime = 0;
        }
        return time;
    }

    /// <summary>
    /// Runs for up to 10 frames, and each one sets the flag with a sleep time of 0, so Update's
    /// GetTime returns 0 for those frames. Afterwards the full gap is stored while the flag stays
    /// set, and the next unpaused GetTime returns it once. Example: a 120 s gap with 0.02 s frames
    /// runs all 10 samples (0.2 s &lt; 120), then the next Update adds 120.
    /// </summary>
    private IEnumerator CheckBackgroundTime(double diff)
    {
        const int Samples = 10;

        int i = Samples;
        float acc = 0;
        while(i > 0)
        {
            yield return new WaitForEndOfFrame();

            acc += Time.unscaledDeltaTime;
            this.backgroundSleepTime = 0;
            this.isCommingBackFromBackground = true;

            // Stops sampling early once the summed frame time is larger than the gap.
            if (diff - acc < 0)
            {
                break;
            }

            i--;
        }

        backgroundSleepTime = Convert.ToSingle(diff);
    }
}
