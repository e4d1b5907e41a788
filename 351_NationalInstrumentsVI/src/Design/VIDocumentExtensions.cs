using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using System.Windows;
using System.Windows.Data;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Collection of extension methods on <see cref="VIDocument"/>.
	/// </summary>
	public static class VIDocumentExtensions
	{
		/// <summary>
		/// Creates a new VI asynchronously.
		/// </summary>
		/// <param name="documentManager">An instance of IDocumentManager that creates the new VI for a given project.</param>
		public static Task<VIDocument> CreateNewVIAsync(this IDocumentManager documentManager)
		{
			// No creation options are passed, so the document manager's default behaviour applies,
			// unlike the active-target variant below.
			return documentManager.CreateNewDocumentAsync<VIDocument>(VirtualInstrument.ModelDefinitionTypeKeyword);
		}

		/// <summary>
		/// Creates a new VI based in the active target asynchronously.
		/// </summary>
		/// <param name="documentManager">An instance of IDocumentManager that creates the new VI for a given project.</param>
		public static Task<VIDocument> CreateNewVIOnActiveTargetAsync(this IDocumentManager documentManager)
		{
			// PromptForTargetSelection is false, so the user is not asked to pick a target when
			// the VI is created.
			return documentManager.CreateNewDocumentAsync<VIDocument>(VirtualInstrument.ModelDefinitionTypeKeyword, creationOptions: new CreateNewDocumentOptions() { PromptForTargetSelection = false });
		}
        
        /// <summary>
        /// Consumes a project and returns the newly added VI source file.
        /// </summary>
        /// <param name="project">the project that the vi is added to</param>
        /// <returns>the new vi source file</returns>
        public static ILockedSourceFile AddNewVI(this Project project)
		{
			// The VI is always added to the project's active target under the default VI file
			// name, never to another target.
			return project.ActiveTargetEnvoy.AddNewSourceFileReference(VirtualInstrument.ModelDefinitionTypeKeyword, new QualifiedName(VIDocument.DefaultFileName));
		}
        
        /// <summary>
        /// Consumes a project and returns the newly added VI source file.
        /// </summary>
        /// <param name="project">the project that the vi is added to</param>
        /// <param name="name">The name of the vi to be added.</param>
        /// <returns>The newly added <see cref="ILockedSourceFile"/>.</returns>
        public static ILockedSourceFile AddNewVI(this Project project, QualifiedName name)
		{
			// Same as above but with a caller-supplied name, still added to the project's active
			// target.
			return project.ActiveTargetEnvoy.AddNewSourceFileReference(VirtualInstrument.ModelDefinitionTypeKeyword, name);
		}

		/// <summary>
		/// Consumes a target and returns the newly added VI source file.
		/// </summary>
		/// <param name="envoy">the target that the vi is added to</param>
		/// <returns>the new vi source file</returns>
		public static ILockedSourceFile AddNewVI(this Envoy envoy)
		{
			// Adds the VI straight to the given envoy rather than to a project's active target,
			// using the default file name.
			return envoy.AddNewSourceFileReference(VirtualInstrument.ModelDefinitionTypeKeyword, new QualifiedName(VIDocument.DefaultFileName));
		}
		
		/// <summary>
		/// Creates a grid panel that shows a foreground label centered in context to the element the panel is on.
		/// </summary>
		/// <param name="viDocument"> The VI document for which a panel is created.</param>
		/// <param name="designer">The VI document designer in which the panel is be shown. Note: Can be <see langword="null"/>.</param>
		/// <param name="text">The text to show in the panel.</param>
		/// <returns>The panel.</returns>
		public static Panel CreateWatermarkPanel(this VIDocument viDocument, DesignerEditControl? designer, string text)
		{
			// Large, bold, 30% opaque text so that it reads as a watermark behind content rather
			// than as a label.
			var label = new TextBlock()
			{
				Background = Brushes.Transparent,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center,
				TextAlignment = TextAlignment.Center,
				TextWrapping = TextWrapping.Wrap,
				Text = text,
				FontFamily = new FontFamily(StockDiagramGeometries.DiagramFontFamilyName),
				FontSize = 36,
				FontWeight = FontWeights.Bold,
				Foreground = new SolidColorBrush(SMColors.Text),
				Opacity = 0.3,
			};
			var panel = new Grid()
			{
				Background = Brushes.Transparent,
			};
			// With no designer the grid keeps its default alignment and stretches to its
			// container; with one it is pinned top-left and sized to the scroll viewport.
			if (designer is not null)
			{
				panel.HorizontalAlignment = HorizontalAlignment.Left;
				panel.VerticalAlignment = VerticalAlignment.Top;
				// Binding to the viewport rather than the content size keeps the label centred in
				// the visible area while the diagram scrolls.
				panel.SetBinding(FrameworkElement.HeightProperty, new Binding("ViewportHeight") { Source = designer.ScrollViewer });
				panel.SetBinding(FrameworkElement.WidthProperty, new Binding("ViewportWidth") { Source = designer.ScrollViewer });
			}
			panel.Children.Add(label);
			// Caps the label at the panel's actual width so that long text wraps instead of
			// widening the panel.
			label.SetBinding(FrameworkElement.MaxWidthProperty, new Binding("ActualWidth") { Source = panel });
			return panel;
		}
	}
}
