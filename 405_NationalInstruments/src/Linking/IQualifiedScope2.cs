using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// Second version of <see cref="IQualifiedScope" /> interface to extend the abilities of a qualified scope.
    /// </summary>
    public interface IQualifiedScope2 : IQualifiedScope
    {
        /// <summary>
        /// Adds a qualified target to this qualified scope.
        /// </summary>
        /// <param name="target">The target to add to this qualified scope.</param>
        /// <param name="forParse">Indicates if the qualified target being added to this qualified scope is a result of parsing source.</param>
        void AddQualifiedTarget(Envoy target, bool forParse);
    }
}
