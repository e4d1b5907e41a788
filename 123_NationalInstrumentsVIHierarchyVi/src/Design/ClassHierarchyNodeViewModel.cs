/*
 * View model for a class node that falls back to a bundled default icon when the class has no
 * drawn icon content. The choice is made once in the constructor from the node's icon model.
 * IconData then yields either one stretched default image or every item from the base icon data.
 * The expand-all-callers context menu command is turned off for these nodes.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HierarchyViewer.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.HierarchyViewer.SourceModel;

namespace NationalInstruments.VI.HierarchyViewer.Design
{
    /// <summary>
    /// The viewmodel for the ClassHierarchyNode
    /// </summary>
    public class ClassHierarchyNodeViewModel : HierarchyNodeViewModel
    {
        internal const string DefaultIconResourcePath = "Resources/DefaultClassIcon";
        private bool _shouldUseDefaultIcon;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassHierarchyNodeViewModel"/> class.
        /// </summary>
        /// <param name="node">The ClassHierarchyNodeModel associated with this view model.</param>
        public ClassHierarchyNodeViewModel(ClassHierarchyNode node) : base(node)
        {
            // This is computed only once, so the icon is not re-checked if the icon model changes
            // after construction.
            _shouldUseDefaultIcon = ShouldUseDefaultIcon(node.IconModel);
        }

        /// <inheritDoc />
        public override bool IsExpandAllCallersContextMenuCommandAvailable => false;

        /// <inheritDoc />
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                if (_shouldUseDefaultIcon)
                {
                    var image = new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(this, DefaultIconResourcePath),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                        VerticalAlignment = System.Windows.VerticalAlignment.Stretch
                    };
                    yield return image;
                }
                else
                {
                    foreach (var data in base.IconData)
                    {
                        yield return data;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false as soon as any IconTemplateModel among the icon model's components has
        /// components of its own. A null icon, a null model or no template at all gives true, which
        /// selects the default icon.
        /// </summary>
        private bool ShouldUseDefaultIcon(Icon iconModel)
        {
            var iconTemplateModels = iconModel?.Model?.Components.OfType<IconTemplateModel>() ?? Enumerable.Empty<IconTemplateModel>();
            foreach(var iconTemplateModel in iconTemplateModels)
            {
                if (iconTemplateModel.Components.Any())
                {
                    return false;
                }
            }
            return true;
        }
    }
}
