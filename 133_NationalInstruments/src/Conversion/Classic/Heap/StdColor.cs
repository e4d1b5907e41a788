using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Conversion.Classic.Heap;
using VITypes = NationalInstruments.VI.VITypes;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents a lv std:color in the x-plat heap.
    /// </summary>
    [ClassID(ClassID.StdColor)]
    public class StdColor : StdNumeric
    {
        /// <summary>
        /// Fixed sizes: a control is always 44x24 and a constant is always 40x28, whatever size was
        /// saved.
        /// </summary>
        private const float ControlFixedWidth = 44;
        private const float ControlFixedHeight = 24;
        private const float ConstantFixedWidth = 40;
        private const float ConstantFixedHeight = 28;

        // LabVIEW transparent color value
        private const uint TransparentValue = 0x1000000;

        // A LabVIEW color is ARGB where the 8 most significant bits are saved out as an ascii value representing the color.
        // The color LabVIEW actually represents consists of 32 bits (4 bytes) where ff000001 represents the lightest shade of black possible, 
        // 017f7fe0 represents the lightest shade of green possible. 
        // Changing the value of the most significant byte changes the value of the alpha bit. 
        // Setting it to non-letter-like values such as 00 (null) or 0x1f (unit separator) changes the rendering of the value.
        // For example, consider the shade of black represented by ff000001.
        //             If the most significant byte is set to 0x00(null)   then   ff000001 becomes 00000001 which is a black asterisk 
        //             If the most significant byte is set to 0x1f (unit seperator)  then ff000001 becomes 1f000001 which is a upside down T
        // Even if we throw away the most significant byte and convert the ascii values to decimal in the actual panel, it would still represent the correct shade of the color.
        // To run the test, you can delete the most significant character of the ascii value and prepend 0x10 and cast that to a string 
        // and see that the actual panel will still display the correct color or delete and prepend 0x01. 
        private const uint HighByte = 0xff000000;

        // In current gen the StdColor class contains a private const field s_SymbolicColors, which contains an array 
        // of 66 symbolic colors that we store a const field for a reference color that we compare the symbolic color value to
        // this reference color.When 2 colors match then we set this to a symbolic constant which is set to 0xffffffff. 
        private const int SymbolicColorCount = 65; // the number of named symbolic ads colors

        // Colorbox enum values LabColor literals
        // Enumerator 65
        private const uint BeveledButtonHighlightColor = 0x1000021;

        // Enumerator 64
        private const uint ButtonHighlightColor = 0x1000004;

        // Enumerator 61
        private const uint HighlightTextColor = 0x1000009;

        // Enumerator 60
        private const uint HighlightColor = 0x1000008;

        // Enumerator 57
        private const uint ListBoxHighlightColor = 0x1000013;

        // Enumerator 56
        private const uint PanelObjectColor = 0x1000016;

        // Enumerator 54
        private const uint WindowColor = 0x100000a;

        /// <summary>
        /// Gets the depth of the color box.
        /// </summary>
        [HeapTagName(HeapTagName.Depth)]
        [TagDataType(TagDataType.Int32)]
        public int Depth { get; set; }

        /// <inheritdoc />
        protected override SMRect VisibleCurrentGenBounds
        {
            get
            {
                var bounds = BoundsRelativeToContainer;
                return new SMRect(bounds.X, bounds.Y, ControlFixedWidth, ControlFixedHeight);
            }
        }

        /// <inheritdoc/>
        internal override async Task<Literal> CreateConstantAsync(BasicObjectConversionContext context, TypeConversionResult result, IConstantContext constantContext)
        {
            var dataType = VITypes.Color;
            // The constant is always created with the Color type, and the passed type result is
            // not used.
            return await context.VirtualInstrument.CreateLiteralAsync(dataType, null).ConfigureAwait(true);
        }

        /// <inheritdoc/>
        protected override async Task ConfigureConstantAsync(BasicObjectConversionContext context, Literal literal, IConstantContext constantContext)
        {
            await base.ConfigureConstantAsync(context, literal, constantContext).ConfigureAwait(false);

            CoerceColorConstantBounds(literal);

            var label = Label == null ? string.Empty : Label.Text.Value;
            var colorTypeMapper = (ColorTypeMapper)context.ValueConversionContext.DataDisplayTypeManager.GetTypeMapper(this);
            // A message is always logged: either that symbolic colours are unsupported, or that
            // the format changed.
            context.ErrorLog.LogMessage(colorTypeMapper.ContainsSymbolicColor
                ? ConversionMessageFactory.ColorBoxSymbolicColorsNotSupported(label)
                : ConversionMessageFactory.ColorBoxOnBlockDiagramFormatChanged(label));
        }

        private static void CoerceColorConstantBounds(Literal literal)
        {
            literal.Width = ConstantFixedWidth;
            literal.Height = ConstantFixedHeight;
        }

        /// <inheritdoc />
        internal override TypeMapper CreateTypeMapper(DataDisplayTypeManager dataDisplayTypeManager, ClassicValue data)
        {
            return new ColorTypeMapper(Type);
        }

        /// <inheritdoc />
        protected override void ConfigureNumericControl(BasicObjectConversionContext context, VisualModel model,
            IControlContext controlContext)
        {
            var colorTypeMapper = (ColorTypeMapper)context.ValueConversionContext.DataDisplayTypeManager.GetTypeMapper(this);
            // Unlike the constant path, this assumes Label is not null.
            var label = Label.Text.Value;
            context.ErrorLog.LogMessage(colorTypeMapper.ContainsSymbolicColor
                ? ConversionMessageFactory.ColorBoxSymbolicColorsNotSupported(label)
                : ConversionMessageFactory.ColorBoxOnFrontPanelFormatChanged(label));
        }

        /// <summary>
        /// Output is ARGB. Listed symbolic colours give 0xffffffff, other symbolic colours give
        /// 0xff000000, transparent gives 0x00ffffff, and any other value with a high byte gives
        /// 0xff000000. Plain RGB gets full alpha, for example 0x00ff0000 gives 0xffff0000.
        /// </summary>
        internal static uint ConvertColor(uint currentGenColorValue)
        {
            uint value;
            // The symbolic test must come before the high-byte test, because symbolic values also
            // set bits in the high byte.
            if (IsSymbolicColor(currentGenColorValue))
            {
                switch (currentGenColorValue)
                {
                    case ButtonHighlightColor:
                    case HighlightColor:
                    case HighlightTextColor:
                    case WindowColor:
                    case ListBoxHighlightColor:
                    case PanelObjectColor:
                    case BeveledButtonHighlightColor:
                        value = uint.MaxValue;
                        break;
                    default:
                        value = HighByte;
                        break;
                }
            }
            else if (currentGenColorValue == TransparentValue)
            {
                // Zero alpha, so the colour renders transparent.
                value = 0xffffff;
            }
            else if ((currentGenColorValue & HighByte) != 0)
            {
                // alpha color
                value = HighByte;
            }
            else
            {
                value = HighByte | currentGenColorValue;
            }

            return value;
        }

        internal static bool IsSymbolicColor(uint currentGenColorValue)
        {
            // Both bounds are exclusive: 0x1000001 up to 0x1000040 are symbolic, and
            // TransparentValue itself is not.
            return currentGenColorValue > TransparentValue && currentGenColorValue < TransparentValue + SymbolicColorCount;
        }
    }
}
