using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
	{
	/// <summary>
	/// A PolarAngularAxis ViewModel class.
	/// </summary>
	public class PolarAngularAxisViewModel : AxisViewModel, IGraphViewModelComponent
		{
		/// <summary>
		/// Load the content for the configuration page using the ShellCommands.
		/// </summary>
		/// <param name="context">The context for the command.</param>
		public override void CreateCommandContent(ICommandPresentationContext context)
			{
			base.CreateCommandContent(context);

			// Header content goes into its own scope before the main pane content, so the header
			// appears first.
			using(ConfigurationPaneExtensions.AddConfigurationPaneHeaderContent(context))
				{
				AddConfigurationPanelHeaderContent(context);
				}

			using (ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
				{
				using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
					{
					// Only the content font is editable here; the label font is ignored by
					// SetLabelFontToView.
					using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
						{
						FontEditorHelpers.AddFontEditor(
							context,
							ContentFontSettingCommand.UIComponentModelContentFontFamilyCommand,
							ContentFontSettingCommand.UIComponentModelContentFontSizeCommand,
							ContentFontSettingCommand.UIComponentModelContentFontStyleCommand);
						}
					}

				using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
					{
					context.Add(GraphScaleCommands.SetAxisVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
					context.Add(GraphScaleCommands.SetGridVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
					context.Add(GraphScaleCommands.InvertPolarAngularScaleCommand, CheckBoxFactory.ForConfigurationPane);
					}

				using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
					{
					// Format and divisions are each presented as a combo box whose choices are the
					// commands added inside the group.
					using (context.AddGroup(GraphScaleCommands.SetPolarAngularAxisFormatCommand, ComboBoxLayoutFactory.ForConfigurationPane))
						{
						context.Add(GraphScaleCommands.SetPolarAngularAxisFormatDegreesCommand);
						context.Add(GraphScaleCommands.SetPolarAngularAxisFormatRadiansCommand);
                        }

					using (context.AddGroup(GraphScaleCommands.SetPolarAngularAxisDivisionsCommand, ComboBoxLayoutFactory.ForConfigurationPane))
						{
						// Only 4, 8 and 12 angular divisions are offered.
						context.Add(GraphScaleCommands.SetPolarAngularAxisDivisions4Command);
						context.Add(GraphScaleCommands.SetPolarAngularAxisDivisions8Command);
						context.Add(GraphScaleCommands.SetPolarAngularAxisDivisions12Command);
                        }
                    }
				}
			}
		/// <summary>
		/// Overloaded setter that doesn't allow setting the label font; PolarAngularAxis handles its own font scaling.
		/// </summary>
		public override void SetLabelFontToView()
			{
			// Override nil; PolarAngularAxis handles itself.
			}

		/// <summary>
		/// Gets the value presenter while ensuring it exists.
		/// </summary>
		AngularValueFormatter ValuePresenterWithFont
			{
			get
				{
				// Make a new formatter only if the current one is null or frozen and reuse the
				// existing one otherwise.
				if (PolarAngularAxisElement.MajorDivisions.LabelPresenter == null || PolarAngularAxisElement.MajorDivisions.LabelPresenter.IsFrozen)
					{
					// A frozen formatter cannot be modified, so a fresh one replaces it before
					// padding and font are applied; a null presenter is replaced the same way.
					PolarAngularAxisElement.MajorDivisions.LabelPresenter = new AngularValueFormatter();
					}
				// The cast assumes any existing unfrozen presenter is an AngularValueFormatter.
				return ((AngularValueFormatter)PolarAngularAxisElement.MajorDivisions.LabelPresenter);
				}
			}

		/// <summary>
		/// Sets the Font to the Content.
		/// </summary>
		public override void SetContentFontToView()
			{
			var valuePresenter = ValuePresenterWithFont;
			// Padding is reapplied on every call because the formatter may have just been
			// replaced.
			valuePresenter.Padding = PolarAngularAxisModel.AngularValueFormatterPadding;
			UIComponentViewModel.SetFontToValueFormatter(valuePresenter, AxisModel.ContentFont);
			}

		/// <summary>
		/// Initializes a new instance of the PolarAngularAxisViewModel class.
		/// </summary>
		/// <param name="model">This view's supporting axis model object.</param>
		public PolarAngularAxisViewModel(AxisModel model)
			: base(model)
			{
			}

		/// <summary>
		/// Gets the strongly-typed axis proxied element object.
		/// </summary>
		public PolarAngularAxis PolarAngularAxisElement { get { return (PolarAngularAxis)ProxiedElement; } }

		/// <summary>
		/// Gets the strongly-typed axis component model object.
		/// </summary>
		public AxisModel AxisModel { get { return (AxisModel)Model; } }

		/// <summary>
		/// Create a new view of this axis.
		/// </summary>
		/// <returns>The new axis.</returns>
		protected override Scale CreateScaleView()
			{
			// The label starts collapsed, and minor grid lines get their stroke from the model's
			// color at creation; later changes come through SetMinorGridLinesColor.
			var polarAngularAxis = new PolarAngularAxis
				{
				Label = LocalizedStrings.PolarAngularAxisLabel_DisplayName,
				LabelVisibility = Visibility.Collapsed,
				MajorDivisions = new AngularRangeLabeledDivisions(),
				MinorDivisions = new RangeDivisions(),
				MinorGridLines = new GridLines { Stroke = new SolidColorBrush((Color)AxisModel.MinorGridLinesColor) },
                };
			return polarAngularAxis;
			}

		/// <summary>
		/// Create a new ViewMonitor for observing the view.
		/// </summary>
		/// <param name="scale">This component's PolarAngularAxis instance.</param>
		/// <returns>A new axis view monitoring object.</returns>
		protected override object CreateScaleMonitor(NationalInstruments.Controls.Primitives.Scale scale)
			{
			// A scale that is not a RangeScale reaches the monitor as null.
			return new AngularAxisViewMonitor<RangeScale, PolarAngularAxisModel>(this, scale as RangeScale);
			}

		/// <summary>
		/// Identify and provide an appropriate pathway for setting the specified component property with the parameters provided.
		/// </summary>
		/// <param name="identifier">The identifier of the property to set.</param>
		/// <param name="value">The new value of the property.</param>
		protected override void SetProperty(PropertySymbol identifier, object value)
			{
			string name = identifier.Name;
			switch (name)
				{
				case "ScaleKind":
					// ScaleKind is handled here because it exists only on the angular axis; every
					// other property goes to the base class.
					PolarAngularAxisElement.ScaleKind = (AngularScaleKind)value;
					break;
				default:
					base.SetProperty(identifier, value);
					break;
				}
			}

		/// <summary>
		/// Add a child component to this axis.
		/// </summary>
		/// <param name="componentViewModel">Child component to add.</param>
		public override void AddComponent(IUIViewModel componentViewModel)
			{
			// The child's view must exist before its element is read below.
			UIViewModelHelpers.EnsureViewCreated(componentViewModel);

			var gridLinesViewModel = componentViewModel as GridLinesViewModel;
			if (gridLinesViewModel != null)
				{
				// Grid-line children become the major grid lines, and labeled-division children
				// become the major divisions; other children only go to the base.
				PolarAngularAxisElement.MajorGridLines = gridLinesViewModel.GridLinesElement;
				}
			else
				{
                var labeledDivisions = componentViewModel as RangeLabeledDivisionsViewModel;
                if (labeledDivisions != null)
					{
					PolarAngularAxisElement.MajorDivisions = (RangeLabeledDivisions)labeledDivisions.ProxiedElement;
					// New divisions carry their own label presenter, so the content font and
					// padding are reapplied to it.
					SetContentFontToView();
					}
				}

			base.AddComponent(componentViewModel);
			}
		/// <summary>
		/// Internal callback from the model when a component (child object) is removed from this axis.
		/// </summary>
		/// <param name="owner">The element on which the change is occurring.</param>
		/// <param name="oldComponent">The old child component object.</param>
		/// <param name="transactionItem">The transaction associated with the change.</param>
		public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
			{
			// The base removal runs first; the view is then reset so it no longer shows the
			// removed child.
			base.ComponentRemoved(owner, oldComponent, transactionItem);

			if (oldComponent is GridLinesModel)
				{
				// Clearing the value rather than assigning null lets the property fall back to its
				// default.
				PolarAngularAxisElement.ClearValue(PolarAngularAxis.MajorGridLinesProperty);
				}
			else if (oldComponent is RangeLabeledDivisionsModel)
				{
				// Removed divisions are replaced with new empty angular divisions rather than left
				// null, so the font setup still finds a MajorDivisions to work on.
				PolarAngularAxisElement.MajorDivisions = new AngularRangeLabeledDivisions();
				}
			}

		/// <summary>
		/// Sets the <see cref="GridLines"/> Color of the provided axis.
		/// </summary>
		/// <param name="gridLinesColor">The grid lines color to be set.</param>
		protected override void SetMinorGridLinesColor(Color gridLinesColor)
			{
			// This assumes MinorGridLines is still the instance assigned in CreateScaleView.
			PolarAngularAxisElement.MinorGridLines.Stroke = new SolidColorBrush(gridLinesColor);
			}

		#region IGraphViewModelComponent Implementation

		// Graph owner set by graph.
		GraphBaseViewModel IGraphViewModelComponent.GraphOwner { get; set; }

		// Return the view monitor of this component.
		IViewMonitor IGraphViewModelComponent.ViewMonitor { get { return (IViewMonitor)ScaleMonitor; } }

		#endregion IGraphViewModelComponent Implementation

		/// <summary>
		/// Gets an enumeration of Render data (image maps) for use in situations like the Palette.
		/// </summary>
		protected override IEnumerable<RenderData> RenderData
			{
			get
				{
				// A single neutral icon is the only palette image for the axis.
				yield return new ViewModelIconData(this)
					{
					ImageUri = new ResourceUri(typeof(PolarAngularAxisViewModel), "Resources/FrontPanel/NeutralPolarAngularAxis")
					};
				}
			}

		/// <summary>
		/// The monitor for the Axis to listen for changes to the View Model model properties.
		/// </summary>
		private class AngularAxisViewMonitor<TView, TModel> : ScaleViewMonitor<TView, TModel>
			where TView : RangeScale
			where TModel : PolarAngularAxisModel
			{
			/// <summary>
			/// Dependency Property to listen for changes to the MajorDivisions.
			/// </summary>
			public static readonly DependencyProperty MajorDivisionsProperty = DependencyProperty.Register(
				"MajorDivisions",
				typeof(object),
				typeof(AngularAxisViewMonitor<TView, TModel>),
				new PropertyMetadata(new System.Windows.PropertyChangedCallback(OnPropertyChanged)));

			/// <summary>
			/// Instantiate a new AngularAxisViewMonitor.
			/// </summary>
			/// <param name="owner">The View Model that owns this monitor.</param>
			/// <param name="scale">The view associated with this monitor.</param>
			/// <param name="properties">Array of properties to monitor.</param>
			public AngularAxisViewMonitor(ScaleBaseViewModel owner, TView scale, params DependencyProperty[] properties)
				: base(owner, scale, AddBaseProperties(properties, MajorDivisionsProperty))
			{
			}

			/// <summary>
			/// This override only forwards to the base, so model updates from this monitor are the
			/// base behavior.
			/// </summary>
			protected override void SetProperty(TModel model, string propertyName, object value)
				{
				base.SetProperty(model, propertyName, value);
				}
			}
		}
	}
