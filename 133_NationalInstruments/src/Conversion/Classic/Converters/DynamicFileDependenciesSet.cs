using System;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// FileDependencySet implementation for which the dependencies may change after construction
    /// (e.g. as with code in diagrams).
    /// </summary>
    public class DynamicFileDependenciesSet : FileDependenciesSet
    {
        /// <summary>
        /// A set, so adding the same dependency twice raises no second event.
        /// </summary>
        private readonly HashSet<FileDependency> _dependencies = new HashSet<FileDependency>();

        /// <summary>
        /// Constructs a new instance of DynamicFileDependenciesSet
        /// </summary>
        public DynamicFileDependenciesSet(ClassicFile owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// Gets the owning file for this set of dependencies
        /// </summary>
        public ClassicFile Owner { get; private set; }

        /// <summary>
        /// See base class documentation for <see cref="FileDependenciesSet.FileDependencies"/>
        /// </summary>
        public override IEnumerable<FileDependency> FileDependencies
        {
            get { return _dependencies; }
        }

        /// <summary>
        /// Add a new dependency
        /// </summary>
        public void AddDependency(FileDependency dependency)
        {
            // The event fires only for dependencies not already present.
            if (_dependencies.Add(dependency))
            {
                OnDependencyAdded(dependency);                
            }
        }

        /// <summary>
        /// Occurs when a new file dependency is added
        /// </summary>
        public event EventHandler<FileDependencyAddedEventArgs> DependencyAdded;

        ///<summary>Performs the event raising</summary>
        protected virtual void OnDependencyAdded(FileDependency addedDependency)
        {
            // Reads the field twice, so a handler removed from another thread between the check
            // and the call could make this throw.
            if (DependencyAdded != null)
            {
                DependencyAdded(this, new FileDependencyAddedEventArgs(addedDependency));
            }
        }
    }

    /// <summary>
    /// Represents data relating sent as a "change".  Used for file dependency notifications.
    /// </summary>
    public class FileDependencyAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a new instance of  FileDependencyAddedEventArgs;
        /// </summary>
        public FileDependencyAddedEventArgs(FileDependency addedDependency)
        {
            AddedDependency = addedDependency;
        }

        /// <summary>
        /// Gets the dependency that was added.
        /// </summary>
        public FileDependency AddedDependency { get; }
    }
}
