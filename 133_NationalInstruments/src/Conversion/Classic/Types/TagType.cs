using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using Variant = NationalInstruments.DataValues.NIVariant;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// system tag type
    /// </summary>
    public class TagType : TagBaseType, IQualifiedNameType
    {
        /// <summary>
        /// the sub-type code
        /// </summary>
        public TagTypeCode SubTypeCode { get; set; }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // System tags dispatch to their own callback, separate from user-defined tags.
            visitor.VisitTagType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's system tag result.
            return visitor.VisitTagType(this);
        }

        #region IQualifiedNameType Members

        /// <summary>
        /// Gets the namespace of this type reference
        /// </summary>
        /// <value>The namespace of the value returned by <see cref="TypeQualifiedName"/></value>
        /// <remarks>Not needed by generated code, but required by <see cref="IQualifiedNameType"/></remarks>
        public string TypeNamespace
        {
            // The namespace is null here, while the TCP and UDP refnums return an empty string;
            // callers must handle both values.
            get { return null; }
        }

        /// <summary>
        /// Gets the class name for this type reference
        /// </summary>
        /// <value><see langword="null"/></value>
        /// <remarks>Not needed by generated code, but required by <see cref="IQualifiedNameType"/></remarks>
        public string ClassName
        {
            // The class name is null; the name information lives only in TypeQualifiedName.
            get { return null; }
        }

        /// <summary>
        /// Gets a qualified name referring to this type reference
        /// </summary>
        public QualifiedName TypeQualifiedName
        {
            get
            {
                // The name uses the enum member's name, so renaming a TagTypeCode member changes
                // the generated qualified name.
                return new QualifiedName("SystemTag", SubTypeCode.ToString());
            }
        }

        #endregion
    }
}
