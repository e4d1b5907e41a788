using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Represents configure ribbon content for Configure Ribbon Group.
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(LVMediaViewer))]
    public class LVMediaViewerConfigureRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// The group is cached and reused across selections, and is rebuilt only the first time.
        /// </summary>
        private LVMediaViewerConfigureRibbonGroup _group;

        /// <summary>
        /// Creates the ribbon content for the selected media viewers.
        /// </summary>
        /// <param name="elements">The selected designer items.</param>
        /// <returns>The ribbon controls, or null when no media viewer is selected.</returns>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            // Non-media items in a mixed selection are filtered out here, so the group only ever
            // sees media viewers.
            var mediaViewers = elements.Select(item => item.View).OfType<LVMediaViewer>();

            // With no media viewer selected this returns null rather than an empty list, so
            // callers must handle null.
            if (mediaViewers.Count() > 0)
            {
                if (_group == null)
                {
                    _group = new LVMediaViewerConfigureRibbonGroup(mediaViewers);
                }
                else
                {
                    // The existing group is rebound to the new selection instead of being created
                    // again.
                    _group.InitializeFromElements(mediaViewers);
                }

                return new Control[] { _group };
            }

            return null;
        }

        /// <summary>
        /// Gets the editing contexts for the selected elements.
        /// </summary>
        /// <param name="elements">The selected designer items.</param>
        /// <returns>The editing context identifiers.</returns>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // This always returns the same context, whatever the selection.
            return new string[] { "ControlSelectionContext" };
        }
    }
}
