using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Class that provides methods for proper VI comparison
    /// </summary>
    internal interface ICompareVISignature
    {
        /// <summary>
        /// Method to match VI signatures between two decompiled RemoteItemInfo xml files
        /// </summary>
        /// <param name="itemInfo">RemoteItemInfo object that represents VI(s) to be matched to</param>
        /// <returns>VI signature match result</returns>
        bool DoVIsMatch(RemoteItemInfo itemInfo);
    }
}
