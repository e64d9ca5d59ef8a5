using ELDALIA.K700.MeterInterface;

namespace K700PCGateway
{
    /// <summary>
    /// Meter statuses the main window reacts to. MejetsHandling to DisplayReady is the range of statuses
    /// for which GetStatusMessageText has a message (inspection, data capture, data update, GTS record and
    /// InView accounting); GenericError to NetworkError are the four error statuses that carry an error code.
    /// </summary>
    public static class StatusCodes
    {
        public const K700StatusEnum NoResponseEvt = K700StatusEnum.MeterNotConnected;
        public const K700StatusEnum MejetsHandling = K700StatusEnum.InspectionRequired;
        public const K700StatusEnum DisplayReady = K700StatusEnum.InViewAccountingUploadRequired;
        public const K700StatusEnum GenericError = K700StatusEnum.MeterError1;
        public const K700StatusEnum MechanicalError = K700StatusEnum.MeterError2;
        public const K700StatusEnum ElectronicError = K700StatusEnum.MeterError3;
        public const K700StatusEnum NetworkError = K700StatusEnum.MeterError4;
    }
}
