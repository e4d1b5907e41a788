using System;
using System.Collections.Generic;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Event args to be used for QualifiedTargetAdded
    /// </summary>
    public class QualifiedTargetAddedEventArgs : EventArgs
    {
        private readonly Action<Exception> _onComplete;

        /// <summary>
        /// Creates a new instance of <see cref="QualifiedTargetAddedEventArgs"/>
        /// </summary>
        /// <param name="qualifiedTarget">The envoy added to definition</param>
        /// <param name="possibleDependencies">The qualified dependencies that could be linked to the target</param>
        /// <param name="options">The options used to resolve the target</param>
        /// <param name="onComplete">Invoked when a client is finished with these event args</param>
        public QualifiedTargetAddedEventArgs(Envoy qualifiedTarget, IEnumerable<IQualifiedDependency> possibleDependencies, ResolveOptions options, Action<Exception> onComplete)
        {
            QualifiedTarget = qualifiedTarget;
            PossibleDependencies = possibleDependencies;
            Options = options;
            // Not checked for null, so OnComplete throws if none was given.
            _onComplete = onComplete;
        }

        /// <summary>
        /// The envoy added to definition 
        /// </summary>
        public Envoy QualifiedTarget { get; private set; }

        /// <summary>
        /// The possible dependencies that QualifiedTarget could be linked to
        /// </summary>
        public IEnumerable<IQualifiedDependency> PossibleDependencies { get; private set; }

        /// <summary>
        /// The options used to resolve the QualifiedTarget
        /// </summary>
        public ResolveOptions Options { get; private set; }

        /// <summary>
        /// Clients will call this to inform the dynamic dependencies scenario that they are finished with
        /// this event args.
        /// </summary>
        public void OnComplete(Exception exception)
        {
            // Each client should call this exactly once; the exception may be null to report
            // success.
            _onComplete.Invoke(exception);
        }
    }
}
