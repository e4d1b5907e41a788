/*
 * Registers two popup configurations for TerminalNumericArray under one "NumericArray" identifier,
 * told apart by the "Special" filter, each with its own offsets and anchor.
 */
using NationalInstruments.X3.Base.View.Popup;
using NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay;

namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls
{
    [ExportConfiguration(Identifier = "NumericArray", CustomLeftOffset = 15, CustomTopOffset = -3, PopupPositionAroundOrigin = PopupPositionAroundOrigin.TopCenter)]
    public class TerminalNumericArrayType : ConfigurationType<TerminalNumericArray>
    {
        public TerminalNumericArrayType()
        {
            // Apart from its attribute, leaving IntializerObject off is the only setting that
            // separates this configuration from the Special variant.
            IntializerObject = false;
        }
    }

    [ExportConfiguration(Identifier = "NumericArray", Filter = "Special", CustomLeftOffset = 0, CustomTopOffset = -1, PopupPositionAroundOrigin = PopupPositionAroundOrigin.TopLeft)]
    public class TerminalSpecialNumericArrayType : ConfigurationType<TerminalNumericArray>
    {
        public TerminalSpecialNumericArrayType()
        {
            // The Special-filtered variant turns IntializerObject on.
            IntializerObject = true;
        }
    }
}
