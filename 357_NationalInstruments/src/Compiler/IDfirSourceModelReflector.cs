using NationalInstruments.Dfir;
namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Interface for source model reflection.
    /// This interface is for reflecting additional source model information
    /// into the Dfir structure after it has been built.
    /// </summary>
    public interface IDfirSourceModelReflector
    {
        /// <summary>
        /// Executes the source model to dfir reflection on a Dfir structure.
        /// </summary>
        /// <param name="dfirNode">
        /// The <see cref="Dfir.Node"/> on which to execute the source model to dfir reflection.
        /// </param>
        void ReflectDfirToSourceModel(Node dfirNode);
    }
}
