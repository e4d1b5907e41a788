using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents a CallbackRefnum type. Callback refnums hold the callback function and data supplied by an extension node to perform a
    /// callback in user code that is called from outside of LabVIEW.
    /// <p>
    /// Note that the name of the pre-defined callback type and its class are somewhat misleading since there is not a corresponding public
    /// LabVIEW callback data type.
    /// </p>
    /// </summary>
#pragma warning disable 618
    // Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

    public class CallbackRefnumType : RefnumType, IRefnumTypeWithIOBaseRefnumID
#pragma warning restore 618
    {
        /// <summary>
        /// Gets the name of the class.
        /// </summary>
        /// <value>
        /// The name of the class.
        /// </value>
        public string ClassName
        {
            get
            {
                // Uses "as", so an identifier other than ExternalRefnumID gives a
                // NullReferenceException rather than a cast error.
                return (Identifier as ExternalRefnumID).ClassName;
            }
        }

        /// <summary>
        /// The payload type (actually called the 'stored type'). Can be a grain of any type. This is what is the application
        /// payload associated with the refnum.
        /// </summary>
        /// <value>
        /// The type of the tag data.
        /// </value>
        public BaseType TagType
        {
            get
            {
                // Same cast as ClassName; a null TagType on the identifier passes through
                // unchanged.
                return (Identifier as ExternalRefnumID).TagType;
            }
        }

        /// <inheritdoc />
#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Callback refnums visit their own method although they share ExternalRefnumID data
            // with other refnums.
            visitor.VisitCallbackRefnumType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitCallbackRefnumType(this);
        }
    }
#pragma warning restore 618
}
#pragma warning restore 618
