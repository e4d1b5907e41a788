/*
 * Converts a classic scan node into the new model's ScanFromFile or ScanFromString node, chosen by
 * the GrpLockedMask flag, then converts its growable terminals and adds it to the diagram. When
 * the format string input is unwired, the default-value terminals on the new node still need
 * types. Each unwired classic default input whose paired output feeds only front panel terminals
 * therefore gets a constant of its converted type, which is wired or docked to the matching new
 * terminal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <include file='../../doc/doc.xml' path='doc/class[@name="ScanfNode"]/*' />
    [ClassID(ClassID.Scanf)]
    public class ScanfNode : StringFormat
    {
        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            VerticalGrowNode fileOrStringNode = null;
            // A set GrpLockedMask bit selects the file variant; a clear bit selects the string
            // variant.
            bool isFileScan = (Flags & BasicObjectFlag.GrpLockedMask) != 0;
            if (isFileScan)
            {
                fileOrStringNode = context.VirtualInstrument.CreateNode<ScanFromFile>();
            }
            else
            {
                fileOrStringNode = context.VirtualInstrument.CreateNode<ScanFromString>();
            }
            // The new node is converted and added first, because the default-value terminals used
            // below are read from it.
            ClassicConversionHelpers.ConvertGrowableNode(context, this, fileOrStringNode);
            ClassicConversionHelpers.AddNode(context, this, fileOrStringNode);

            if (IsFormatStringTerminalUnwired())
            {
                // The file variant has one fixed terminal fewer on each side. Example: a string
                // scan with inputs 0 to 5 and outputs 0 to 4 treats inputs 4 and 5 as default
                // inputs and outputs 3 and 4 as their paired outputs.
                int firstOptionalInputTerminalIndex = isFileScan ? 3 : 4;
                int firstOutputTerminalIndex = isFileScan ? 2 : 3;

                var defaultFormatSpecifierClassicTerminals = InputTerminals.Skip(firstOptionalInputTerminalIndex);
                var classicOutputTerminals = OutputTerminals.Skip(firstOutputTerminalIndex).ToList();
                // DefaultValueTerminals is reached separately on ScanFromFile and ScanFromString,
                // so the node is cast back to its concrete type.
                var defaultValueTerminals = isFileScan
                    ? ((ScanFromFile)fileOrStringNode).DefaultValueTerminals.ToList<SourceModel.NodeTerminal>()
                    : ((ScanFromString)fileOrStringNode).DefaultValueTerminals.ToList<SourceModel.NodeTerminal>();
                await PreserveTypesOnDefaultValueTerminalsAsync(defaultFormatSpecifierClassicTerminals, classicOutputTerminals, defaultValueTerminals, context);
            }
        }

        private bool IsFormatStringTerminalUnwired()
        {
            // The first input is taken as the format string, and having no owner signal means it
            // is unwired.
            return InputTerminals.First().OwnerSignal == null;
        }

        /// <summary>
        /// Gives default terminals types by wiring constants or docking terminals for undocked terminals.
        /// </summary>
        /// <param name="classicDefaultTerminals">Classic default terminals for which it has to provide type.</param>
        /// <param name="classicOutputTerminals">Classic output terminals to which default terminals are connected to get type information.</param>
        /// <param name="nextGenDefaultTerminals">Default terminals created on the next gen nodes.</param>
        /// <param name="context">Conversion context.</param>
        private async Task PreserveTypesOnDefaultValueTerminalsAsync(IEnumerable<Terminal> classicDefaultTerminals, List<Terminal> classicOutputTerminals, List<SourceModel.NodeTerminal> nextGenDefaultTerminals, BasicObjectConversionContext context)
        {
            // Each classic output is paired by position with a new default-value terminal.
            IEnumerable<KeyValuePair<Terminal, SourceModel.NodeTerminal>> classicOutputAndNextGenDefaultTerminalPairs = classicOutputTerminals.Zip(nextGenDefaultTerminals);

            // i counts every default input, wired or not, so the i-th input stays matched with the
            // i-th output pair.
            int i = 0;
            foreach (var classicDefaultTerminal in classicDefaultTerminals)
            {
                if (classicDefaultTerminal.OwnerSignal == null)
                {
                    KeyValuePair<Terminal, SourceModel.NodeTerminal> classicOutputAndNextGenDefaultTerminalPair = classicOutputAndNextGenDefaultTerminalPairs.ElementAt<KeyValuePair<Terminal, SourceModel.NodeTerminal>>(i);
                    // A constant is added only for an unwired default input whose output reaches
                    // nothing but front panel terminals.
                    if (AreAllWiredItemsDataAccessors(classicOutputAndNextGenDefaultTerminalPair.Key))
                    {
                        // The constant's type comes from the default input's controller type,
                        // converted into the new type system, and the constant is placed using
                        // this node's bounds.
                        var defaultValueTerminalResult = await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry, classicDefaultTerminal.Controller.Type);
                        await ClassicConversionHelpers.CreateAndWireOrDockConstantToTerminalAsync(context, defaultValueTerminalResult.ConvertedType, Bounds, classicOutputAndNextGenDefaultTerminalPair.Value);
                    }
                }

                i++;
            }
        }


        private static bool AreAllWiredItemsDataAccessors(Terminal outputTerminal)
        {
            // True only when the output has a signal and every output-direction terminal on that
            // signal is a FrontPanelTerminal. No signal gives false, so an unwired output gets no
            // constant. A signal with no output-direction terminals gives true, since All holds
            // for an empty sequence.
            return
                outputTerminal.OwnerSignal?.Terminals?.Where(t => t.Direction == Direction.Output)
                    .All(t => t is FrontPanelTerminal)
                ?? false;
        }

        /// <include file='../../doc/doc.xml' path='doc/member[@name="ScanfNode-ctor"]/*' />
        public ScanfNode() : base()
        {
        }

        /// <include file='../../doc/doc.xml' path='doc/member[@name="PermDCOList"]/*' />
        [HeapTagName(HeapTagName.PermanentControllers)]
        [TagDataType(TagDataType.List)]
        public List<BlockDiagramController> PermDCOList { get; } = new List<BlockDiagramController>();
    }
}
