/*
 * Holds whether a call succeeded, with a message about it.
 */
namespace ELDALIA.K700.Core.Modules {
    public struct FunctionCall {
        public bool IsSuccess;
        public string Message;
    }
}
