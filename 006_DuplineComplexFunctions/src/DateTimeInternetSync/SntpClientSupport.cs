namespace DateTimeInternetSync
{
    /// <summary>
    /// default(_Mode) is 0, SymmetricActive, not Unknown, so set the mode explicitly.
    /// </summary>
    public enum _Mode
    {
        /// <summary>
        /// Unknown mode
        /// </summary>
        Unknown = 5,

        /// <summary>
        /// Symetric active
        /// </summary>
        SymmetricActive = 0,

        /// <summary>
        /// Symetric pasive
        /// </summary>
        SymmetricPassive = 1,

        /// <summary>
        /// Client
        /// </summary>
        Client = 2,

        /// <summary>
        /// Server
        /// </summary>
        Server = 3,

        /// <summary>
        /// Broadcast
        /// </summary>
        Broadcast = 4,
    }

    /// <summary>
    /// Only four values have names, and a number above 3 cast to this type has none.
    /// </summary>
    public enum _Stratum
    {
        /// <summary>
        /// unspecified
        /// </summary>
        Unspecified = 0,

        /// <summary>
        /// primary reference (e.g., calibrated atomic clock, radio clock)
        /// </summary>
        PrimaryReference = 1,

        /// <summary>
        /// secondary reference (via NTP or SNTP)
        /// </summary>
        SecondaryReference = 2,

        /// <summary>
        /// reserved
        /// </summary>
        Reserved = 3
    }

    /// <summary>
    /// Values 0-3 fill the two-bit leap field, so no further member fits in it.
    /// </summary>
    public enum _LeapIndicator
    {
        /// <summary>
        /// no warning
        /// </summary>
        NoWarning = 0,

        /// <summary>
        /// last minute of the day has 61 seconds
        /// </summary>
        LastMinute61 = 1,

        /// <summary>
        /// last minute of the day has 59 seconds
        /// </summary>
        LastMinute59 = 2,

        /// <summary>
        /// unknown (clock not synchronized)
        /// </summary>
        Alarm = 3
    }
}
