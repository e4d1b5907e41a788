using System;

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
        {
            Envoy = envoy;
        }

        /// <summary>Gets the envoy whose absolute name changed.</summary>
        public Envoy Envoy { get; }
    }
}
