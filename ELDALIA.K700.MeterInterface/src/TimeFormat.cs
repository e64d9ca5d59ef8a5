namespace ELDALIA.K700.MeterInterface
{
    /// <summary>
    /// An enumeration of the possible time formats in the K700.
    /// </summary>
    public enum TimeFormat
    {
        /// <summary>
        /// 12-Hour time format (AM/PM).
        /// </summary>
        TIME_FORMAT_12,
        /// <summary>
        /// 24-Hour time format.
        /// </summary>
        TIME_FORMAT_24,

        // The main program's names: K700Utilities, the DM100 wizard (two spellings), My Meter.
        HHMMtt = TIME_FORMAT_12,
        HHMM = TIME_FORMAT_24,
        HOUR_12 = TIME_FORMAT_12,
        HOUR_24 = TIME_FORMAT_24,
        t12h = TIME_FORMAT_12,
        t24h = TIME_FORMAT_24,
        TimeFormat12 = TIME_FORMAT_12
    }

    /// <summary>
    /// An enumeration of all the time parts that can be updated in the K700.
    /// </summary>
    public enum UpdatedTimePart
    {
        /// <summary>
        /// The hour of the day.
        /// </summary>
        Hours,
        /// <summary>
        /// The minutes in the current hour of the day.  Should be in the range 0-59
        /// </summary>
        Minutes,
        /// <summary>
        /// Whether it is currently AM or PM.
        /// </summary>
        AMorPM,

        // The DM100 wizard's names.
        PART_HEAR = Hours,
        PART_MINUTE = Minutes,
        PART_AM_PM = AMorPM
    }

    /// <summary>
    /// The status of the result of attempting to update the time in the K700.
    /// </summary>
    public enum UpdateTimeRespStatus
    {
        /// <summary>
        /// Indicates a successful update of the date/time in the K700.
        /// </summary>
        Success = 0,
        /// <summary>
        /// Indicates an unsuccessful update of the date/time in the K700.
        /// </summary>
        Fail = -1
    }
}
