/*
 * Converts four deprecated classic primitives into equivalent code on the new diagram. For the
 * boolean-string append and string-array index primitives, when binary-string conversion is
 * enabled, TransformOfTAsync builds native Select or ArrayIndex nodes, optionally followed by a
 * ConcatenateStrings prefix. In every other case it places a call to a replacement VI.
 * GetVIDependency supplies that VI's qualified name, which also feeds ObjectDependencies.
 * GetNextGenTerminalName supplies the ordered terminal names that map the primitive's terminals
 * onto the VI's terminals.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.VI;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Runner;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;
using Select = NationalInstruments.VI.SourceModel.Select;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.BasicObjectConversionTransformations
{
    /// <summary>
    /// Transforms specific Primitive objects that have a deprecated node replacement into call of that node. This is to avoid
    /// babydiagram situation and possibility of future bugs of heavy inlining.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class PrimitiveToVICallTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Names of the replacement VI's terminals for Get Type And Creator. GetNextGenTerminalName
        /// trims this list to the primitive's terminal count before it is used.
        /// </summary>
        private static readonly List<string> _getTypeAndCreatorTerminals = new List<string>
                                                                               {
                                                                                   "R3",
                                                                                   "R2",
                                                                                   "R1",
                                                                                   "R0",
                                                                                   "L3",
                                                                                   "L0"
                                                                               };

        private static readonly List<string> _appendTrueOrFalseStringTerminals = new List<string> {"R0", "L3", "L2", "L1", "L0"};

        private static readonly List<string> _matchTrueOrFalseStringTerminals = new List<string> { "R2", "R0", "L2", "L1", "L0" };

        /// <summary>
        /// There are four names here, so an Index String Array primitive with three terminals maps
        /// to R1, L2 and L1 only.
        /// </summary>
        private static readonly List<string> _indexStringArrayTerminals = new List<string> { "R1", "L2", "L1", "L0" };

        /// <summary>
        /// Accepts a primitive only when its id is one of the four that have a replacement; every
        /// other primitive is not transformed here.
        /// </summary>
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return SupportsPrimitiveId(obj.PrimitiveId);
        }

        private bool SupportsPrimitiveId(PrimitiveId id)
        {
            switch (id)
            {
                case PrimitiveId.AppendBooleanString:
                case PrimitiveId.IndexStringArray:
                case PrimitiveId.MatchBooleanString:
                case PrimitiveId.GetTypeAndCreator:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Either rewires the primitive into native nodes and returns early, or falls through to
        /// the shared tail. The tail places the VI call, logs a deprecation message if one was
        /// chosen, and for Index String Array adds a constant to an unwired unnamed string input.
        /// </summary>
        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            var vi = context.VirtualInstrument;
            var conversionBehavior = context.ClassicConverter.ConversionEntry.ConversionBehavior;

            // These stay empty or null for any id not handled by the switch. The Append Boolean
            // String VI path never sets message, so no deprecation message is logged for it.
            var nameResource = string.Empty;
            var qualifiedName = QualifiedName.Empty;
            ConversionMessage message = null;
            
            switch (obj.PrimitiveId)
            {
                case PrimitiveId.AppendBooleanString:
                {
                    // With binary-string conversion on, the primitive becomes a Select node: input
                    // 0 chooses, input 2 is the true value and input 1 the false value.
                    if (context.Settings.ConvertBinaryStringsToByteData)
                    {
                        // Case when user wants to replace primitive with a logic based on an extended boolean string.
                        var selectNode = context.VirtualInstrument.CreateNode<Select>();
                        context.VirtualInstrument.AddNode(selectNode, obj.Bounds, obj.Label);
                        context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.ElementAt(2),
                            selectNode.TrueValueTerminal);
                        context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.ElementAt(1),
                            selectNode.FalseValueTerminal);
                        context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.ElementAt(0),
                            selectNode.SelectTerminal);
                        // Input 3 is an optional prefix. Only when it is wired is a
                        // ConcatenateStrings node added, with the prefix first and the Select
                        // result second, and the primitive's output taken from the concatenation.
                        // When input 3 is unwired, the output comes straight from Select.
                        if (obj.InputTerminals.ElementAt(3).OwnerSignal != null)
                        {
                            var concatenateNode = context.VirtualInstrument.CreateNode<ConcatenateStrings>();
                            context.VirtualInstrument.AddNode(concatenateNode, obj.Bounds);
                            context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.ElementAt(3),
                                concatenateNode.InputTerminals.ElementAt(0));
                            vi.CurrentDiagram.WireWithin(selectNode.OutputTerminal,
                                concatenateNode.InputTerminals.ElementAt(1));
                            context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.ElementAt(0),
                                concatenateNode.StringOutTerminal);
                        }
                        else
                        {
                            context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.ElementAt(0),
                                selectNode.OutputTerminal);
                        }
                        // Returning here skips the VI call, the message logging and the
                        // empty-string constant handling below.
                        return;
                    }
                    else
                    {
                        // Default case when an extended boolean string is not one of the primitive's arguments.
                        nameResource = ClassicNodeResources.AppendTrueOrFalseStringPrimitive;
                        qualifiedName = GetVIName(obj);
                    }
                    break;
                }
                case PrimitiveId.IndexStringArray:
                {
                    // Same shape as the append case: input 1 feeds the array, input 0 the index,
                    // and input 2 is an optional prefix concatenated before the indexed string.
                    if (context.Settings.ConvertBinaryStringsToByteData)
                    {
                        // Case when user wants to replace primitive with a logic based on an extended boolean string.
                        var index = context.VirtualInstrument.CreateNode<ArrayIndex>();
                        context.VirtualInstrument.AddNode(index, obj.Bounds, obj.Label);
                        context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.ElementAt(1),
                            index.ArrayInTerminal);
                        context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.ElementAt(0),
                            index.InputTerminals.ElementAt(1));
                        if (obj.InputTerminals.ElementAt(2).OwnerSignal != null)
                        {
                            var concatenateNode = context.VirtualInstrument.CreateNode<ConcatenateStrings>();
                            context.VirtualInstrument.AddNode(concatenateNode, obj.Bounds);
                            context.TerminalMapping.CreateTerminalMapping(obj.InputTerminals.ElementAt(2),
                                concatenateNode.InputTerminals.ElementAt(0));
                            vi.CurrentDiagram.WireWithin(index.OutputTerminals.ElementAt(0),
                                concatenateNode.InputTerminals.ElementAt(1));
                            context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.ElementAt(0),
                                concatenateNode.StringOutTerminal);
                        }
                        else
                        {
                            context.TerminalMapping.CreateTerminalMapping(obj.OutputTerminals.ElementAt(0),
                                index.OutputTerminals.ElementAt(0));
                        }
                        return;
                    }
                    else
                    {
                        // Default case when an extended boolean string is not one of the primitive's arguments.
                        nameResource = ClassicNodeResources.IndexStringArrayPrimitive;
                        qualifiedName = GetVIName(obj);
                        message = ConversionMessageFactory.DeprecatedNode(nameResource);
                    }
                    break;
                }
                case PrimitiveId.GetTypeAndCreator:
                {
                    nameResource = ClassicNodeResources.GetTypeAndCreatorPrimitive;
                    qualifiedName = GetVIName(obj);
                    message = ConversionMessageFactory.DeprecatedNode(nameResource);
                    break;
                }
                case PrimitiveId.MatchBooleanString:
                {
                    nameResource = ClassicNodeResources.MatchTrueOrFalseStringPrimitive;
                    qualifiedName = GetVIName(obj);
                    message = ConversionMessageFactory.DeprecatedNode(nameResource);
                    break;
                }
            }

            NationalInstruments.SourceModel.MethodCall result = null;
            // Without a VI conversion behavior no call is placed. The primitive is reported as not
            // implemented under its resource name and result stays null, which also skips the
            // constant handling below.
            if (!(conversionBehavior is VIConversionBehavior))
            {
                obj.NotImplemented(context, nameResource);
            }
            else
            {
#pragma warning disable 618
                // A mapper is built only when the name list is non-empty. A primitive with zero
                // terminals yields an empty list, so null is passed as the mapper.
                List<string> mappingNames = GetNextGenTerminalName(obj);
                INodeTerminalMapper mapper = (mappingNames != null && mappingNames.Any()) ?
                    new PersistedNameTerminalMapper(mappingNames) : null;
                result = await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, obj, qualifiedName,
                    mapper, "NI.LabVIEW.VI");
#pragma warning restore 618

                // The deprecation message is logged only in this branch, after the call has been
                // placed.
                if (message != null)
                {
                    context.ErrorLog.LogMessage(message);
                }
            }
            //We need to handle empty strings in string terminals
            if (obj.PrimitiveId == PrimitiveId.IndexStringArray && result != null)
            {
                // Picks the first input that is unwired, has no terminal name and has a string
                // type; only that single terminal gets a constant.
                var indexPathTerminal = obj.InputTerminals.FirstOrDefault(t => t.TerminalName.IsEmpty() &&
                                                                               t.Controller.Type is StringType &&
                                                                               t.OwnerSignal == null &&
                                                                               t.Direction == NationalInstruments.SourceModel.Direction.Input);
                if (indexPathTerminal != null)
                {
                    // The terminal mapping created while placing the call yields the matching
                    // terminal on the VI call. The constant takes that terminal's data type and
                    // default value and sits at the primitive's top-left corner with zero size.
                    var terminal = (NationalInstruments.SourceModel.WireableTerminal)context.TerminalMapping.GetTerminal(indexPathTerminal);
                    await ClassicConversionHelpers.CreateAndWireOrDockConstantToTerminalAsync(context, terminal.DataType,
                        new System.Drawing.Rectangle(obj.Bounds.X, obj.Bounds.Y, 0, 0), terminal, true,
                        terminal.DefaultValue);
                }
            }
        }

        /// <summary>
        /// Reports the replacement VI, wrapped as a one-element sequence, as the object's
        /// dependency.
        /// </summary>
        public override IEnumerable<FileDependency> ObjectDependencies(BasicObject obj)
        {
            return GetVIDependency(obj as Primitive).MakeEnumerable();
        }

        private static QualifiedName GetVIName(Primitive primitive)
        {
            return GetVIDependency(primitive).NextGenQualifiedName;
        }

        /// <summary>
        /// Maps each supported id to the replacement VI's qualified name, and an unsupported id
        /// yields QualifiedName.Empty. The path stays null, so the dependency is identified by the
        /// qualified name alone.
        /// </summary>
        private static NextGenFileDependency GetVIDependency(Primitive primitive)
        {
            var qualifiedName = QualifiedName.Empty;
            string path = null;
            switch (primitive.PrimitiveId)
            {
                case PrimitiveId.AppendBooleanString:
                    qualifiedName = new QualifiedName(new[] { "NI", "G Core", "Strings", "Append True Or False String.gvi" });
                    break;
                case PrimitiveId.IndexStringArray:
                    qualifiedName = new QualifiedName(new[] { "NI", "G Core", "Strings", "Legacy", "Index String Array.gvi" });
                    break;
                case PrimitiveId.GetTypeAndCreator:
                    qualifiedName = new QualifiedName(new[] { "NI", "G Core", "File IO (General)", "Legacy", "Get Type And Creator.gvi" });
                    break;
                case PrimitiveId.MatchBooleanString:
                    qualifiedName = new QualifiedName(new[] { "NI", "G Core", "Strings", "Legacy", "Match TF String.gvi" });
                    break;
                default:
                    // We don't have a dependency for other primitives handled in this class.
                    break;
            }
            return new NextGenFileDependency(path, qualifiedName);
        }

        /// <summary>
        /// Take caps each list at the primitive's terminal count. For example, a Match Boolean
        /// String primitive with five or more terminals gets all five names, while one with three
        /// gets R2, R0 and L2.
        /// </summary>
        private static List<string> GetNextGenTerminalName(Primitive primitive)
        {
            // These are the names of the replcement NXG subVI's terminals. These need to be ordered according 
            // to the ordering of the LV terminals.
            switch (primitive.PrimitiveId)
            {
                case PrimitiveId.GetTypeAndCreator:
                    return _getTypeAndCreatorTerminals.Take(primitive.Terminals.Count).ToList();

                case PrimitiveId.AppendBooleanString:
                    return _appendTrueOrFalseStringTerminals.Take(primitive.Terminals.Count).ToList();

                case PrimitiveId.MatchBooleanString:
                    return _matchTrueOrFalseStringTerminals.Take(primitive.Terminals.Count).ToList();

                case PrimitiveId.IndexStringArray:
                    return _indexStringArrayTerminals.Take(primitive.Terminals.Count).ToList();

                default:
                    // We don't have mapping for other primitives handled in this class
                    return null;
            }
        }
    }
}
