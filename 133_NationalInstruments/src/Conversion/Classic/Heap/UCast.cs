/*
 * Converts a classic UCast text node during post-traversal into a float or complex
 * precision-conversion node. The target is picked from the converted type of the node's first
 * output terminal. Any case it cannot map is reported as not implemented.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// UCast node
    /// </summary>
    [ClassID(ClassID.UCast)]
    public class UCast :
        TextNode
    {
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // First() throws if the node has no output terminals.
            var type = this.OutputTerminals.First().Controller.Type;
            // Only a label of exactly "$1" is mapped. Any other label text falls through to the
            // NotImplemented call below.
            if (this.TextLabel.Text.Value == "$1")
            {
                TypeConversionResult result;
                // If the type conversion fails, control also falls through to the NotImplemented
                // call below.
                if ((result = context.TryConvertType(type)).Success)
                {
                    switch (result.ConvertedType.GetKind())
                    {
                        case ValriTorKind.Single:
                            context.AddNode(this, ToSinglePrecisionFloat.Create(ElementCreateInfo.ForNew));
                            break;
                        // Extended gets no target of its own and shares the double-precision node,
                        // as ComplexExtended does below.
                        case ValriTorKind.Double:
                        case ValriTorKind.Extended:
                            context.AddNode(this, ToDoublePrecisionFloat.Create(ElementCreateInfo.ForNew));
                            break;
                        case ValriTorKind.ComplexSingle:
                            context.AddNode(this, ToSinglePrecisionComplex.Create(ElementCreateInfo.ForNew));
                            break;
                        case ValriTorKind.ComplexDouble:
                        case ValriTorKind.ComplexExtended:
                            context.AddNode(this, ToDoublePrecisionComplex.Create(ElementCreateInfo.ForNew));
                            break;
                        // Any kind not listed above is reported instead of converted.
                        default:
                            NotImplemented(context);
                            break;
                    }
                    // Returning here keeps the outer NotImplemented call for failed conversions
                    // and other labels only.
                    return AsyncHelpers.CompletedTask;
                }
            }

            NotImplemented(context);
            return AsyncHelpers.CompletedTask;
        }
    }
}
