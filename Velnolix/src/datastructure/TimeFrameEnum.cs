namespace Velnolix.datastructure
{
    /// <summary>
    /// The periods TimeFrame.Create knows.
    /// </summary>
    public enum TimeFrameEnum
    {
        Today,
        Yesterday,
        ThisWeek,
        LastWeek,
        ThisMonth,
        LastMonth
    }
}
