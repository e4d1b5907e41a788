using System.Linq;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit
{
    /// <summary>
    /// storage classes for variables.
    /// </summary>
    public enum StorageClass
    {
        /// <summary>
        /// Undefined the storage type for the variable.
        /// </summary>
        None,

        /// <summary>
        /// Global variable defintion and declaration.
        /// </summary>
        Global,

        /// <summary>
        /// Variable which will show up as a local variable on a VI. It may show up as a static.
        /// variable with an RXE implementation.
        /// </summary>
        Local,

        /// <summary>
        /// Variable which is implemented as a member variable of a runtime object
        /// created from a container. This variable is owned by the VI/SubVI and created
        /// as the clump node executes. It's not allocated until then. This is normally
        /// used for uninitialized shift registers or array indexers.
        /// </summary>
        Nested,

        /// <summary>
        /// Constant variable.
        /// </summary>
        Constant,
    }
}
