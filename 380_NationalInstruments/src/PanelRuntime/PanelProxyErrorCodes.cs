using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Known error codes for Panel Proxies.
    /// 
    /// Starting at error: 363548.
    /// Ends at error:     363599.
    /// </summary>
    internal static class PanelProxyErrorCodes
    {
        /// <summary>
        /// ERR_CtlPxy_CannotSetSize
        /// </summary>
        internal const int ProxyCannotSetSize = 363548;

        /// <summary>
        /// ERR_NoCommonVisualAncestor
        /// </summary>
        internal const int NoCommonVisualAncestor = 363549;

        /// <summary>
        /// The window size is not set due to not all window dimensions are defined.
        /// </summary>
        internal const int WindowSizeNotSet = 363550;

        /// <summary>
        /// The label position cannot been set due to it has been locked.
        /// </summary>
        internal const int LockedLabelPosition = 363558;

        /// <summary>
        /// The label size cannot been set due to it has been locked.
        /// </summary>
        internal const int LockedLabelSize = 363559;
    }
}
