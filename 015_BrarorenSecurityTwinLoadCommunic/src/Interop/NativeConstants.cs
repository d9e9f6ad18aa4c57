/*
 * Holds the fixed byte lengths that the interop structs pass as MarshalAs SizeConst, so each array
 * field marshals inline at exactly that many bytes.
 */
namespace Braroren.Security.TwinLoad.Communication.Concrete.Dongle.Interop
{
    class NativeConstants
    {
        #region Attributes

        internal const int NAME_SIZE = 20;
        internal const int SIZE_NUM_VERSION = 3;
        internal const int SIZE_CODE_ARTICLE = 6;
        internal const int SIZE_ADR_INOVA = 3;

        internal const int NUMBER_ACCESS_CODES = 2;
        internal const int SIZE_ACCESS_CODE = 6;

        internal const int SIZE_DATE_DEFAULT = 2;
        internal const int SIZE_DATE_YEAR = 4;

        #endregion
    }
}
