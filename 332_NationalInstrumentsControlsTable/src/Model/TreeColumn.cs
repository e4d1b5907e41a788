using System.Xml.Linq;
using static System.Double;

namespace NationalInstruments.Controls.Tables.Model
{  
    /// <summary>
    /// Represents a column containing Tree data object.
    /// </summary>
    public sealed class TreeColumn : DataColumn
    {
        /// <summary>
        /// Gets the <see cref="PathColumnDescriptor"/> associated with this <see cref="TreeColumn"/> if set.
        /// </summary>
        public PathColumnDescriptor AssociatedPathColumnDescriptor { get; internal set; }

        /// <inheritdoc/>
        public override double Weight => MinValue;

        /// <inheritdoc />
        public override bool IsBatchEditable => false;

        /// <inheritdoc />
        public override object DefaultValue => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeColumn"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="readOnly">Whether the column is read-only.</param>
        public TreeColumn(XName name, string displayName, bool readOnly)
            : base(name, displayName, typeof(TreeData), readOnly)
        {
        }
    }
}
