using System;
using JetBrains.Annotations;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Enum containing tokens identifying the executable components 
    /// that are interfaces.
    /// </summary>
    [UsedImplicitly]
    public enum NotifierReference : uint
    {
        /// <summary>
        /// An invalid VI component reference.
        /// NotAReference maps to the Native code enum
        /// kPanelNotifierIfaceNotAReference.
        /// </summary>
        NotAReference = 0x00000000,
    }
}
