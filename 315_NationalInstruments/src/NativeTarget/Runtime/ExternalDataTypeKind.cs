using JetBrains.Annotations;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Lists kinds of external data that can be referred by TDR pointer in a native 
    /// managed callback, e.g., an event callback.
    /// </summary>
    [UsedImplicitly]
    public enum ExternalDataTypeKind
    {
        /// <summary>
        /// This kind is invalid and not supported.
        /// </summary>
        UnknownExternalDataType = 0,

        /// <summary>
        /// Represents an ActiveX variant.
        /// </summary>
        ActiveXVariant = 1,

        /// <summary>
        /// Represents an ActiveX IDispatch instance (IUnknown with methods).
        /// </summary>
        ActiveXIDispatch = 2,

        /// <summary>
        /// Represents an ActiveX IUnknown instance.
        /// </summary>
        ActiveXIUnknown = 3,
    }
}
