using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// TCP Refnum.
    /// </summary>
    public class TCPRefnumType : SimpleRefnumType, IQualifiedNameType
    {
        /// <summary>
        /// Gets the class name for this type reference
        /// </summary>
        /// <value>An empty string.</value>
        /// <remarks>Not needed by generated code, but required by <see cref="IQualifiedNameType"/></remarks>
        public string ClassName
        {
            // An empty string is returned here, not null as TagType returns.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the namespace of this type reference
        /// </summary>
        /// <value>The namespace of the value returned by <see cref="TypeQualifiedName"/></value>
        /// <remarks>Not needed by generated code, but required by <see cref="IQualifiedNameType"/></remarks>
        public string TypeNamespace
        {
            // Likewise the namespace is empty rather than null.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets a qualified name referring to this type reference
        /// </summary>
        public QualifiedName TypeQualifiedName
        {
            get
            {
                // A new instance is built on each access, so comparisons must use value equality,
                // not reference equality.
                return new QualifiedName("TcpNetworkConnectionRefnum");
            }
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // TCP refnums dispatch to their own callback, not to VisitSimpleRefnumType.
            visitor.VisitTCPRefnumType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's TCP refnum result.
            return visitor.VisitTCPRefnumType(this);
        }
    }
}
