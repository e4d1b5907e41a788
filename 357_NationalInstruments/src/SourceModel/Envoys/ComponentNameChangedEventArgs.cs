using NationalInstruments.Core;
using System;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Event arguments for the component name changed event
    /// </summary>
    public class ComponentNameChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a <see cref="ComponentNameChangedEventArgs"/>
        /// </summary>
        /// <param name="envoy">The envoy that changed.</param>
        /// <param name="oldName">The old name of the envoy.</param>
        public ComponentNameChangedEventArgs(Envoy envoy, QualifiedName oldName)
        {
            // Event data holding the envoy and the name it had before the change.
            Envoy = envoy;
            OldName = oldName;
        }

        /// <summary>
        /// The envoy that changed
        /// </summary>
        public Envoy Envoy { get; }

        /// <summary>
        /// The old name of the envoy
        /// </summary>
        public QualifiedName OldName { get; }
    }
}
