/// <summary>
/// Text for the mission timers.
/// </summary>
public static class TimeFormate
{
    /// <summary>
    /// Whole seconds as "m:ss". Minutes are not wrapped into hours, and a countdown that has run
    /// past zero shows "0:00".
    /// </summary>
    public static string secToMinute(float seconds)
    {
        if (seconds < 0)
            seconds = 0;
        int totalSeconds = (int)seconds;
        return totalSeconds / 60 + ":" + (totalSeconds % 60).ToString("00");
    }
}
