/*
 * Reports the progress of a block-based transfer as current and total block counts plus an error
 * code. The internal constructor translates the dongle-level EnumError into the public ErrorCode
 * once.
 */
using Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop.Enum;

namespace Braroren.Security.TwinLoad.Communication.Generic.Communicator
{
    public class ProgressStatus
    {
        public int CurrentBlock
        {
            get;
            private set;
        }

        public int TotalBlock
        {
            get;
            private set;
        }

        public ErrorCode ErrorCode
        {
            get;
            private set;
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a status; outside callers see the
        /// converted ErrorCode, never the raw EnumError.
        /// </summary>
        internal ProgressStatus(int currentBlock, int totalBlock, EnumError errorCode)
        {
            CurrentBlock = currentBlock;
            TotalBlock = totalBlock;
            ErrorCode = ConvertEnumErrorToErrorCode(errorCode);
        }

        #region Private Members

        /// <summary>
        /// Maps each listed dongle error to its Dongle-prefixed ErrorCode counterpart, and NoError
        /// to NoError.
        /// </summary>
        private static ErrorCode ConvertEnumErrorToErrorCode(EnumError error)
        {
            // Starting at NoError means any EnumError value not listed below passes through the
            // empty default branch and is reported as NoError rather than as an error.
            ErrorCode errorCode = Communicator.ErrorCode.NoError;

            // Each case is a one-to-one rename, so a new EnumError value needs a new case here, or
            // it silently becomes NoError.
            switch (error)
            {
                case EnumError.NoError:
                    errorCode = Communicator.ErrorCode.NoError;
                    break;

                case EnumError.ErrorSendMessage:
                    errorCode = Communicator.ErrorCode.DongleErrorSendMessage;
                    break;

                case EnumError.ErrorReadMessage:
                    errorCode = Communicator.ErrorCode.DongleErrorReadMessage;
                    break;

                case EnumError.ErrorProductInLocalMode:
                    errorCode = Communicator.ErrorCode.DongleErrorProductInLocalMode;
                    break;

                case EnumError.ErrorBufferOverSize:
                    errorCode = Communicator.ErrorCode.DongleErrorBufferOverSize;
                    break;

                case EnumError.ErrorRessourceInavailable:
                    errorCode = Communicator.ErrorCode.DongleErrorRessourceInavailable;
                    break;

                case EnumError.ErrorAddressAlarmSystemUnknow:
                    errorCode = Communicator.ErrorCode.DongleErrorAddressAlarmSystemUnknow;
                    break;

                case EnumError.ErrorSessionTimeOut:
                    errorCode = Communicator.ErrorCode.DongleErrorSessionTimeOut;
                    break;

                case EnumError.ErrorSessionFailed:
                    errorCode = Communicator.ErrorCode.DongleErrorsessionFailed;
                    break;

                case EnumError.ErrorIdMemoryAreaUnknow:
                    errorCode = Communicator.ErrorCode.DongleErrorIdMemoryAreaUnknow;
                    break;

                case EnumError.ErrorRadio:
                    errorCode = Communicator.ErrorCode.DongleErrorRadio;
                    break;

                case EnumError.ErrorDongleFirmware:
                    errorCode = Communicator.ErrorCode.DongleErrorFirmware;
                    break;

                default:
                    break;
            }

            return errorCode;
        }

        #endregion
    }
}
