using System.Xml.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Represents a column containing GroupPathData and RowPathData objects.
    /// </summary>
    public class GroupRowPathColumn : DataColumn
    {
        /// <summary>
        /// The local name doubles as the display name, so this column's header is not localized.
        /// </summary>
        private static readonly XName _xName = XName.Get("GroupRowPath", SctNamespace);

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupRowPathColumn"/> class.
        /// </summary>
        public GroupRowPathColumn() : base(_xName, _xName.LocalName, typeof(GroupRowPathData), true)
        {
            // Values in this column are ordered by GroupRowPathComparer rather than a default
            // comparer.
            Comparer = new GroupRowPathComparer();
        }

        /// <inheritdoc />
        public override string DisplayName => _xName.LocalName;

        /// <inheritdoc />
        public override bool IsBatchEditable => false;

        /// <inheritdoc />
        public override object DefaultValue => null;
    }
}
