using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	/// <summary>
	/// Class to display the background of the terminal control in Parts View.
	/// </summary>
	internal class SystemHardwarePartsViewVisual : FrameworkElement, ITerminalVisual
	{
		#region Parts View Behavior

		/// <summary>
		/// Determines which side of the terminal control the visual is representing.
		/// </summary>
		public TerminalSide Side { get; set; }
		#endregion



		/// <summary>
		/// Measures the visual
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			var bothTerminalsSize = SystemHardwareWiringConstants.TerminalSizeInPartsView;
			// Matches the padding in OnRender: 2 across top and bottom, 3 on the padded side.
			bothTerminalsSize.Height += 2; //padding
			bothTerminalsSize.Width += 3;  //padding
			return (Size)bothTerminalsSize;
		}
		/// <summary>
		/// Create the visual
		/// </summary>
		public SystemHardwarePartsViewVisual(Terminal terminal, DesignerEditControlViewModel designer, TerminalSide side)
		{
			Terminal = terminal;
			Designer = designer;
			Side = side;
		}


		private bool _highlightTerminal;

		/// <summary>
		/// Gets the WiringToolViewModel for the diagram
		/// </summary>
		private WiringToolViewModel WiringToolViewModel
		{
			get
			{
				return WiringToolViewModel.GetWiringTool(Designer);
			}
		}

		#region properties
		/// <summary>
		/// Terminal
		/// </summary>
		public Terminal Terminal { get; set; }
		/// <summary>
		/// Designer
		/// </summary>
		public DesignerEditControlViewModel Designer { get; set; }
		#endregion

		#region brushes
		/// <summary>
		/// Gets the brush used to draw the Fill of the visual.
		/// </summary>
		public Brush SelectionFill { get { return SystemHardwareWiringConstants.TerminalPaddingBrush; } }
		#endregion
		/// <summary>
		/// Render the visual
		/// </summary>
		protected override void OnRender(DrawingContext drawingContext)
		{
			// Draw only for an open terminal a wire can end on, or for the previewed wiring end.
			if (Terminal == null || Terminal.Connected ||
				(WiringToolViewModel.InWireOperation && !SystemDiagramWiringHelper.WiringCanEndOnTerminal(Terminal, WiringToolViewModel.WiringContext)))
			{
				// Hidden terminals are still drawn when they are the wire's previewed end.
				if (Terminal != WiringToolViewModel.PreviewWiringEnd) return;
			}

			NineGridData terminalMarginData = new NineGridData
			{
				VectorSource = SystemDiagramDesignImages.ClickHandle.Value
			};

			float scaleRatio = (float)Designer.WindowZoom;
			ScaleTransform zoom = new ScaleTransform(scaleRatio, scaleRatio);

			var rightPadding = 3;
			var topBottomPadding = 2;
			
			// The image size is scaled by the full zoom and added to the padding.
			var length = rightPadding + terminalMarginData.ImageSize.Width * Designer.WindowZoom;
			var height = topBottomPadding + terminalMarginData.ImageSize.Height * Designer.WindowZoom;
			drawingContext.DrawRectangle(SelectionFill, null, new Rect(0, 0, length, height));

			TranslateTransform translate = null;
			switch (Side)
			{
				// Left side gets no horizontal shift; Right shifts 3 to clear the padding, both 1
				// down.
				case TerminalSide.Left:
					translate = new TranslateTransform(0, 1);
					break;
				case TerminalSide.Right:
					translate = new TranslateTransform(3, 1);
					break;
			}
			// Zoom is pushed before the translate, so the translate offsets are scaled by zoom
			// too.
			drawingContext.PushTransform(zoom);
			drawingContext.PushTransform(translate);
		
			RenderData.Render(PlatformVisual.NullVisual, drawingContext, terminalMarginData, new Size(terminalMarginData.VectorSource.Width, terminalMarginData.VectorSource.Height));

			// One Pop for each pushed transform, in reverse order.
			drawingContext.Pop();
			drawingContext.Pop();
		}


		/// <summary>
		/// Nothing to initialize.
		/// </summary>
		public void Initialize(TerminalSide positioning)
		{
		}

		/// <summary>
		/// Test That this terminal shouldnt show a terminal name when mouse hovers.
		/// </summary>
		public bool ShouldShowTerminalNames { get { return false; } }


		/// <summary>
		/// Set whether to highlight the visual.
		/// </summary>
		public void HighlightTerminal(bool highlight)
		{
			if (_highlightTerminal != highlight)
			{
				_highlightTerminal = highlight;
				InvalidateVisual();
			}
		}

		/// <summary>
		/// Scaling is not handled by this visual. Implement the ITerminalVisual.
		/// </summary>
		public bool ScaleTo(double scale)
		{
			// implement ITerminalVisual
			return false;
		}

		/// <summary>
		/// Calculate the arrange rect.
		/// </summary>
		public SMRect UpdateArrangeRect(SMRect defaultArrangeRect, SMPoint transformedHotspot, TerminalSide determinedPositioning, IViewModel viewModel, Element wireElement, bool isHighlighted)
		{
			return defaultArrangeRect;
		}
	}
}
