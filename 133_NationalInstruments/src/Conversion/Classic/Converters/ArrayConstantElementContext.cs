/*
 * Handles a constant that sits inside an array constant. Its data type is the parent context's
 * type with one array level removed. Configuring it attaches the converted literal to the parent
 * ArrayLiteral. Both members read the parent ConstantContainerContext, so its
 * ContainerConstantElement and ConstantContext must be set before either is used.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using AsyncHelpers = NationalInstruments.Core.AsyncHelpers;

namespace NationalInstruments.Conversion.Classic.Converters
{
    public class ArrayConstantElementContext : ConstantElementContext
    {
        public ArrayConstantElementContext(ConstantContainerContext context)
        {
            ParentConstantContainerContext = context;
        }

        public override Task ConfigureConstantAsync(BasicObjectConversionContext context,
            Literal literal, DataDisplay dataDisplay)
        {
            // When the parent element is not an ArrayLiteral, nothing is added and the task still
            // completes.
            if (ParentConstantContainerContext.ContainerConstantElement is ArrayLiteral parentArray)
            {
                // The width is snapped to the diagram grid before the literal joins the parent.
                literal.Width = StockDiagramGeometries.CoerceToGrid(dataDisplay.Bounds.Width);
                if (literal is ArrayLiteral childArrayLiteral)
                {
                    // A nested array literal is not added itself; its ArrayElement, cast to
                    // Literal, is added to the parent in its place.
                    var elementLiteral = childArrayLiteral.ArrayElement as Literal;
                    parentArray.AddChild(elementLiteral);
                }
                else
                {
                    parentArray.AddChild(literal);
                }
            }
            return AsyncHelpers.CompletedTask;
        }

        public override ValriTor ConstantDataType
        {
            get
            {
                return ParentConstantContainerContext.ConstantContext.ConstantDataType.GetElementTypeIfArray();
            }
        }
    }
}
