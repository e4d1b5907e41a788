/*
 * Records a usage-data event for a panel's layout system change. It gathers the owning document's
 * name hash, the base name of the nearest layout-owning visual model, the current and new layout
 * systems, and a count of the controls under the layout root. These values go to the core event
 * source as a dictionary keyed by PanelLayoutChangedLogInfo. The count comes from a recursive walk
 * that descends into nested layout models instead of counting them, and keeps only elements that
 * pass IsActualControl.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public static class LayoutSystemChangedCeipLogger
    {
        /// <summary>
        /// Event key passed as the first argument to LogUsage.
        /// </summary>
        public const string PanelLayoutChangedLogInfoKey = "NG_LAYOUT_SYSTEM_CHANGED";
        private const string _panelLayoutChangedLogInfoUid = "]NVP`Yd[]hZ^TTMWHXVLN";

        /// <summary>
        /// Log whenever a panel layout system changes.
        /// </summary>
        public static void Log(ILayoutSystemOwner layoutOwner, LayoutSystem newLayoutSystem)
        {
            //Log the user project with usage information
            var fileInfo = UsageDataLoggingUtilities.GetDocumentUsageLogInfo(
                ((Element)layoutOwner.LayoutSystemRoot).ElementServices.ReferencingEnvoy);

            // Get panel type and use count.
            string rootName = ((VisualModel)((Element)layoutOwner.LayoutSystemRoot).GetFirstSelfAndAncestorOfType<ILayoutSystemOwner>(
                StopAtAncestor.IsElementContainerModel)).ControlBaseName();

            // The enumeration is lazy, and Count() walks the whole tree once. Example: a root
            // holding two counted controls and one nested layout model, which in turn holds one
            // counted control and one label, yields 3.
            var actualControls = GetLayoutRootActualControls(layoutOwner.LayoutSystemRoot);
            int actualControlCount = actualControls.Count();

            //Log the layout system changed information
            var layoutInfo = new System.Collections.Generic.Dictionary<PanelLayoutChangedLogInfo, object>()
            {
                {PanelLayoutChangedLogInfo.Root, rootName},
                {PanelLayoutChangedLogInfo.Layout, $"{layoutOwner.LayoutSystem} -> {newLayoutSystem}"},
                {PanelLayoutChangedLogInfo.ControlCount, actualControlCount},
                {PanelLayoutChangedLogInfo.Id, fileInfo.NameHash},
            };
            Core.CoreEventSource.Log.LogUsage(PanelLayoutChangedLogInfoKey, layoutInfo, _panelLayoutChangedLogInfoUid);
        }

        private static IEnumerable<Element> GetLayoutRootActualControls(IViewElement layoutModel)
        {
            // Layout models are never yielded themselves; their components are visited at any
            // depth. A component that is neither a layout model nor an actual control is skipped.
            // The cast assumes each ILayoutModel component is also an IViewElement, or it throws
            // InvalidCastException.
            foreach (var c in layoutModel.LogicalModel.Components)
            {
                if (!(c is ILayoutModel) && IsActualControl(c))
                {
                    yield return c;
                }
                else if (c is ILayoutModel)
                {
                    foreach (var nc in GetLayoutRootActualControls((IViewElement)c))
                    {
                        yield return nc;
                    }
                }
            }
        }

        private static bool IsActualControl(Element element)
        {
            return element is VisualModel &&
                !(element is IFollowerModel) &&
                !(element is UIComponentModel) &&
                !(element is LabelModel);
        }

        /// <summary>
        /// Keys of the dictionary handed to LogUsage, one per logged value.
        /// </summary>
        internal enum PanelLayoutChangedLogInfo
        {
            Root,
            Layout,
            ControlCount,
            Id,
        }
    }
}
