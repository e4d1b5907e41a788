using JetBrains.Annotations;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Categorizations for <see cref="VIReference"/> objects. Each reference within a 
    /// <see cref="NativeLVContext"/> is assigned one of these kinds.
    /// </summary>
    [UsedImplicitly]
    public enum ExecutionReferenceNativeClassId
    {
        /// <summary>
        /// Not a valid class
        /// </summary>
        None = 0,

        /// <summary>
        /// Reference to an application instance
        /// </summary>
        LVObjApp = 1,

        /// <summary>
        /// Reference to a VI instance
        /// </summary>
        LVObjVI = 2,

        /// <summary>
        /// Generic panel component.  Represents panel components that have not
        /// been associated with a class by native LabVIEW.
        /// </summary>
        LVObjComponent = 2000 - 1862,
    }
}
