using System;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// ViewModel for the Knob control.
    /// </summary>
    public class KnobViewModel : RadialNumericPointerViewModel
    {
        /// <summary>
        /// Creates a new view model to represent the model element of type <see cref="KnobViewModel"/>.
        /// </summary>
        /// <param name="model">Model element</param>
        public KnobViewModel(Element model)
            : base(model)
        { }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(KnobViewModel), "Resources/FrontPanel/NeutralKnob");

        /// <inheritdoc />
        protected override System.Windows.FrameworkElement CreateViewForType(Type numericType)
        {
            // Only the ten numeric TypeCodes map to a knob view; Boolean, Char, Decimal, String
            // and the rest reach the default branch and throw.
            switch (Type.GetTypeCode(numericType))
            {
                // Byte is unsigned and SByte is signed, so these two names pair opposite to the
                // Int16/UInt16 pattern below.
                case TypeCode.Byte:
                    return new NationalInstruments.Controls.KnobUInt8();
                case TypeCode.SByte:
                    return new NationalInstruments.Controls.KnobInt8();
                case TypeCode.Int16:
                    return new NationalInstruments.Controls.KnobInt16();
                case TypeCode.UInt16:
                    return new NationalInstruments.Controls.KnobUInt16();
                case TypeCode.Int32:
                    return new NationalInstruments.Controls.KnobInt32();
                case TypeCode.UInt32:
                    return new NationalInstruments.Controls.KnobUInt32();
                case TypeCode.Int64:
                    return new NationalInstruments.Controls.KnobInt64();
                case TypeCode.UInt64:
                    return new NationalInstruments.Controls.KnobUInt64();
                case TypeCode.Single:
                    return new NationalInstruments.Controls.KnobSingle();
                case TypeCode.Double:
                    return new NationalInstruments.Controls.KnobDouble();
                default:
                    throw new ArgumentException("Type must be a numeric type.");
            }
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Knob InteractionMode is not the commonly changed property type.
            // For the knob,it is decided to remove this commonly changed InteractionMode property
            // from the the knob UI, as it is not very important that time to be contributed in the Knob
            // Interaction type to the users.
            if (identifier.Name == "InteractionMode")
            {
                // The edit is dropped here, so the base class never applies InteractionMode to the
                // knob view.
                return;
            }
            // Every other property, including numeric range and value, goes through the inherited
            // handling.
            base.SetProperty(identifier, value);
        }
    }
}
