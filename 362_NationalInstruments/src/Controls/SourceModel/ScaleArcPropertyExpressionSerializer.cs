using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Controls.LabVIEW.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Written new (the radial pointer and vehicle models name it; declared nowhere): the serializer of a scale's arc
    /// (an <see cref="ArcSweep"/>), written under its converter's tag; an arc read back is frozen, as the models hold
    /// their arcs (a freezable shared between models must not change).
    /// </summary>
    public class ScaleArcPropertyExpressionSerializer : PropertyExpressionSerializer
    {
        /// <summary>The shared instance.</summary>
        public static new readonly ScaleArcPropertyExpressionSerializer StaticInstance = new ScaleArcPropertyExpressionSerializer();

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            if (!base.TryParse(symbol, parser, out value))
            {
                return false;
            }
            ((value as ValueExpression)?.CurrentValue as ArcSweep).SafeFreeze();
            return true;
        }
    }
}
