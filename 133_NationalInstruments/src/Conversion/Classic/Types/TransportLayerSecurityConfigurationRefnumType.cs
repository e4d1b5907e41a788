using System.Linq;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents a refnum type. Refnums are ways to access external objects or references from LabVIEW code.
    /// </summary>
    public sealed class TransportLayerSecurityConfigurationRefnumType : SimpleRefnumType
    {
        /// <summary>
        /// Accepts a <see cref="IBaseTypeVisitor"/>
        /// </summary>
        /// <param name="visitor">The <see cref="IBaseTypeVisitor"/> to accept</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Double dispatch: calling the overload specific to this type lets visitors handle TLS
            // configuration refnums apart from other SimpleRefnumType kinds. Otherwise they would
            // fall back to a base-type visit.
            visitor.VisitTransportLayerSecurityConfigurationRefnumType(this);
        }

        /// <summary>
        /// Accepts a <see cref="IBaseTypeVisitor{T}"/>.
        /// </summary>
        /// <typeparam name="T">The return type of the visit method.</typeparam>
        /// <param name="visitor">The <see cref="IBaseTypeVisitor{T}"/> to accept.</param>
        /// <returns>The value returned by the visitor's visit method.</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The visitor's result is returned unchanged, so T is decided entirely by the visitor
            // and this type adds no conversion of its own.
            return visitor.VisitTransportLayerSecurityConfigurationRefnumType(this);
        }
    }
}
