/*
 * Numbers the three top-level stages of the G900 out-of-box setup from 0 to 2 and the steps inside
 * some of them. It also declares a bool-argument delegate and a three-string button-text delegate.
 */
namespace G900OutOfBox
{
    #region HandlerIndexes
    internal enum G900HandlerIndexes
    {
        CheckInternetConnectionNewIndex = 0,
        CheckMeterConnectionIndex = 1,
        InstallationCompleteIndex = 2
    };
    #endregion

    #region cicSteps
    internal enum cicNewSteps
    {
        CheckInternetConnection = 0
    };
    #endregion

    #region cmcSetups
    /// <summary>
    /// Uses the same member names as the DM100 cmcSetups, but only the first three steps.
    /// </summary>
    internal enum cmcSetups
    {
        ConnectMeterToComputer = 0,
        ConnectPower = 1,
        CheckMeterConnection = 2
    };
    #endregion

    #region completeSteps
    internal enum completeSteps
    {
        UserGuide = 0
    };
    #endregion

    #region outOfBoxDelegateForG900
    internal delegate void outOfBoxDelegateForG900(bool arg1);
    #endregion

    #region ButtonStatus
    internal delegate void ButtonStatus(string backButton, string nextButton, string cancelButton);
    #endregion
}
