// Stand-in for the postage meter: what it knows of its data centre and of the account there.
namespace MeterStandIn
{
    public partial class MeterState
    {
        /// <summary>The data centre the meter calls through the PC (--datacenter).</summary>
        public string DataCenterUrl = "http://127.0.0.1:8780";
        /// <summary>The account's funds as the data centre last reported them.</summary>
        public decimal AccountBalance = 0.00m, CreditAvailable = 0.00m;
        /// <summary>Milliseconds the meter takes to reach its data centre before a refill or a balance call.</summary>
        public int CallSetupTime = 1000;
        /// <summary>A call to the data centre is under way.</summary>
        public bool Calling;
    }
}
