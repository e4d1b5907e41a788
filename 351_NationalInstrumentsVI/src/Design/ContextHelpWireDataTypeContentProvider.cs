using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    [Export(typeof(IContextHelpContentProvider))]
    internal class ContextHelpWireDataTypeContentProvider : IContextHelpContentProvider
    {
        /// <summary>
        /// Caps the viewer height so a large composite type cannot take over the help window.
        /// </summary>
        private const int ShellDataTypeViewerMaxHeight = 272;

        /// <summary>
        /// Gets or sets the composition host used to access stock UI resources
        /// </summary>
        [Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the relative weight of the help content provider
        /// </summary>
        public double Weight { get; }

        /// <summary>
        /// Our provider will always be used for this DiagramControl.
        /// </summary>
        public IEnumerable<string> EditorContexts
        {
            get
            {
                yield return "NationalInstruments.VI.Design.VIDiagramControl";
            }
        }

        /// <summary>
        /// Gets the visual containing the the help content
        /// </summary>
        public PlatformVisual ContentVisual { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the content is sized by the container
        /// </summary>
        /// <remarks>If this value is false, the new content will desire the full height and the current content will be given the remainder.</remarks>
        public bool IsContentSizeStatic { get; private set; }

        /// <summary>
        /// Sets the context to initialize a content provider that requires a snapshot of the original view.
        /// </summary>
        /// <remarks>Reserved for future use by framework only.</remarks>
        public void PreviewChangeSourceVisual(object serviceProvider)
        {
        }

        /// <summary>
        /// Determines the content to display for the source visual.
        /// </summary>
        /// <remarks>Called when the content provider is retrieving content.  Returns new content.</remarks>
        public Task ChangeSourceVisualAsync(object serviceProvider, UIPosition mousePosition)
        {
            var visibility = Visibility.Collapsed;
            // This call is made on serviceProvider without a null check; the connector pane
            // provider checks it first.
            var nodeVisual = serviceProvider.QueryService<IContextHelpNodeVisualService>().FirstOrDefault();
            if (nodeVisual != null)
            {
                // A default ValriTor stays in place only when the visual is neither a wire nor a
                // wire segment, and in that case viewModel stays null and nothing is shown.
                ValriTor dataType = new ValriTor();
                IViewModel viewModel = null;

                //Create CommandParameter for display data type on a wire
                var wire = nodeVisual.ViewModelForContextHelpVisual as WireViewModel;
                if (wire != null)
                {
                    dataType = wire.DataType;
                    viewModel = wire;
                }
                else
                {
                    //Create CommandParameter for display data type on a wire segment
                    var wireSegment = nodeVisual.ViewModelForContextHelpVisual as WireSegmentViewModel;
                    if (wireSegment != null)
                    {
                        // A segment shows the data type of its whole wire, while the segment stays
                        // the view model.
                        dataType = wireSegment.Segment.Wire.DataType;
                        viewModel = wireSegment;
                    }
                }

                if (viewModel != null)
                {
                    var dataTypeViewerCommandParameter = new DataTypeViewerCommandParameter
                    {
                        MaximumMembersToExpandComposite = 10,
                        DataType = dataType,
                        ViewModel = viewModel,
                        Resources = Host.GetSharedExportedValue<StockDiagramUIResources>()
                    };

                    ((ShellDataTypeViewer)ContentVisual).CreateDataTypeView(dataTypeViewerCommandParameter);
                    visibility = Visibility.Visible;
                }
            }

            // Visibility is set on every call, so hovering something that is not a wire hides the
            // previous wire's type.
            var shellDataTypeViewer = ((ShellDataTypeViewer)ContentVisual);
            shellDataTypeViewer.Visibility = visibility;

            return Task.FromResult((object)null);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ContextHelpWireDataTypeContentProvider()
        {
            Weight = .10;
            IsContentSizeStatic = true;
            // ContentVisual must stay a ShellDataTypeViewer, because ChangeSourceVisualAsync casts
            // it back directly.
            ContentVisual = new ShellDataTypeViewer()
            {
                Margin = new Thickness(10, 0, 0, 0), //not bound to a style with these basic defaults
                MaxHeight = ShellDataTypeViewerMaxHeight //No reason to bind this to any set styles
            };
        }
    }
}
