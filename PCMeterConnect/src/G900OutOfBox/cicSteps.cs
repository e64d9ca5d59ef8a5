/*
 * Declares two enums whose members name steps of a setup sequence.
 */
namespace G900OutOfBox
{
    enum cmSetups
    {
        ConnectMeterToComputer,
        ConnectPower,
    }

    enum cicSteps
    {
        CheckInternetConnection,
        FinalizationInstallation
    }
}
