using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
	/// <summary>
	/// This factory adds value based error state coloring and message text (as the tooltip) to the given visual factory.
	/// </summary>
	public class ErrorVisualFactory : VisualFactory
	{
		/// <summary>
		/// Margins for a Configuration Pane take the label row into account. Without a label the
		/// top is 7 rather than 2, so the control lines up with labelled siblings.
		/// </summary>
		private static readonly Thickness _configurationPaneStandardMargin = new Thickness(0, 2, 0, 3);
		/// <summary>
		/// Same bottom margin as the standard case; only the top changes when there is no label.
		/// </summary>
		private static readonly Thickness _configurationPaneNoLabelMargin = new Thickness(0, 7, 0, 3);
		private static readonly Thickness _defaultStandardMargin = new Thickness(0);
		private static readonly Thickness _defaultNoLabelMargin = new Thickness(5, 0, 0, 0);
		/// <summary>
		/// Margin to apply to the label when it is laid out horizontally.
		/// </summary>
		public static readonly Thickness HorizontalLabelMargin = new Thickness(0, 7, 5, 3);

		/// <summary>
		/// The wrapped factory. Every visual this class builds holds that factory's visual as child
		/// 0 of OriginalVisual.
		/// </summary>
		internal ICommandVisualFactory _visualFactory;

		/// <inheritdoc />
		protected override PlatformVisual CreateVisual()
		{
			// Attach, Detach and GetCommandSourceForVisual all read OriginalVisual.Children[0].
			// The inner visual must stay the first and only child.
			var visualFactoryVisual = _visualFactory.Create();
			return new ErrorVisual { OriginalVisual = { Children = { visualFactoryVisual } } };
		}

		/// <summary>
		/// Gets or sets a nullable horizontal alignment mode to force on a command wrapped by this VisualFactory.
		/// </summary>
		/// <remarks>This will only force alignment in the dimensions where the visual factory specifies alignment, otherwise all alignment is stretch.</remarks>
		public HorizontalAlignment? HorizontalAlignmentWrapped { get; set; }

		/// <summary>
		/// Gets or sets a nullable vertical alignment mode to force on a command wrapped by this VisualFactory.
		/// </summary>
		/// <remarks>This will only force alignment in the dimensions where the visual factory specifies alignment, otherwise all alignment is stretch.</remarks>
		public VerticalAlignment? VerticalAlignmentWrapped { get; set; }

		/// <summary>
		/// Gets or sets whether margins should be set in the context of a Configuration Pane.
		/// </summary>
		public bool IsForConfigurationPane { get; set; }

		/// <summary>
		/// Instantiates a new ErrorVisualFactory with the given internal visual factory and creates a label.
		/// </summary>
		/// <param name="visualFactory">A visual factory.</param>
		public ErrorVisualFactory(ICommandVisualFactory visualFactory)
			: this(visualFactory, true)
		{
		}

		/// <summary>
		/// Instantiates a new ErrorVisualFactory with the given internal visual factory.
		/// </summary>
		/// <param name="visualFactory">A visual factory.</param>
		/// <param name="createLabel">Specifies if a label should be created.</param>
		public ErrorVisualFactory(ICommandVisualFactory visualFactory, bool createLabel)
		{
			// Labels default to stacking above the control. Attach reads LabelOrientation to
			// choose between shared row sizes and the horizontal label margin.
			LabelOrientation = Orientation.Vertical;
			CreateLabel = createLabel;
			_visualFactory = visualFactory;
			// The label choice reaches the inner factory only when it is a VisualFactory. Any
			// other ICommandVisualFactory builds its visual with its own label behaviour.
			var visualFactoryWithAlignment = _visualFactory as VisualFactory;
			if (visualFactoryWithAlignment != null)
			{
				visualFactoryWithAlignment.CreateLabel = createLabel;
			}
		}

		/// <inheritdoc />
		public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
		{
			// Throws InvalidCastException for any visual that CreateVisual did not produce.
			ErrorVisual ErrorVisual = (ErrorVisual)visual;
			FrameworkElement commandSource = (FrameworkElement)GetCommandSourceForVisual(visual);
			if (HorizontalAlignmentWrapped != null)
				commandSource.HorizontalAlignment = HorizontalAlignmentWrapped.Value;
			if (VerticalAlignmentWrapped != null)
				commandSource.VerticalAlignment = VerticalAlignmentWrapped.Value;

			_visualFactory.Attach(command, commandSource, context);
			// The label container is present only when the inner factory created a label, so label
			// formatting is skipped otherwise.
			if (ErrorVisual.OriginalVisual.Children[0] is ConfigurationPaneLabelContainer visualWithLabel)
			{
				//set label format
				visualWithLabel.Label.SetStandardLabelAlignment();
				visualWithLabel.Orientation = LabelOrientation;

				if (LabelOrientation == Orientation.Vertical)
				{
					//set shared sizes ("Auto" rows) for vertical
					visualWithLabel.RowDefinitions[0].SharedSizeGroup = "ErrorVisualGroupSize0";
					// These groups size rows alike across all ErrorVisuals within one shared size
					// scope, so labels and controls line up from row to row.
					visualWithLabel.RowDefinitions[1].SharedSizeGroup = "ErrorVisualGroupSize1";
				}
				else
				{
					visualWithLabel.Label.Margin = HorizontalLabelMargin;
				}
				// Runs after the orientation is set, so the ErrorVisual follows the final label
				// layout.
				ErrorVisual.UpdateOrientation(visualWithLabel.Orientation);
			}
			// Must run before the image margin below, which is derived from the margin set here.
			// For example, a labelled Configuration Pane control gets (0,2,0,3) and its error
			// image gets (1,3,1,4).
			SetVisualMargin(commandSource, command);
			//make ErrorStateImage margin adjust for VisualMargin to be the same as the configuration pane error state image.
			ErrorVisual.ErrorStateImage.Margin
				= new Thickness(commandSource.Margin.Left + 1, commandSource.Margin.Top + 1, commandSource.Margin.Right + 1, commandSource.Margin.Bottom + 1);
		}

		/// <inheritdoc />
		public override void Detach(PlatformVisual visual)
		{
			ErrorVisual ErrorVisual = (ErrorVisual)visual;
			// Hands the inner factory the same child it attached to, not the ErrorVisual wrapper.
			_visualFactory.Detach(ErrorVisual.OriginalVisual.Children[0]);
		}

		/// <inheritdoc />
		public override ICommandSourceEx GetCommandSourceForVisual(PlatformVisual visual)
		{
			// Accepts either a wrapped ErrorVisual or a bare visual. A bare visual falls through
			// to a direct lookup.
			if (visual.AsFrameworkElement is ErrorVisual ErrorVisual)
				return GetPrimaryVisual(ErrorVisual.OriginalVisual.Children[0]).AsType<ICommandSourceEx>();
			return GetPrimaryVisual(visual).AsType<ICommandSourceEx>();
		}

		/// <summary>
		/// Sets the framework element margin per the label creation settings.
		/// </summary>
		/// <param name="element">Element to set margin for.</param>
		/// <param name="command">Command to get LabelTitle from for the cases when labels are not created.</param>
		protected virtual void SetVisualMargin(FrameworkElement element, ICommandEx command)
		{
			// A null command or an empty LabelTitle counts as having no label.
			bool hasNoLabel = string.IsNullOrEmpty(command?.LabelTitle);
			// if there is no label, apply extra margin on the element
			if (CreateLabel == false)
			{
				// With label creation off, the no-label margin applies even when the command has a
				// title.
				hasNoLabel = true;
			}
			if (IsForConfigurationPane)
			{
				//Configuration Pane control layout does not use Height setting or set offset on controls, and uses horizontal margin to layout controls.
				element.Margin = hasNoLabel ? _configurationPaneNoLabelMargin : _configurationPaneStandardMargin;
			}
			else
			{
				//Previous layout settings display controls with overlapping status images.
				element.Margin = hasNoLabel ? _defaultNoLabelMargin : _defaultStandardMargin;
			}
		}
	}
}
