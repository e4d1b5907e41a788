/*
 * Code-behind for the hierarchy editor's designer surface. It builds the default tool lazily and
 * exposes the designer. It also sets the root diagram background and, behind a feature toggle,
 * registers the cleanup command as an input binding.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace NationalInstruments.HierarchyViewer.Design
{
	/// <summary>
	/// Interaction logic for HierarchyDocumentEditControl.xaml
	/// </summary>
	public partial class HierarchyDocumentEditControl
	{
        /// <summary>The unique identifier of this edit control.</summary>
		public const string UniqueId = "NI.HierarchyViewer.HierarchyDocumentEditControl";

        /// <summary>
        /// Cached tool, built on first access of DesignTool and returned by every later call.
        /// </summary>
        AutoToolViewModel _designTool;
        IDesignerToolViewModel DesignTool
        {
            get
            {
                if (_designTool == null)
                {
                    Collection<IDesignerToolViewModel> standardTools = new Collection<IDesignerToolViewModel>();
                    // Single-selection tool whose soft selection is hit-test visible.
                    standardTools.Add(new SelectionToolViewModel { HitTestVisibleSoftSelection = true, AllowMultiSelect = false });
                    _designTool = new AutoToolViewModel(standardTools) { UseCustomEventRouting = false };
                }
                return _designTool;
            }
        }

        /// <inheritdoc/>
        protected override void OnReadOnlyChanged()
        {
        }

        /// <inheritdoc/>
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            return DesignTool;
        }

        /// <inheritdoc/>
        public override DesignerEditControl Designer => _designer;

        /// <summary>Initializes a new instance of <see cref="HierarchyDocumentEditControl"/></summary>
		public HierarchyDocumentEditControl()
		{
			InitializeComponent();
            _diagram.Background = StockDiagramUIResources.RootDiagramBackgroundBrush;
            // The toggle is read once per control at construction, so controls created earlier
            // keep their bindings.
            if (HierarchyViewerFeatureToggles.IsShowOrHideDependenciesEnabled)
            {
                InputBindings.Add(HierarchyDocumentCommands.CleanupDiagram);
            }
        }
	}
}
