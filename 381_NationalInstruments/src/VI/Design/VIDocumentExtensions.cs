using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Extension methods for VIDocument.
    /// </summary>
    public static class VIDocumentExtensions
    {
        #region IDocumentManager

        /// <summary>
        /// Creates a new <see cref="VIDocument"/> in memory, asynchronously.
        /// </summary>
        /// <param name="documentManager">Document manager.</param>
        /// <returns>Task that creates the document.</returns>
        public static Task<VIDocument> CreateNewVIAsync(this IDocumentManager documentManager)
        {
            // The keyword string selects the VirtualInstrument document type; it must match the
            // keyword used by AddNewVI and the palette loader. With null options, the default
            // creation behaviour applies, including any target prompt.
            return documentManager.CreateNewDocumentAsync<VIDocument>((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", null, null);
        }

        /// <summary>
        /// Creates a new VI document without prompting the user for target selection.
        /// </summary>
        /// <param name="documentManager">The document manager host.</param>
        /// <returns>Task that opens the document.</returns>
        public static Task<VIDocument> CreateNewVIOnActiveTargetAsync(this IDocumentManager documentManager)
        {
            CreateNewDocumentOptions options = new CreateNewDocumentOptions();
            // Skips the target-selection prompt so the document is created on the active target.
            options.PromptForTargetSelection = false;
            return documentManager.CreateNewDocumentAsync<VIDocument>((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", null, options);
        }

        #endregion

        #region Project

        /// <summary>
        /// Creates the VI.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>The VI file reference.</returns>
        public static ILockedSourceFile AddNewVI(this Project project)
        {
            // The file gets VIDocument.DefaultFileName and is added to the project's active
            // target.
            return project.ActiveTargetEnvoy.AddNewSourceFileReference((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", new QualifiedName(VIDocument.DefaultFileName), true);
        }

        /// <summary>
        /// Creates the VI.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="name">The name of the file.</param>
        /// <returns>The VI file reference.</returns>
        public static ILockedSourceFile AddNewVI(this Project project, QualifiedName name)
        {
            return project.ActiveTargetEnvoy.AddNewSourceFileReference((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", name, true);
        }

        #endregion

        /// <summary>
        /// Creates the VI.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The VI file reference.</returns>
        public static ILockedSourceFile AddNewVI(this Envoy envoy)
        {
            // Like the Project overloads, but adds the file under the given envoy instead of the
            // active target.
            return envoy.AddNewSourceFileReference((BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", new QualifiedName(VIDocument.DefaultFileName), true);
        }

        /// <summary>
        /// Determines whether to allow Overloading commands
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <returns>If Overload Commands should be enabled</returns>
        public static bool AllowOverloads(this ICompositionHost host)
        {
            // Overload commands are enabled only when the early-access license check passes.
            return LicenseCheckerHelpers.IsEarlyAccessLicenseActivated(host);
        }

        #region Placeholder Watermark

        /// <summary>
        /// Create the Watermark actual UI element
        /// </summary>
        /// <param name="viDocument">The VIDocument instance</param>
        /// <param name="designer">The design edit control</param>
        /// <param name="text">The display text</param>
        /// <returns>An UIElement watermark</returns>
        public static Panel CreateWatermarkPanel(this VIDocument viDocument, DesignerEditControl designer, string text)
        {
            // A large, bold, low-opacity centered text that wraps, so it reads as a background
            // hint rather than content.
            var textBlock = new TextBlock
            {
                Background = Brushes.Transparent,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                Text = text,
                FontFamily = new FontFamily(NationalInstruments.Resources.LocalizedResources.DiagramFontFamily),
                FontSize = 36.0,
                FontWeight = FontWeights.Bold,
                Foreground = new SolidColorBrush((Color)SMColors.Text),
                Opacity = 0.3
            };
            // The transparent background lets the grid take part in layout and hit testing while
            // drawing nothing over the content beneath.
            var grid = new Grid {Background = Brushes.Transparent};

            // designer may be null
            if (designer != null)
            {
                // Anchored at the top-left and sized to the scroll viewer's viewport, so the text
                // stays centered in the visible area whatever the canvas scroll extent. Without a
                // designer, the grid keeps default alignment and sizing.
                grid.HorizontalAlignment = HorizontalAlignment.Left;
                grid.VerticalAlignment = VerticalAlignment.Top;
                grid.SetBinding(FrameworkElement.HeightProperty, new Binding
                {
                    Source = designer.ScrollViewer,
                    Path = new PropertyPath($"{nameof(designer.ScrollViewer.ViewportHeight)}"),
                });
                grid.SetBinding(FrameworkElement.WidthProperty, new Binding
                {
                    Source = designer.ScrollViewer,
                    Path = new PropertyPath($"{nameof(designer.ScrollViewer.ViewportWidth)}"),
                });
            }

            grid.Children.Add(textBlock);
            // MaxWidth follows the grid's actual width so the wrapped text never grows wider than
            // the grid. For example, a 600-wide viewport wraps the text at 600.
            textBlock.SetBinding(FrameworkElement.MaxWidthProperty,
                new Binding()
                {
                    Source = grid,
                    Path = new PropertyPath($"{nameof(Grid.ActualWidth)}")
                });
            return grid;
        }

        #endregion
    }

    /// <summary>
    /// The PaletteLoaders plugin adds the VI document specific entries to the diagram palette.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportPaletteLoader("Diagram")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [ExcludedIfKeyword("SCL")]
    public class VINewMethodCallPaletteLoader : NewMethodCallPaletteLoader
    {
        #region Data

        /// <summary>
        /// The unique id for this VI new method call palette loader
        /// </summary>
        public static readonly string CreateNewSubVIUniqueId = LocalizationHelpers.NotLocalized("NI.MocCommon:NewDocumentMethodCallTargetDefault");

        /// <summary>
        /// The unique id.
        /// </summary>
        protected override string UniqueId => CreateNewSubVIUniqueId;

        /// <summary>
        /// Gets the icon path.
        /// </summary>
        protected override string Icon => "/NationalInstruments.LabVIEW.VI;component/Design/Presentation/Resources/NewVI_40x40.xml";

        /// <summary>
        /// Gets the name.
        /// </summary>
        protected override string Name => LabVIEW.VI.Resources.LocalizedStrings.VIDiagramPalette_CreateNewSubVIDisplayName;

        /// <summary>
        /// Gets the model definition type.
        /// </summary>
        protected override BindingKeyword ModelDefinitionType => (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument";

        /// <summary>
        /// Gets the overriding model definition type.
        /// </summary>
        protected override BindingKeyword OverridingModelDefinitionType => (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument";

        #endregion Data

        /// <summary>
        /// Create model for document data
        /// </summary>
        /// <returns>The function to create model</returns>
        protected override Func<ElementCreateInfo, MethodCall> NewDocumentMethodCallCreationFunc() => (createInfo) => MocCommonMethodCall.Create(createInfo);
    }
}
