using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using System.Xml.Serialization;
using ELDALIA.K700.UI.K700PCGateway;

namespace K700PCGateway
{
	#region "K700..."														
	#region QueryMeterOnStartupStep
	/// <summary>
	/// Enumerated values for the steps in the process of reading data from the meter upon return from an Inner UI.
	/// </summary>
	public enum QueryMeterOnStartupStep
	{
		/// <summary>
		/// 1
		/// </summary>
		queryMeterGetInfo = 1,
		/// <summary>
		/// 2
		/// </summary>
		queryMeterGetConfig,
		/// <summary>
		/// 3
		/// </summary>
		queryMeterGetStatus,
		/// <summary>
		/// 4
		/// </summary>
		queryMeterFeatureCode,
		/// <summary>
		/// 5
		/// </summary>
		queryMeterDone
	};
	#endregion QueryMeterOnStartupStep
	#endregion
}
