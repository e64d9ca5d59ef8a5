/*
 * Numbers the stages of the K700 out-of-box setup from 0 to 8 and the steps inside several of
 * them. It also declares a three-string button-text delegate matching the ones in the other setup
 * flows.
 */
using ELDALIA.K700.MeterInterface;
using K700PCGateway;
using ELDALIA.K700.UI.Properties;

namespace K700OutofBox
{
	#region HandlerIndexes
	internal enum HandlerIndexes
	{
		CheckInternetConnectionIndex = 0,
		CheckMeterConnectionIndex = 1,
		SelectLanguageIndex = 2,
		InstallInkIndex = 3,
		AddPostageIndex = 4,
		InitializeMeterIndex = 5,
		InstallationCompleteIndex = 6,
        ServiceDialogIndex = 7,
        /// <summary>
        /// The simplified completion stage takes the last index, 8, instead of sitting next to the
        /// regular completion stage at 6.
        /// </summary>
        InstallationCompleteForSimpleIndex = 8
    };
	#endregion

	#region cicSteps

    internal enum cicSteps
    {
        CheckInternetConnection = 0
    };
	#endregion

	#region cmcSetups
	internal enum cmcSetups
	{
		ConnectMeterToComputer = 0,
		ConnectPower = 1,
		CheckMeterConnection = 2,
		AttachScale = 3
    };
	#endregion

    #region Handler_11_ServiceDialog
    /// <summary>
    /// Panels of the service dialog step, in ServiceDialogHandler's order.
    /// </summary>
    internal enum Handler_11_ServiceDialog
    {
        PanelAssemble = 0,
        PanelInstallAndTestInk = 1
    };
    #endregion

    #region IC_fsSteps
    internal enum IC_fsSteps
    {
        InstallationCompleteForSimple = 0
    };
    #endregion

	#region iapSteps
	internal enum apSteps
	{
        CheckBalance = 0,
        DisplayBalance = 1,
		EnterRefillAmount = 2,
		ConfirmRefillAmount = 3,
		AddingPostageAndTransferComplete = 4
    };
	#endregion

	#region icSteps
	/// <summary>
	/// The members have no explicit values, so they take 0 through 4 in declaration order, and
	/// reordering them changes their numbers.
	/// </summary>
	internal enum icSteps
	{
		icFullUI,
		icProxyOnly,
        icFullUINoDemos,
        icProxyOnlyNoDemos,
        icForUK
    };
	#endregion

	#region ButtonStatus
	internal delegate void ButtonStatus(string backButton, string nextButton, string cancelButton);
	#endregion
}
