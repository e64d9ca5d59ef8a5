namespace K700PCGateway
{
    /// <summary>
    /// One SupportMeter entry of PCNS/PCNLists.xml. This file is compiled into the main program and the
    /// user-guide launcher; so is MeterTypes below, which PCNSettings reads.
    /// </summary>
    public struct PCNInfoList
    {
        public string MeterPCN;
        public string PCNXmlFileName;
        public string PCNBinFileName;
        public string ScaleCodeInfo;
    }

    /// <summary>
    /// None is 0, so an unset meterType reads as None.
    /// </summary>
    public enum MeterTypes
    {
        None = 0,
        K700 = 1,
        DM100 = 2,
        G900 = 3
    }
}
