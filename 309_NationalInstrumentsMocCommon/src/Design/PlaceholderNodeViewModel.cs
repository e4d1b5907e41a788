/*
 * Renders a placeholder node and supplies its context help and replacement palette. The foreground
 * glyph is fixed at 40 by 40 and centered, the background is a sliced image stretched over the
 * node bounds, and the model's OriginalNodeName is surfaced for display. Context help comes from a
 * nested service that reads user-created documentation from the placeholder model. The context
 * palette narrows the root replacement palettes to the project items category when that category
 * is present.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The viewmodel for placeholder nodes. Provides rendering information.
    /// </summary>
    public class PlaceholderNodeViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node">The placeholder node model</param>
        public PlaceholderNodeViewModel(PlaceholderNode node) : base(node)
        {
            // Nothing because we don't support placing this node from the palette
        }

        /// <summary>
        /// Model element
        /// </summary>
        public new PlaceholderNode Model => (PlaceholderNode)base.Model;

        /// <summary>
        /// Gets the foreground file
        /// </summary>
        protected override ResourceUri ForegroundUri { get; } = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/PlaceholderNode");

        /// <summary>
        /// Gets the foreground data for rendering
        /// </summary>
        public override NineGridData ForegroundImageData
        {
            get
            {
                // Starts from the base image data and overrides its size and alignment; the fixed
                // 40 by 40 size keeps the glyph the same however large the node is.
                var imageData = base.ForegroundImageData;
                imageData.Width = 40;
                imageData.Height = 40;
                imageData.HorizontalAlignment = HorizontalAlignment.Center;
                imageData.VerticalAlignment = VerticalAlignment.Center;

                return imageData;
            }
        }

        /// <summary>
        /// Gets the background files
        /// </summary>
        protected override ResourceUri BackgroundUri { get; } = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/PlaceholderNode_background");

        /// <summary>
        /// The background data for rendering
        /// </summary>
        public override NineGridData BackgroundImageData
        {
            get
            {
                // A new image is built on each get, sized to the current Bounds with Fill stretch;
                // the slicing margins keep the image edges from being stretched.
                var imageData = new ViewModelImageData(this)
                {
                    ImageUri = BackgroundUri,
                    Width = Bounds.Width,
                    Height = Bounds.Height,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Stretch = System.Windows.Media.Stretch.Fill,
                    Slicing = new SMThickness(5, 10, 5, 10)
                };

                return imageData;
            }
        }

        /// <summary>
        /// Returns the BD name of the original node that was refreshed
        /// </summary>
        public string OriginalNodeName
        {
            get
            {
                return Model.OriginalNodeName;
            }
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // Both services get an empty help id; the info service uses the element's
            // documentation instance name as its display name and is told it provides context
            // help.
            SetService<IContextHelpNodeVisualService>(new DefaultContextHelpVisualService(string.Empty, this));
            SetService<IContextHelpInfoService>(new PlaceholderNodeContextHelpInfoService(this, string.Empty, Element.Documentation.InstanceName, true));
        }

        /// <summary>
        /// The context help info service that contains info on the node's documentation.
        /// </summary>
        private sealed class PlaceholderNodeContextHelpInfoService : NodeContextHelpInfoService
        {
            private readonly PlaceholderNodeViewModel _viewModel;

            public PlaceholderNodeContextHelpInfoService(PlaceholderNodeViewModel viewModel, string helpId,
                string displayName, bool providesContextHelp) : base(viewModel, helpId, displayName,
                providesContextHelp)
            {
                _viewModel = viewModel;
            }

            /// <summary>
            /// The documentation lookup is synchronous, so the task is completed before it is
            /// returned; a missing entry becomes an empty string rather than null.
            /// </summary>
            public override Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition)
            {
                var refreshedElement= UserCreatedDocumentation.GetDocumentationForHelpType(_viewModel.Model,  type);
                
                TaskCompletionSource<string> completionSource = new TaskCompletionSource<string>();
                completionSource.SetResult(refreshedElement ?? string.Empty);
                return completionSource.Task;
            }
        }

        /// <inheritdoc />
        public override ContextPaletteType PaletteType => ContextPaletteType.Root;

        /// <inheritdoc />
        public override IEnumerable<IPaletteItemViewModel> ContextPaletteElements
        {
            get
            {
                CustomPaletteItemViewModel projectDefinition = new CustomPaletteItemViewModel()
                {
                    IsBranch = true,
                    IsLeaf = false
                };
                
                // A plain branch item is passed as the project definition and the other options
                // are left null; a null result yields an empty palette.
                var palettes = ContextPaletteHelper.GetReplacementRootPalettes(this, null, null, null, projectDefinition);
                if (palettes is null)
                {
                    return Enumerable.Empty<IPaletteItemViewModel>();
                }

                // ToDictionary throws if two palette entries share an ElementId.
                var children = palettes.ToDictionary(child => child.ElementId);
                IPaletteItemViewModel projectItems = null;
                // When the project items category exists, only its children are shown, one level
                // down; otherwise the full root palette list is returned.
                children.TryGetValue("NI.SystemDiagram:CategoryDefinition.ProjectItems", out projectItems);
                if (projectItems == null)
                {
                    return palettes;
                }

                return projectItems.Children;
            }
        }
    }
}
