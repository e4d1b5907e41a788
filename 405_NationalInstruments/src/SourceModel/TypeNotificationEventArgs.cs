using System;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the data of a type notification (ITypeNotification.TypeNotification).

    /// <summary>
    /// The type definition a notification is about, its signature and why it was raised.
    /// </summary>
    public class TypeNotificationEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes the notification's data.
        /// </summary>
        /// <param name="envoy">The envoy of the type definition.</param>
        /// <param name="signature">The type's signature.</param>
        /// <param name="reason">Why the notification was raised.</param>
        public TypeNotificationEventArgs(Envoy envoy, ValriTor signature, TypeNotificationReason reason)
        {
            Envoy = envoy;
            Signature = signature;
            Reason = reason;
        }

        /// <summary>Gets the envoy of the type definition.</summary>
        public Envoy Envoy { get; }

        /// <summary>Gets the type's signature.</summary>
        public ValriTor Signature { get; }

        /// <summary>Gets why the notification was raised.</summary>
        public TypeNotificationReason Reason { get; }
    }
}
