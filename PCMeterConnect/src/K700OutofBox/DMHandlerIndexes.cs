/*
 * Names the integer indexes 0, 1 and 2, in declared order.
 */
namespace K700OutofBox
{
    enum DMHandlerIndexes
    {
        DMAssemblePiecesIndex = 0,
        DMCheckMeterConnectionIndex,
        DMInstallationCompleteIndex
    }
}
