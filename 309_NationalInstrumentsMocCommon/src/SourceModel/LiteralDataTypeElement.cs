using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Exposes a literal as a cluster field by reading its name and data type. LiteralModel must be
    /// set before either property is read.
    /// </summary>
    public class LiteralDataTypeElement : IClusterDataTypeElement
    {
        /// <summary>
        /// Gets or sets the literal model.
        /// </summary>
        public Literal LiteralModel { get; set; }

        /// <inheritdoc />
        public string FieldName => LiteralModel.Name;

        /// <inheritdoc />
        public ValriTor Type => LiteralModel.DataType;
    }
}
