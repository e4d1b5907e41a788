using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Written new (the numeric control and custom division models name it; declared nowhere): the serializer of a
    /// numeric control's value, minimum, maximum and interval, whose type follows the control's value type (an integer,
    /// a floating-point, fixed-point or complex number): the value is written under its type's tag and read back as that
    /// type (<see cref="PropertyExpressionSerializer"/>).
    /// </summary>
    public class NumericValueSerializer : PropertyExpressionSerializer
    {
        /// <summary>The shared instance.</summary>
        public static readonly NumericValueSerializer StaticSerializer = new NumericValueSerializer();
    }
}
