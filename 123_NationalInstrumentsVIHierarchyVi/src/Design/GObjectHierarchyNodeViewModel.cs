/*
 * View model for the GObject node in a class hierarchy diagram. It always shows a fixed 40 by 40
 * GObject resource image instead of using the base class icon logic. It shows a localized GObject
 * name as its tooltip and ignores double clicks.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.HierarchyViewer.SourceModel;
using System.Windows.Input;
using VILocalization = NationalInstruments.VI.HierarchyViewer.Resources.LocalizedStrings;

namespace NationalInstruments.VI.HierarchyViewer.Design
{
    /// <summary>
    /// The viewmodel for the GObjectHierarchyNode
    /// </summary>
    public class GObjectHierarchyNodeViewModel : ClassHierarchyNodeViewModel
    {
        internal const string ResourcePath = "Resources/GObject";

        /// <summary>
        /// Initializes a new instance of the <see cref="GObjectHierarchyNodeViewModel"/> class.
        /// </summary>
        /// <param name="node">The ClassHierarchyNodeModel associated with this view model.</param>
        public GObjectHierarchyNodeViewModel(GObjectHierarchyNode node) : base(node)
        {
        }

        /// <inheritDoc />
        public override string ToolTipText => VILocalization.ClassHierarchyDocument_GObject_UserVisibleName;

        /// <inheritDoc />
        public override IEnumerable<NineGridData> IconData
        {
            // The base IconData is never consulted here, so the default-icon decision made by the
            // base constructor has no effect for this node.
            get
            {
                var image = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(this, ResourcePath),
                    Height = 40,
                    Width = 40
                };
                yield return image;
            }
        }

        /// <inheritDoc />
        protected override void HandleDoubleClick(object sender, ExecutedRoutedEventArgs eventArguments)
        {
        }
    }
}
