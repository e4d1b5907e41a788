using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// External Refnum identifier. NOT consed and supports both interfaces and classes.
    /// </summary>
    public class ExternalRefnumID : RefnumID, IQualifiedNameType
    {
        /// <inheritdoc />
        public virtual string TypeNamespace { get; set; }

        /// <inheritdoc />
        public virtual string ClassName { get; set; }

        /// <summary>
        /// Gets or sets the type of the tag data.
        /// </summary>
        /// <value>
        /// The type of the tag data.
        /// </value>
        public BaseType TagType { get; set; }

        /// <inheritdoc />
#pragma warning disable CS0114
        public QualifiedName TypeQualifiedName => QualifiedName.Empty;
#pragma warning restore CS0114

        /// <summary>
        /// Constructor.
        /// </summary>
        public ExternalRefnumID()
        {
        }
    }
}
#pragma warning restore 618
