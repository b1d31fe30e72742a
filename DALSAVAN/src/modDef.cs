/*
 * Declares shared enums for program status, sound choices and message-box button text.
 */
namespace DALSAVAN
{
    public enum enmProgstatus
    {
        unknow,
        shareware,
        fullversion
    }

    public enum enmSoundStatus
    {
        NoSound, OnlyPositive, OnlyNegative, PositveNegative, OnlyError, PostiveError, NegativeError, AllSound
    }

    public enum enmMsgBoxButtonText
    {
        /// <summary>
        /// Explicit values run from Yes at 273 to Cancel at 276.
        /// </summary>
        Cancel = 275, Ok = 276, No = 274, Yes = 273
    }

}
