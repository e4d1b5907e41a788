/*
 * Converts a classic string control or constant, with one of three outcomes: a string, a masked
 * input, or hexadecimal byte data. After binary parsing, the Password text-mode bit is cached in
 * ChangeToMaskedInput. CreateTypeMapper runs only when the ConvertBinaryStringsToByteData setting
 * is on and a value is present. It ASCII-encodes that value, uses ShouldChangeToHex to pick a
 * UInt8 or UInt8 array type, and records the outcome in ChangeToHex. CreateControlAsync and
 * ConfigureControlAsync read these two flags to build and set up the control. The constant path
 * instead follows the converted type and the StrText label's text-mode bits and flags, logging the
 * settings that constants cannot carry.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Provides conversion from classic String to the class represented by
    /// Controls.SourceModel.StringControlModel.
    /// </summary>
    [ClassIDAttribute(ClassID.StdString)]
    public class StdString : DataDisplay
    {
        /// <summary>
        /// Provides conversion of the full fCtlDBits for StringControlModel.LabVIEWStringDataBits.
        /// </summary>
        public bool ChangeToHex { get; set; }

        /// <summary>
        /// Returns true only when the setting is on, the StrText part is a Label, and the type left
        /// in the ref argument is no longer String. Because the final type is compared against
        /// String, a caller that passes in a non-string type gets true even if nothing was changed.
        /// </summary>
        internal bool ShouldChangeToHex(ref ValriTor type, byte[] rawValue, bool allowSingleCharacterScalar)
        {
            bool result = false;
            if (VI.Host.GetSharedExportedValue<ConvertSettings>().ConvertBinaryStringsToByteData)
            {
                // If the user has configured the string to display a hex dump then it should be flagged as binary.
                if (FindPart(PartID.StrText) is Label strText)
                {
                    ConvertBinaryStringToByte(strText.Text.Mode, allowSingleCharacterScalar, rawValue, VI.StringEncoding, ref type);
                    if (!type.Equals(SolvaNia.String))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Decides the byte type from the text-mode bits and the content, and leaves type untouched
        /// when neither rule applies. For example, Character mode with a byte that decodes to a
        /// control character gives UInt8Array1D. Hex dump with one byte, when scalars are allowed,
        /// gives UInt8. Normal mode with printable text keeps the incoming type.
        /// </summary>
        private static void ConvertBinaryStringToByte(TextModes textMode, bool allowSingleCharacterScalar, byte[] rawData, Encoding originalStringEncoding, ref ValriTor type)
        {
            // originalStringEncoding is supposed to be ASCII in String->Hex-Display context
            bool charFlag = (textMode & TextModes.Character) != 0;
            bool hexFlag = (textMode & TextModes.HexDump) != 0;
            // Null raw data counts as an empty string, so it never reports a control character.
            bool hasControlChar = (rawData != null ? originalStringEncoding.GetString(rawData) : string.Empty).Any(c => char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.Control);

            // The order matters: a character-mode string with control characters becomes an array
            // before the hex-dump rule is checked.
            if (charFlag && hasControlChar)
            {
                type = SolvaNia.UInt8Array1D;
            }
            else if (hexFlag)
            {
                // A scalar UInt8 is chosen only for exactly one byte; zero or several bytes give
                // an array.
                type = rawData.Length == 1 && allowSingleCharacterScalar ? SolvaNia.UInt8 : SolvaNia.UInt8Array1D;
            }
            else if (hasControlChar)
            {
                // Reached only without the hex-dump bit, so non-printable content alone still
                // forces byte data.
                type = SolvaNia.UInt8Array1D;
            }
        }

        /// <summary>
        /// Provides conversion of the fCtlDBits for StringControlModel.PasswordIndicator.
        /// </summary>
        public bool ChangeToMaskedInput { get; private set; }

        /// <summary>
        /// Returns false when there is no StrText label; otherwise it reports the Password
        /// text-mode bit.
        /// </summary>
        internal bool ShouldChangeToMaskedInput()
        {
            bool result = false;
            if (FindPart(PartID.StrText) is Label strText)
            {
                result = (strText.Text.Mode & TextModes.Password) != 0;
            }
            return result;
        }

        internal override void OnBinaryParsingFinished()
        {
            base.OnBinaryParsingFinished();
            // Cached once parsing is complete, so CreateControlAsync can read it without looking
            // up the part again.
            ChangeToMaskedInput = ShouldChangeToMaskedInput();
        }

        internal override TypeMapper CreateTypeMapper(DataDisplayTypeManager dataDisplayTypeManager, ClassicValue data)
        {
            bool hasTypeMapper = false;
            ValriTor dataType = SolvaNia.String;
            // Without the setting, or when there is no value or the value is null, the type stays
            // String and ChangeToHex is not touched.
            if (VI.Host.GetSharedExportedValue<ConvertSettings>().ConvertBinaryStringsToByteData && data.TryGetValue(out object value) && value != null)
            {
                // ASCII encoding turns each character outside ASCII into '?', so the rules see one
                // byte per character.
                byte[] rawValue = Encoding.ASCII.GetBytes((string)value);
                hasTypeMapper = ShouldChangeToHex(ref dataType, rawValue, true);
                // Stores the decision for CreateControlAsync and ConfigureControlAsync, which pick
                // the hex array viewer from it.
                ChangeToHex = hasTypeMapper;
            }
            if (!hasTypeMapper)
            {
                return new TypeMapper(Type);
            }
            // Passes the byte type chosen by ShouldChangeToHex so the data is mapped as bytes
            // rather than text.
            return new BinaryStringTypeMapper(Type, dataType);
        }

        /// <summary>
        /// Creates a string control.
        /// </summary>
        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            // Hex conversion is checked first, so a masked string that was converted to byte data
            // becomes an array viewer, not a masked input.
            if (ChangeToHex)
            {
                ArrayViewerModel element = ArrayViewerModel.Create(SourceModel.ElementCreateInfo.ForNew);
                // The numeric element is attached only when the viewer was created.
                if (element != null)
                {
                    Controls.SourceModel.NumericTextBoxModel numericInput = Controls.SourceModel.NumericTextBoxModel.Create(SourceModel.ElementCreateInfo.ForNew);
                    element.ArrayElement = numericInput;
                }
                return Task.FromResult(new ControlCreationResult(element));
            }
            if (ChangeToMaskedInput)
            {
                return Task.FromResult(new ControlCreationResult(Controls.SourceModel.MaskedInputControlModel.Create(SourceModel.ElementCreateInfo.ForNew)));
            }

            return Task.FromResult(new ControlCreationResult(Controls.SourceModel.StringControlModel.Create(SourceModel.ElementCreateInfo.ForNew)));
        }

        /// <summary>
        /// Configures base properties of the model.
        /// </summary>
        protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
        {
            await base.ConfigureControlAsync(context, visualModel, controlContext);
            if (ChangeToHex)
            {
                // Hexadecimal radix is set only when the viewer's element is a
                // NumericTextBoxModel.
                if ((visualModel as ArrayViewerModel)?.ArrayElement is Controls.SourceModel.NumericTextBoxModel basicEditControl)
                {
                    basicEditControl.Radix = Controls.RadixBase.Hexadecimal;
                }
            }
            // The string display settings below apply only when the created model is a
            // StringControlModel.
            if (visualModel is Controls.SourceModel.StringControlModel string_control)
            {
                // find string properties:
                if (FindPart(PartID.StrText) is Label strText)
                {
                    // Display Mode
                    string_control.TextDisplayMode = (strText.Text.Mode & TextModes.Character) != 0 ? Core.SMTextDisplayMode.Default : Core.SMTextDisplayMode.Password;
                    // The hex-dump display has no counterpart here, so it is only logged, under
                    // the label text or the default String name.
                    if ((strText.Text.Mode & TextModes.HexDump) != 0)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.StringControlHexadecimalDisplayNotSupported(Label?.Text.Value ?? ClassicNodeResources.String));
                    }

                    // Limit to Single Line
                    string_control.AcceptsReturn = (strText.Text.Mode & TextModes.SingleLine) == 0;

                    // Scroll Bars
                    string_control.VerticalScrollBarVisibility = (strText.Text.Mode & TextModes.VerticalScrollBar) != 0 ? Core.SMScrollBarVisibility.Visible : Core.SMScrollBarVisibility.Hidden;
                    // Each scroll bar is Visible only when its own text-mode bit is set, and
                    // Hidden otherwise.
                    string_control.HorizontalScrollBarVisibility = (strText.Text.Mode & TextModes.HorizontalScrollBar) != 0 ? Core.SMScrollBarVisibility.Visible : Core.SMScrollBarVisibility.Hidden;

                    // Wrap Text
                    string_control.WordWrap = (strText.Text.Mode & TextModes.Word) != 0;
                }
            }
        }

        /// <summary>
        /// Builds the literal from the converted type. For UInt8 or any array type, the numeric
        /// behavior (the array's element behavior for arrays) gets hexadecimal radix. Any other
        /// behavior, such as a string literal, is left unchanged.
        /// </summary>
        internal override async Task<Literal> CreateConstantAsync(BasicObjectConversionContext context, TypeConversionResult result, IConstantContext constantContext)
        {
            ValriTor constantDataType = result.ConvertedType;
            var constant = await context.VirtualInstrument.CreateLiteralAsync(constantDataType, null);

            if (constantDataType.IsUInt8() || constantDataType.IsArray())
            {
                // For an array type, the literal is cast to ArrayLiteral so that its element, not
                // the array, is configured.
                var numericConstantBehavior = (constantDataType.IsArray() ? (Literal)((ArrayLiteral)constant).ArrayElement : constant).ModelBehavior as NumericBehavior;
                if (numericConstantBehavior != null)
                {
                    PreserveFormatString format = new PreserveFormatString() { Radix = Controls.RadixBase.Hexadecimal };
                    ConfigureNumericLiteralBehavior(numericConstantBehavior, format, context, GetConstantName(constant));
                }
            }
            return constant;
        }

        protected override async Task ConfigureConstantAsync(BasicObjectConversionContext context, Literal literal, IConstantContext constantContext)
        {
            await base.ConfigureConstantAsync(context, literal, constantContext);
            // Only string-behavior literals receive these settings; byte-data constants were
            // configured in CreateConstantAsync.
            if (literal.ModelBehavior is StringBehavior stringBehavior)
            {
                // The name used in log messages falls back to the default String name when there
                // is no label text.
                string name = this.Label?.Text.Value != null ? this.Label.Text.Value : ClassicNodeResources.String;
                // find string properties:
                if (FindPart(PartID.StrText) is Label strText)
                {
                    // AutoSize
                    stringBehavior.SizeToContent = ((strText.Flags & BasicObjectFlag.GrpSelfDispMask) != 0) && ((strText.Flags & BasicObjectFlag.GrpIndependentObjectsMask) != 0);

                    // Display Mode
                    stringBehavior.TextDisplayMode = (strText.Text.Mode & TextModes.Character) != 0 ? Core.SMTextDisplayMode.Default : Core.SMTextDisplayMode.Password;
                    // Constants cannot show password or hex-dump display, so either bit produces a
                    // log message.
                    if ((strText.Text.Mode & TextModes.Password) != 0 || (strText.Text.Mode & TextModes.HexDump) != 0)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ConstantPropertyNotSupported(name, ClassicNodeResources.DisplayMode));
                    }

                    // Limit to Single Line
                    if ((strText.Flags & BasicObjectFlag.ClusterAutoSizeHorizontalMask) != 0)
                    {
                        // The ClusterAutoSizeHorizontalMask flag stands for the
                        // limit-to-single-line setting here, and it is only logged.
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ConstantPropertyNotSupported(name, ClassicNodeResources.LimitToSingleLine));
                    }
                    // Only the vertical scroll bar is logged; the horizontal scroll bar bit is not
                    // checked for constants.
                    if ((strText.Text.Mode & TextModes.VerticalScrollBar) != 0)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ConstantPropertyNotSupported(name, ClassicNodeResources.ShowVerticalScrollBar));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the minimum size of a string control.
        /// </summary>
        protected override Core.SMRect CoerceBoundsToControlSizeLimits(Core.SMRect currentGenBounds, VisualModel nextGenNode)
        {
            // The width keeps the classic width but never goes below the new control's minimum.
            // The height keeps the classic height but never goes below 24.
            var width = System.Math.Max(currentGenBounds.Width, nextGenNode.MinWidth);
            float height = System.Math.Max(currentGenBounds.Height, 24);
            // The position is kept unchanged; only width and height are raised to their minimums.
            return new Core.SMRect(currentGenBounds.X, currentGenBounds.Y, width, height);
        }
    }
}
