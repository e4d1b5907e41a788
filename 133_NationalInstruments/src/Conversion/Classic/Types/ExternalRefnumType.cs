using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.DataValues;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Describes an refnum file reference.
    /// </summary>
    /// <remarks>
    /// I/O refnums are opaque interfaces from literally any vendor.  All we describe here is the vendor functions.
    /// </remarks>
    [System.Diagnostics.DebuggerDisplay("CG Type: {GetType().Name}, {TypeQualifiedName}, '{Name}'")]
    public class ExternalRefnumType : RefnumType, IQualifiedNameType
    {
        /// <summary>
        /// Any user specified data that enables different external subtypes are represented by.
        /// </summary>
        public NIVariant UserData { get; set; }

        /// <summary>
        /// Name of the class
        /// </summary>
        public virtual string ClassName => (Identifier as ExternalRefnumID).ClassName;

        /// <summary>
        /// Namespace for the type
        /// </summary>
        public virtual string TypeNamespace => (Identifier as ExternalRefnumID).TypeNamespace;

        /// <summary>
        /// Type of tags associated with this refnum
        /// </summary>
        public BaseType TagType => (Identifier as ExternalRefnumID).TagType;

        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <param name="visitor">Classic flavor visitor that will visit this type.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see this class. Subclasses such as IORefnumType
            // override it again.
            visitor.VisitExternalRefnumType(this);
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <typeparam name="T">Extra double dispatch argument for the visitor</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>Extra single dispatch result for the visitor</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitExternalRefnumType(this);
        }

        /// <inheritdoc/>
        public QualifiedName TypeQualifiedName
        {
            get
            {
                // Parts are appended from outermost to innermost: the refnum kind, then the
                // namespace, then the class.
                var list = new System.Collections.Generic.List<string>();
                
                // The base kind is null, so it is omitted unless a subclass supplies one.
                if (RefnumKindNamespace != null)
                {
                    list.Add(RefnumKindNamespace);
                }

                // Only null is skipped here, so an empty namespace string is still added as a
                // part.
                if (TypeNamespace != null)
                {
                    list.Add(TypeNamespace);
                }

                // An empty class name is skipped as well as a null one. For example, kind
                // "IMAQRefnum", a null namespace and class "C" give the parts ["IMAQRefnum", "C"].
                if (!string.IsNullOrEmpty(ClassName))
                {
                    list.Add(ClassName);
                }

                return new QualifiedName(list);
            }
        }

        /// <summary>
        /// Namespace for this type of refnum
        /// </summary>
        protected virtual string RefnumKindNamespace => null;
    }
}
