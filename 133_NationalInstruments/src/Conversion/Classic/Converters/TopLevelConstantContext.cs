/*
 * Configures a constant that stands alone on the block diagram. It fills the literal's data from
 * the classic constant converted to ConstantDataType, then adds the literal to the VI at the
 * display's bounds with its label. It also maps the classic terminal that owns the constant to the
 * literal's output terminal.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    public class TopLevelConstantContext : IConstantContext
    {
        public ValriTor ConstantDataType { get; set; }

        public TopLevelConstantContext(TypeConversionResult result)
        {
            ConstantDataType = result.ConvertedType;
        }

        public virtual async Task ConfigureConstantAsync(BasicObjectConversionContext context,
                                                          Literal literal, DataDisplay dataDisplay)
        {
            // The cast throws unless the display's owner is a BlockDiagramConstant, which is the
            // case ConstantContainerContext picks this class for.
            var blockDiagramConstant = (BlockDiagramConstant)(dataDisplay.Owner);

            literal.Data = await ClassicConversionHelpers.GetConstantDataAsync(blockDiagramConstant, dataDisplay.Type, ConstantDataType, context);

            context.VirtualInstrument.AddNode(literal, dataDisplay.Bounds, dataDisplay.Label);
            context.TerminalMapping.CreateTerminalMapping(dataDisplay.Owner.Owner as Terminal, literal.OutputTerminal);
        }
    }
}
