using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Comparer for sorting nodes for the stacked tree layout algorithm.
    /// <para/>
    /// Nodes will be sorted system controller first, then all valid hardware, then invalid hardware.
    /// </summary>
    public class StackedTreeLayoutComparer : IComparer<ISystemDocumentContent>, IComparer<ISystemModelContent>
    {
        /// <summary>
        /// Gets the instance of the comparer. The stacked tree comparer is a singleton.
        /// </summary>
        public static StackedTreeLayoutComparer Instance { get; } = new StackedTreeLayoutComparer();

        /// <summary>
        /// Constructor is protected because the comparer is a singleton.
        /// </summary>
        protected StackedTreeLayoutComparer()
        {
        }

        /// <inheritdoc/>
        public int Compare(ISystemDocumentContent x, ISystemDocumentContent y)
        {
            return Compare(x?.SystemModelContent, y?.SystemModelContent);
        }

        /// <inheritdoc/>
        public int Compare(ISystemModelContent x, ISystemModelContent y)
        {
            // With a null on either side, falls back to the default comparer instead of inspecting
            // content.
            if (x is null || y is null)
                return Comparer<ISystemModelContent>.Default.Compare(x, y);

            // System controllers first
            var xIsController = DiscoveryUtilities.IsSystemController(x);
            var yIsController = DiscoveryUtilities.IsSystemController(y);
            if (xIsController != yIsController)
                return xIsController ? -1 : 1;
            
            // Then all other valid hardware next
            var xHasAlias = HasHardwareAlias(x);
            var yHasAlias = HasHardwareAlias(y);
            // The alias rule applies only when both are hardware; otherwise items of differing
            // alias fall through to the sort string.
            if (xHasAlias != yHasAlias && x.IsKind<HardwareKind>() && y.IsKind<HardwareKind>())
                return xHasAlias ? -1 : 1;
            
            // Otherwise just base off of the sort string
            var xSortString = GetSortString(x);
            var ySortString = GetSortString(y);
            return NaturalSort.Compare(xSortString, ySortString, StringComparison.CurrentCulture);
        }

        private bool HasHardwareAlias(ISystemModelContent content)
        {
            return content.CheckValue<string>(DiscoverySymbols.HardwareAlias, a => !string.IsNullOrWhiteSpace(a));
        }

        private static string GetSortString(ISystemModelContent content)
        {
            var hardwareAlias = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(content);
            var modelName = SystemDocumentContentUtilities.GetModelName(content);
            var serialNumber = SystemDocumentContentUtilities.GetSerialNumberIfValid(content);
            // Tab-joined so alias decides first, then model name, then serial number.
            return string.Join("\t", hardwareAlias, modelName, serialNumber);
        }
    }
}
