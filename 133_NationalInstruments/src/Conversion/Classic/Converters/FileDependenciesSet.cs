using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Provides an abstraction for querying the dependencies of a single file in
    /// the LV classic dependency graph.  This uniform interface allows for requests
    /// to both be dynamically extendable (as with code in diagrams), and static
    /// 
    /// Each set is the authoritative source for dependencies of its owning file.  Consumers of
    /// this type should enumerate dependencies no more than once.
    /// </summary>
    public abstract class FileDependenciesSet
    {
        /// <summary>
        /// Gets the set of all file dependencies
        /// </summary>
        public abstract IEnumerable<FileDependency> FileDependencies { get; }

        /// <summary>
        /// Gets the set of all targeted callees
        /// </summary>
        public IEnumerable<TargetedDependency> TargetedDependencies
        {
            // Filtered on every read, so each enumeration reruns the filter over the current
            // dependencies.
            get { return FileDependencies.OfType<TargetedDependency>(); }
        }
    }

    /// <summary>
    /// Concrete implementation of FileDependencySet for which the dependencies do
    /// not change once the class is constructed.
    /// </summary>
    public class StaticFileDependenciesSet : FileDependenciesSet
    {
        private readonly FileDependency[] _dependencies;

        /// <summary>
        /// Constructs a new instance of StaticFileDependenciesSet
        /// </summary>
        public StaticFileDependenciesSet(FileDependency[] dependencies)
        {
            // The array is kept without copying, so the caller must not change it afterwards.
            _dependencies = dependencies;
        }

        /// <summary>
        /// See base class documentation for <see cref="FileDependenciesSet.FileDependencies"/>
        /// </summary>
        public override IEnumerable<FileDependency> FileDependencies { get { return _dependencies; } }
    }
}
