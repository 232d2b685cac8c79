namespace Velnolix.datastructure
{
    /// <summary>
    /// The periods TimeFrame.Create knows. The upper-case names are the same frames.
    /// </summary>
    public enum TimeFrameEnum
    {
        Today,
        Yesterday,
        ThisWeek,
        LastWeek,
        ThisMonth,
        LastMonth,
        TODAY = Today,
        YESTERDAY = Yesterday,
        EARLIERSTHISWEEK = ThisWeek,
        LASTWEEK = LastWeek,
        THISMONTH = ThisMonth,
        LASTMONTH = LastMonth
    }
}
