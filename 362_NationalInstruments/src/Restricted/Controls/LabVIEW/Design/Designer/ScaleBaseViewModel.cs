using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
	/// <summary>
	/// Base for view model of control that lets user manage properties of scale, derives from UIComponentViewModel.
	/// </summary>
	public abstract class ScaleBaseViewModel : UIComponentViewModel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ScaleBaseViewModel"/> class.
		/// </summary>
		/// <param name="model">Scale model to provide data for its views, shall not be null.</param>
		protected ScaleBaseViewModel(ScaleBaseModel model) : base(model)
		{
		}

		/// <summary>
		/// Gets platform-specific scale view.
		/// </summary>
		/// <returns>Scale view of platform-dependent type.</returns>
		protected abstract Scale CreateScaleView();

		/// <inheritdoc/>
		public override object CreateView()
		{
			// InitializeView must run on the new view before it is returned, so the monitor and
			// the selection listener exist before anything else can touch the scale.
			var view = CreateScaleView();
			InitializeView(view);
			return view;
		}

		/// <inheritdoc/>
		protected override void InitializeView(object view)
		{
			base.InitializeView(view);

			// The cast assumes CreateScaleView returned the view; any other object passed here
			// throws InvalidCastException.
			Scale scale = (Scale) view;
			// The monitor is kept in a field for as long as the view lives, because it is what
			// pushes view edits back to the model and SetProperty toggles its notifications.
			_scaleMonitor = CreateScaleMonitor(scale);

			// This runs after the monitor is created, so the selection listener is attached to the
			// same scale the monitor observes.
			PlatformInitializeView(scale);
		}

		/// <inheritdoc/>
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			base.CreateCommandContent(context);

			using (context.AddConfigurationPaneContent())
			{
				using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
				{
					context.Add(GraphScaleCommands.ScaleColorCommand, new ColorBoxFactory { ColorOnly = true });
				}
			}
		}

		/// <summary>
		/// Gets view as a scale.
		/// </summary>
		public Scale ScaleElement
		{
			get { return (Scale)ProxiedElement; }
		}

		#region Platform Code

		/// <summary>
		/// Performs platform-dependent initialization of scale's view.
		/// </summary>
		/// <param name="plot">Scale with the view.</param>
		private void PlatformInitializeView(Scale plot)
		{
			// The scale's selected state is held in the Legend attached property, so the listener
			// watches Legend.SelectedProperty on the scale and not a property of the scale itself.
			_selectedListener = new DependencyPropertyListener(plot, Legend.SelectedProperty);
			_selectedListener.Changed += OnSelectedScaleChanged;
		}

		/// <summary>
		/// Creates monitor to enable property synchronization from the view back to the source model.
		/// </summary>
		/// <param name="scale">Scale with associated view.</param>
		/// <returns>Monitor object.</returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "monitor kept alive while view alive")]
		protected virtual object CreateScaleMonitor(Scale scale)
		{
			// Derived view models override this to pass extra dependency properties; the base
			// monitor only tracks Label, LabelVisibility and Visibility.
			return new ScaleViewMonitor<Scale, ScaleBaseModel>(this, scale);
		}

		/// <inheritdoc/>
		public override void Removed()
		{
			base.Removed();

			// Disable view notifications.
			if (_scaleMonitor is IViewMonitor monitor)
				monitor.DisableViewNotifications = true;

			// Notifications are turned off first so that teardown of the view cannot write stale
			// values back into the model.
			PlatformRemoved();
		}

		/// <inheritdoc/>
		protected override void SetProperty(PropertySymbol identifier, object value)
		{
			((IViewMonitor)_scaleMonitor).DisableViewNotifications = true;
			// Notifications were turned off just before this, so writing model values into the
			// view does not echo back through the monitor into the model. If a setter throws, the
			// flag stays true.
			Scale viewAsScale = (Scale)ProxiedElement;
			switch (identifier.Name)
			{
				case "Label":
					viewAsScale.Label = value;
					break;
				case "LabelVisibility":
					// The model keeps its own visibility type, which is converted to the WPF
					// Visibility here and converted back in the monitor's SetProperty.
					viewAsScale.LabelVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
					break;
				case "Visibility":
					viewAsScale.Visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
					break;
				default:
					base.SetProperty(identifier, value);
					break;
			}
			((IViewMonitor)_scaleMonitor).DisableViewNotifications = false;
		}
		/// <summary>
		/// Performs platform-dependent cleanup of scale's view.
		/// </summary>
		private void PlatformRemoved()
		{
			if (_selectedListener != null)
			{
				_selectedListener.Changed -= OnSelectedScaleChanged;
				_selectedListener = null;
			}
		}

		#endregion
		
		/// <summary>
		/// Base monitor for scales.
		/// </summary>
		/// <typeparam name="TView">Specific type of scale view to monitor.</typeparam>
		/// <typeparam name="TModel">Specific type of scale model to work with.</typeparam>
		protected class ScaleViewMonitor<TView, TModel> : GraphComponentViewMonitor<TView, TModel>
			where TModel : ScaleBaseModel
			where TView : Scale
		{
			/// <summary>
			/// Identifies Label dependency property, which is part of <typeparamref name="TView"/> view.
			/// </summary>
			public static readonly DependencyProperty LabelProperty =
				DependencyProperty.Register(
					nameof(Scale.Label),
					typeof(object),
					typeof(ScaleViewMonitor<TView, TModel>),
					new PropertyMetadata(OnPropertyChanged));

			/// <summary>
			/// Identifies LabelVisibility dependency property, which is part of <typeparamref name="TView"/> view.
			/// </summary>
			public static readonly DependencyProperty LabelVisibilityProperty =
				DependencyProperty.Register(
					nameof(Scale.LabelVisibility),
					typeof(object),
					typeof(ScaleViewMonitor<TView, TModel>),
					new PropertyMetadata(OnPropertyChanged));

			/// <summary>
			/// Identifies Visibility dependency property, which is part of <typeparamref name="TView"/> view.
			/// </summary>
			public static readonly DependencyProperty VisibilityProperty =
				DependencyProperty.Register(
					nameof(Scale.Visibility),
					typeof(object),
					typeof(ScaleViewMonitor<TView, TModel>),
					new PropertyMetadata(OnPropertyChanged));

			/// <summary>
			/// Initializes a new instance of the <see cref="ScaleViewMonitor{TView,TModel}"/> class.
			/// </summary>
			/// <param name="owner">View-model which owns this monitor instance.</param>
			/// <param name="scale">Platform-dependent scale view to observe.</param>
			/// <param name="properties">Additional properties specific for derived scale view.</param>
			public ScaleViewMonitor(ScaleBaseViewModel owner, TView scale, params DependencyProperty[] properties)
				:base(owner, scale, AddBaseProperties(properties, LabelProperty, LabelVisibilityProperty, VisibilityProperty))
			{
			}

			/// <summary>
			/// Method is used in constructor to combine arrays of properties.
			/// </summary>
			/// <param name="derivedProperties">Derived properties.</param>
			/// <param name="baseProperties">Base properties.</param>
			/// <returns>Result array of properties.</returns>
			[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "subclasses use this method")]
			protected static DependencyProperty[] AddBaseProperties(DependencyProperty[] derivedProperties, params DependencyProperty[] baseProperties)
			{
				// Derived properties come first in the result and the base properties follow. For
				// example, 2 derived and 3 base give an array of 5 with the base ones at indexes 2
				// to 4.
				int derived_count = derivedProperties.Length;
				if (derived_count == 0)
					return baseProperties;   // no need to combine arrays

				// Array.Resize allocates a new array. The caller's array is never changed, only
				// the local reference.
				Array.Resize(ref derivedProperties, derived_count + baseProperties.Length);
				Array.Copy(baseProperties, 0, derivedProperties, derived_count, baseProperties.Length);
				return derivedProperties;
			}

			/// <inheritdoc/>
			protected sealed override TModel GetModel(ElementViewModel owner, TView view)
			{
				// If the owner's model is not a TModel this returns null instead of throwing.
				return ((ScaleBaseViewModel)owner).Model as TModel;
			}

			/// <inheritdoc/>
			protected override void SetProperty(TModel model, string propertyName, object value)
			{
				switch (propertyName)
				{
					case "Label":
						// A label that is not a string is stored as null.
						model.Label = value as string;
						break;
					case "LabelVisibility":
						// The value is cast directly to Visibility, so the view property must hold
						// a Visibility; anything else throws InvalidCastException.
						model.LabelVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility((Visibility)value);
						break;
					case "Visibility":
						model.Visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.FromVisibility((Visibility)value);
						break;
				}
			}
		}

		/// <inheritdoc/>
		public override bool ShowStandardSelectionAdorner => false;

		/// <summary>
		/// Gets the monitor that synchronizes property changes of the scale view back to the source model.
		/// </summary>
		internal object ScaleMonitor => this._scaleMonitor;

		/// <inheritdoc />
		public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
		{
			ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context, IconCommand, PanelCommonCommands.HeaderInstanceNameCommand, PanelCommonCommands.HeaderTypeNameCommand);
		}

		#region ISelectable members

		/// <inheritdoc/>
		public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
		{
			// Only a hard select marks the scale selected in the legend; soft selection is
			// accepted without changing it.
			if (mode == DesignerSelectionMode.HardSelect)
			{
				UpdateSelected(selected: true);
			}
			// The return is true for every mode, so the designer always treats the scale as
			// selectable.
			return true;
		}

		/// <inheritdoc/>
		public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
		{
			if (wasHardSelected)
			{
				UpdateSelected(selected: false);
			}
		}

		private void UpdateSelected(bool selected)
		{
			// The flag stops OnSelectedScaleChanged from selecting the item again in the tree when
			// this class set the change itself.
			_updatingSelected = true;
			Legend.SetSelected(ScaleElement, selected);
			_updatingSelected = false;
		}

		private void OnSelectedScaleChanged(object s, DependencyPropertyListenerChangedEventArgs e)
		{
			// This method only reacts to selection changes that come from the legend.
			if (_updatingSelected) return;

			var treeComponent = SelectionToolViewModel.GetSelectionTool(this);
			// addToMultiSelection false replaces the current selection, so picking a scale in the
			// legend clears any other selected items.
			if ((bool)e.NewValue)
			{
				// Check for multiselect as we want to deselect other selected
				// items when legend selects this scale.
				treeComponent.SelectItem(this, addToMultiSelection: false);
			}
			else
			{
				treeComponent.DeselectItem(this);
			}
		}

		object _scaleMonitor;
		DependencyPropertyListener _selectedListener;
		bool _updatingSelected;

		#endregion ISelectable members
	}
}
