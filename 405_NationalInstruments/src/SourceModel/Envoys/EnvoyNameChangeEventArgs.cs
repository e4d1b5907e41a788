using System;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Tells that the absolute name of an envoy changed (see <see cref="Envoy.RegisterAbsoluteNameChangedCallback"/>).
    /// </summary>
    public class EnvoyNameChangeEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="EnvoyNameChangeEventArgs"/> class.</summary>
        /// <param name="envoy">The envoy whose absolute name changed.</param>
        public EnvoyNameChangeEventArgs(Envoy envoy)
            : this(envoy, QualifiedName.Empty)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="EnvoyNameChangeEventArgs"/> class.</summary>
        /// <param name="envoy">The envoy whose absolute name changed.</param>
        /// <param name="oldName">The envoy's absolute name before the change.</param>
        public EnvoyNameChangeEventArgs(Envoy envoy, QualifiedName oldName)
        {
            Envoy = envoy;
            OldName = oldName ?? QualifiedName.Empty;
        }

        /// <summary>Gets the envoy's absolute name before the change (empty when not told).</summary>
        public QualifiedName OldName { get; }

        /// <summary>Gets the envoy whose absolute name changed.</summary>
        public Envoy Envoy { get; }
    }
}
