/*
 * Defines the numbered steps of the DM100 out-of-box setup. One enum lists the top-level stages by
 * index from 0 to 8, and separate enums list the steps inside individual stages, each starting at
 * 0 and running without gaps. Two delegate types are also declared here: one carries a single
 * bool, and the other carries the back, next and cancel button texts as strings.
 */
namespace DM100OutOfBox
{
    #region DMHandlerIndexes
    internal enum DMHandlerIndexes
    {
        CheckInternetConnectionIndex = 0,
        CheckMeterConnectionIndex = 1,
        InstallPrintHeadIndex = 2,
        InstallInkCartridgeIndex = 3,
        ContactDataCenterIndex = 4,
        TransferPostageToMeterIndex = 5,
        FinalizeInstallationIndex = 6,
		SetupAccessoriesIndex = 7,
		/// <summary>
		/// Index 8 comes after SetupAccessoriesIndex, so the old-version connection check sits
		/// after every other entry rather than next to the internet check at index 0.
		/// </summary>
		OldVerCheckInternetConnection=8
    };
    #endregion

    #region cicSteps

    internal enum cicSteps
    {
        CheckInternetConnection = 0
    };

    internal enum OldVer_cicSteps
    {
        CheckMeterConnectionForOldVersion = 0
    };
    #endregion

    #region cmcSetups
    internal enum cmcSetups
    {
        ConnectMeterToComputer = 0,
        ConnectPower = 1,
        CheckMeterConnection = 2,
        CommunicationsEstablished = 3,
        SelectLanguage = 4,
        SetTime = 5,
        ConfirmTime = 6
    };
    #endregion

    #region outOfBoxDelegateForDM100
    internal delegate void outOfBoxDelegateForDM100(bool arg1);
    #endregion

    #region iphSteps
    internal enum iphSteps
    {
        OpenCover = 0,
        RemovePrintHeaderFromContainer = 1,
        SlidePrintHeader = 2
    };
    #endregion

    #region iicSteps
    internal enum iicSteps
    {
        RemoveInkCartridgeFromBag = 0,
        InsertInkCartridge = 1,
        CloseInkCartridgeGuard = 2,
        CloseCover = 3,
        TestPrint = 4,
        TestPrintConfirm = 5,
        SetScaleCode = 6
    };
    #endregion

    #region cdcSteps
    internal enum cdcSteps
    {
        ContactDataCenter = 0
    };
    #endregion

    #region tpmSteps
    internal enum tpmSteps
    {
        DisplayBalance = 0,
        EnterRefillAmount = 1,
        AddingPostage = 2,
        TransferComplete = 3
    };
    #endregion

    #region fiSteps
    internal enum fiSteps
    {
        FinalizingInstalltion = 0,
        UserGuide = 1,
		AttachAccessories = 2
    };
    #endregion

	#region saSteps
	internal enum saSteps
	{
	    ScaleStart = 0,
	    AssembleScale = 1,
	    ConnectScale = 2,
		SelectScaleLocationCode = 3,
		AttachMoistener = 4,
		PositionStacker = 5,
        Finished = 6
	};
	#endregion

    #region ButtonStatus
    /// <summary>
    /// Carries three separate strings in back, next, cancel order, so callers must keep to that
    /// argument order.
    /// </summary>
    internal delegate void ButtonStatus(string backButton, string nextButton, string cancelButton);
    #endregion
}
