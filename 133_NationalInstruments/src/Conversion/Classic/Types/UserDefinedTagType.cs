using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using Variant = NationalInstruments.DataValues.NIVariant;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// user-defined tag type
    /// </summary>
    public class UserDefinedTagType : TagBaseType, IQualifiedNameType
    {
        /// <summary>
        /// This is implemented explicitly, so the null namespace is visible only through
        /// IQualifiedNameType.
        /// </summary>
        string IQualifiedNameType.TypeNamespace => null;
        /// <summary>
        /// Tag Class Name
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // User-defined tags dispatch to their own callback, separate from system tags.
            visitor.VisitUserDefinedTagType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's user-defined tag result.
            return visitor.VisitUserDefinedTagType(this);
        }

        /// <summary>
        /// The name is rebuilt from ClassName on each access, so it follows later changes; a null
        /// ClassName is passed through unchanged.
        /// </summary>
        public QualifiedName TypeQualifiedName => new QualifiedName("UDTag", ClassName);
    }
}
