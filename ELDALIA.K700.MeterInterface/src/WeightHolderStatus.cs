namespace ELDALIA.K700.MeterInterface
{
    /// <summary>
    /// An enumeration of the possible states of the K700 weight-holder feature.
    /// </summary>
    public enum WeightHolderStatus
    {
        /// <summary>
        /// The weight holder feature is enabled.
        /// </summary>
        Enabled = 1,
        /// <summary>
        /// The weight holder feature is disabled.
        /// </summary>
        Disabled = 0,
        /// <summary>
        /// Indicates that the package cannot determine the status of 
        /// the weight holder feature due to a failure to communicate 
        /// with the K700.
        /// </summary>
        Failed = -1,
        /// <summary>
        /// Set if the K700 in question does not support the weight-holding feature. 
        /// </summary>
        NotSupported = 2,

        // My Meter's names, then EditMeterSettings'.
        Active = Enabled,
        Deactive = Disabled,
        Connected = Enabled,
        Disconnected = Disabled
    };
}
