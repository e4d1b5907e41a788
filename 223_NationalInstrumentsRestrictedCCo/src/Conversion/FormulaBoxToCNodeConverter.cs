/*
 * Specialises the base C node conversion for formula boxes. The script is the box's formula text,
 * and each terminal's variable name comes from its formula box controller.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Restricted.CCode.Modeling;

namespace NationalInstruments.Restricted.CCode.Conversion
{
    internal class FormulaBoxToCNodeConverter : ToCNodeConverter
    {
        public FormulaBoxToCNodeConverter(BasicObjectConversionContext context, Node source, CCodeNode destination, int errorReferenceNumber)
            : base(context, source, destination, errorReferenceNumber)
        {
            SourceNodeTypeName = ClassicNodeResources.FormulaNode;
        }

        #region Overrides of ToCNodeConverter

        /// <inheritdoc />
        protected override string GetVariableName(Terminal terminal)
        {
            // Terminals whose controller is not a FormulaBoxController, or whose variable name is
            // null, produce an empty name instead of failing.
            return !(terminal.Controller is FormulaBoxController controller)
                ? string.Empty
                : controller.VariableName.Value ?? string.Empty;
        }

        /// <inheritdoc />
        protected override string GetCgNodeScript(Node node)
        {
            // Any node that is not a formula box yields an empty script, which the base formatting
            // then passes along.
            return (node is FormulaBox formulaNode) ? formulaNode.Formula.Value : string.Empty;
        }

        #endregion
    }
}
