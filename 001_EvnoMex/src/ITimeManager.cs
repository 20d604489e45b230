/*
 * Declares the clock: server and current timestamps as double, museum pass time, offline time
 * consumption, and days since install.
 */
using System;

public interface ITimeManager
{
    void Init();

    double LastServerTimeStamp { get; set;}
    double CurrentTimeStamp();

    DateTime GetCurrentDateTime();

    PassTime GetMuseumTime();

    void SetMuseumOfflineTime(float delta);
    void ConsumeMuseumTime();

    double InstallDate { set; }

    int DaysSinceInstall { get; }
}
