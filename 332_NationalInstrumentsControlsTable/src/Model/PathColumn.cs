using System.Xml.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Represents a column containing paths.
    /// </summary>
    public class PathColumn : DataColumn
    {
        /// <summary>
        /// The <see cref="XName"/> used internally to specify the name of the <see cref="PathColumn"/>.
        /// </summary>
        public static readonly XName ColumnName = XName.Get("Path", SctNamespace);

        /// <summary>
        /// Initializes a new instance of the <see cref="PathColumn"/> class.
        /// </summary>
        public PathColumn() : base(ColumnName, ColumnName.LocalName, typeof(PathData), true)
        {
        }

        /// <inheritdoc />
        public override string DisplayName => SCT.Resources.LocalizedStrings.PathColumnLabel;

        /// <inheritdoc />
        public override bool IsBatchEditable => false;

        /// <inheritdoc />
        public override object DefaultValue => null;
    }
}
