using NationalInstruments.Dfir;
namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Interface for DFIR transforms in this project.
    /// This interface determines if the reflection layer, <see cref="MocReflector"/>, should implment
    /// the given interface when executing the current transform.
    /// </summary>
    public interface IDfirReflectionTransform : IDfirTransform
    {
        /// <summary>
        /// Indicates if the <see cref="MocReflector"/> should implement the
        /// specifed interface after executing this tranform.  There are other interfaces that 
        /// could also be checked, related to any interface not directly advertised by MOC.
        /// </summary>
        /// <param name="reflector"></param>
        bool ImplementsMyReflectionInterface(MocReflector reflector);

        /// <summary>
        /// Gets a value indicating whether this tranform should be executed in a SetOwner transaction.
        /// </summary>
        bool NeedsTransaction { get; }

        /// <summary>
        /// Gets a value indicating which locking is required when the transform is requested to execute asynchronously.
        /// </summary>
        ThreadAndHierarchyLockingStrategy ThreadAndHierarchyLockingStrategy { get; }
    }
}
