using JetBrains.Annotations;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Enum containing tokens identifying the executable components 
    /// that are interfaces. Provided from native LabVIEW.
    /// (Open and run panels are not included in these tokens, since
    /// LabVIEW does not currently have anyway to represent them
    /// independent of the LVContext/VI; though they are represented
    /// in Lvfiles as application components).
    /// </summary>
    [UsedImplicitly]
    public enum ExecutableComponentToken : long
    {
        /// <summary>
        /// An invalid VI component reference integrally supplied by the 
        /// native runtime
        /// </summary>
        NotAReference = -1,
    }
}
