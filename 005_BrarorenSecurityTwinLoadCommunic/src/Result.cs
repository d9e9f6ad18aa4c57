/*
 * Pairs a ResultCode with an optional message; the internal parameterless constructor yields Done
 * with a null message.
 */
namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    public class Result
    {
        public ResultCode Code
        {
            get;
            private set;
        }

        public string Message
        {
            get;
            private set;
        }

        internal Result()
            : this(ResultCode.Done, null)
        {
        }

        public Result(ResultCode code, string message)
        {
            Code = code;
            Message = message;
        }
    }
}
