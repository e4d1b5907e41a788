using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Type for a LabVIEW Refnum
    /// </summary>
    public class LabVIEWObjectRefnumType : ContainerRefnumType, IQualifiedNameType
    {
        /// <summary>
        /// The ID of LabVIEW class reference
        /// </summary>
        public LabVIEWClassID ClassID
        {
            // This is a direct cast, so an Identifier of another ID class throws
            // InvalidCastException.
            get { return ((LabVIEWObjectRefnumID)Identifier).ClassID; }
        }

        /// <summary>
        /// Gets the class type.
        /// <value>Material on the type of the class reference</value>
        /// </summary>
        public string ClassType
        {
            get { return ((LabVIEWObjectRefnumID)Identifier).ClassType; }
        }

        /// <summary>
        /// Gets the external name of the ClassName
        /// </summary>
        /// <value>The name of the external class.</value>
        public QualifiedName ExternalClassName
        {
            get { return ((LabVIEWObjectRefnumID)Identifier).ExternalClassName; }
        }

        /// <inheritdoc/>
        string IQualifiedNameType.ClassName => null;

        /// <inheritdoc/>
        string IQualifiedNameType.TypeNamespace => null;

        /// <inheritdoc/>
        public QualifiedName TypeQualifiedName
        {
            get
            {
                // The name always starts with "LabVIEWObject" and the class ID. For example, a
                // Knob with a DoubleType subtype gives ["LabVIEWObject", "Knob", "DBL"].
                var list = new System.Collections.Generic.List<string>()
                {
                    "LabVIEWObject",
                    ClassID.ToString()
                };

                // Numeric-style references add the number's identifier. A non-number subtype on
                // them adds nothing.
                if (IsNumericControlReferenceType)
                {
                    if (SubType is NumberType numberType)
                    {
                        list.Add(numberType.QualifiedNameIdentifier);
                    }
                }
                else if (SubType != null)
                {
                    // Any other reference with a subtype is marked "Strict"; with no subtype, only
                    // the two leading parts are used.
                    list.Add("Strict");
                }

                return new QualifiedName(list);
            }
        }

        /// <summary>
        /// These are the class IDs whose qualified name carries the numeric subtype identifier.
        /// </summary>
        internal bool IsNumericControlReferenceType
        {
            get
            {
                switch (this.ClassID)
                {
                    case LabVIEWClassID.Knob:
                    case LabVIEWClassID.Numeric:
                    case LabVIEWClassID.Thermometer:
                    case LabVIEWClassID.Slide:
                    case LabVIEWClassID.TypedArrayReference:
                    case LabVIEWClassID.TypedClusterReference:
                    case LabVIEWClassID.TypedVariantReference:
                    case LabVIEWClassID.Valref0xD0:
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <param name="visitor">Classic flavor visitor that will visit this type.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see this exact refnum class.
            visitor.VisitLabVIEWObjectRefnumType(this);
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
            return visitor.VisitLabVIEWObjectRefnumType(this);
        }
    }
}
