/*
 * Supplies the stacked tree algorithm with its options and with the maps that describe rows, ports
 * and their hardware, and it precomputes one sort string per row. SetNodeMaps must be called
 * before layout, because GetRowSortString only reads the dictionary that SetNodeMaps builds. Each
 * row's string starts with its ancestors' strings, so rows under the same ancestors share a common
 * prefix.
 */
using System.Collections.Generic;
using System.Text;
using NationalInstruments.AutoLayout;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class StackedTreeLayouter : AutoLayouterBase
    {
        private IDictionary<TerminalNode, string> _rowContentSortStringMap;
        private IDictionary<TerminalNode, string> _rowSortStringMap;

        public StackedTreeLayouter(StackedTreeLayouterOptions options = null)
        {
            Options = options;
        }

        public StackedTreeLayouterOptions AlgorithmOptions => (StackedTreeLayouterOptions)Options;
        public override IAutoLayouterOptions DefaultOptions => new StackedTreeLayouterOptions();
        
        protected override IAutoLayouterOptions InitializeLayouter()
        {
            // Falls back to a new default options object when the constructor received null or an
            // options object of another type.
            return (Options as StackedTreeLayouterOptions) ?? DefaultOptions;
        }

        protected override IAutoLayoutAlgorithm CreateAlgorithm()
        {
            return new StackedTreeLayoutAlgorithm();
        }

        public IReadOnlyDictionary<TerminalNode, SystemHardware> RowHardwareMap { get; private set; }
        public IReadOnlyDictionary<TerminalNode, TerminalNode> RowParentMap { get; private set; }
        public IReadOnlyDictionary<TerminalNode, TerminalNode> PortParentMap { get; private set; }
        
        public string GetRowSortString(TerminalNode row)
        {
            return _rowSortStringMap[row];
        }

        public void SetNodeMaps(IReadOnlyDictionary<TerminalNode, SystemHardware> rowHardwareMap, IReadOnlyDictionary<TerminalNode, TerminalNode> rowParentMap, IReadOnlyDictionary<TerminalNode, TerminalNode> portParentMap)
        {
            RowHardwareMap = rowHardwareMap;
            RowParentMap = rowParentMap;
            PortParentMap = portParentMap;
            
            var allRows = rowHardwareMap.Keys;
            
            // All content strings are built in a first pass because BuildRowSortString looks up
            // every ancestor's string. A row whose parent is missing from rowHardwareMap throws in
            // the second pass.
            _rowContentSortStringMap = new Dictionary<TerminalNode, string>();
            foreach (var node in allRows)
                _rowContentSortStringMap[node] = BuildRowContentSortString(rowHardwareMap[node].SystemModelContent);
            
            _rowSortStringMap = new Dictionary<TerminalNode, string>();
            foreach (var node in allRows)
                _rowSortStringMap[node] = BuildRowSortString(node);
        }

        private static string BuildRowContentSortString(ISystemModelContent content)
        {
            // A row whose hardware has no model content gets an empty content string.
            if (content is null)
                return string.Empty;
            
            var alias = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(content);
            var slotNumber = SystemDocumentContentUtilities.GetSlotNumberText(content);
            var hasSlotNumber = string.IsNullOrEmpty(slotNumber) ? "[No Slot 0]" : "[Slot:" + slotNumber + "]";
            var isController = DiscoveryUtilities.IsSystemController(content) ? "[0 Controller]" : "[1]";
            var hasAlias = string.IsNullOrEmpty(alias) ? "[1 No Hardware Alias]" : "[0]";
            
            // The bracketed tags come first, for example [Slot:3][0 Controller][0] for a slotted
            // controller with an alias. The alias, model name and serial number follow, separated
            // by tabs.
            var sortValue = string.Join(string.Empty, hasSlotNumber, isController, hasAlias);
            
            return string.Join("\t", sortValue, alias, SystemDocumentContentUtilities.GetModelName(content), SystemDocumentContentUtilities.GetSerialNumberIfValid(content));
        }

        private string BuildRowSortString(TerminalNode row)
        {
            var sortStringBuilder = new StringBuilder(_rowContentSortStringMap[row]);
            
            // Prepends each ancestor's content string followed by a tab, bar and tab separator, so
            // row C under B under A yields A\t|\tB\t|\tC. It stops at the first row with no entry
            // in RowParentMap.
            while (RowParentMap.TryGetValue(row, out var parent))
            {
                row = parent;
                sortStringBuilder.Insert(0, "\t|\t");
                sortStringBuilder.Insert(0, _rowContentSortStringMap[row]);
            }
            
            return sortStringBuilder.ToString();
        }
    }
}
