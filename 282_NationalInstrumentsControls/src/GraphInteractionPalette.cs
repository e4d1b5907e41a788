using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a collection of graph interaction buttons that can be bound to an interactive
	/// graph.
	/// </summary>
	[TemplatePart(Name = "PART_ButtonContainer", Type = typeof(Panel))]
	public class GraphInteractionPalette : Control
	{
		/// <summary>
		/// Retains the information about different types of invoke actions this palette
		/// could perform. This type is used by the <see cref="GraphInteractionPalette.PerformInteraction"/>
		/// action.
		/// </summary>
		private enum InvokeSource
		{
			/// <summary>
			/// The interaction tool button was clicked by mouse or keyboard.
			/// </summary>
			Click,
			/// <summary>
			/// The interaction tool button has been toggled. This could be by the keyboard or
			/// mouse, or programmatically through the <see cref="IInteractiveGraph.DefaultInteraction"/>
			/// property.
			/// </summary>
			Toggle
		}

		#region Public Events -------------------------------------------------
		/// <summary>
		/// Occurs before an interaction button (or toggle) is initialized. The button's default
		/// visibility (based on the support of the bound graph) and instantaneous behavior can
		/// be overridden by handling this event.
		/// </summary>
		public event EventHandler<GraphInteractionPaletteEventArgs> InteractionInitializing;

		/// <summary>
		/// Raises the <see cref="InteractionInitializing"/> event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="GraphInteractionPaletteEventArgs"/> that contains the event data.
		/// </param>
		/// <exception cref="ArgumentNullException">If <paramref name="e"/> is <see langword="null"/>.</exception>
		protected virtual void OnInteractionInitializing(GraphInteractionPaletteEventArgs e)
		{
			e.NotNull(nameof(e));

			InteractionInitializing.SafeInvoke(this, e);
		}

		/// <summary>
		/// Occurs before an <see cref="IInteractiveGraph"/>'s <see cref="IInteractiveGraph.DefaultInteraction"/>
		/// is changed in response to the button command. The button command can be canceled or
		/// redirected to a different interaction behavior by handling this event.
		/// </summary>
		public event EventHandler<GraphInteractionPaletteEventArgs> InteractionSelected;

		/// <summary>
		/// Raises the <see cref="InteractionSelected"/> event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="GraphInteractionPaletteEventArgs"/> that contains the event data.
		/// </param>
		/// <exception cref="ArgumentNullException">If <paramref name="e"/> is <see langword="null"/>.</exception>
		protected virtual void OnInteractionSelected(GraphInteractionPaletteEventArgs e)
		{
			e.NotNull(nameof(e));

			InteractionSelected.SafeInvoke(this, e);
		}
		#endregion
		#region Public Template Parts -----------------------------------------
		/// <summary>
		/// The panel the interaction buttons are added to.
		/// </summary>
		private Panel ButtonContainer { get; set; }
		#endregion

		#region Private Fields ------------------------------------------------
		readonly ScopedFlag _updatingInteraction = new ScopedFlag("Updating current graph interaction");

		readonly CollectionViewSynchronizer _interactionButtonsSynchronizer;

		readonly CollectionContainer _interactionsSourceContainer = new CollectionContainer();

		DependencyPropertyListener _defaultInteractionListener;

		ToggleButton _currentToolButton;

		readonly SingleItemCache<Pair<Size, FrameworkElement>, GraphInteractionArgs> _instantaneousArgs
			= new SingleItemCache<Pair<Size, FrameworkElement>, GraphInteractionArgs>(CreateInstantaneousArgs);
		#endregion

		#region Dependency Properties -----------------------------------------
		/// <summary>
		/// Identifies the <see cref="Graph"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GraphProperty;

		/// <summary>
		/// Identifies the <see cref="Orientation"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OrientationProperty;

		/// <summary>
		/// Identifies the <see cref="ButtonSize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ButtonSizeProperty;

		/// <summary>
		/// Identifies the <see cref="ButtonStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ButtonStyleProperty;

		/// <summary>
		/// Identifies the <see cref="InteractionsSource"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty InteractionsSourceProperty;
		#endregion

		#region Constructors --------------------------------------------------
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Initializes static members.")]
		static GraphInteractionPalette()
		{
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(GraphInteractionPalette),
				new FrameworkPropertyMetadata(typeof(GraphInteractionPalette)));

			GraphProperty =
				DependencyProperty.Register(
					nameof(Graph), typeof(IInteractiveGraph),
					typeof(GraphInteractionPalette),
					new PropertyMetadata(null, GraphChangedShim));
			OrientationProperty =
				DependencyProperty.Register(
					nameof(Orientation), typeof(Orientation),
					typeof(GraphInteractionPalette),
					new PropertyMetadata(Orientation.Horizontal),
					DependencyPropertyCallbacks.IsValidEnum<Orientation>);
			ButtonSizeProperty =
				DependencyProperty.Register(
					nameof(ButtonSize), typeof(Size),
					typeof(GraphInteractionPalette),
					new PropertyMetadata(new Size(20, 20)));
			ButtonStyleProperty =
				DependencyProperty.Register(
					nameof(ButtonStyle), typeof(Style),
					typeof(GraphInteractionPalette),
					new PropertyMetadata(null));
			InteractionsSourceProperty =
				DependencyProperty.Register(
					nameof(InteractionsSource), typeof(object),
					typeof(GraphInteractionPalette),
					new PropertyMetadata(typeof(GraphEditInteraction), InteractionsSourceChangedShim));

			KeyboardNavigation.IsTabStopProperty.OverrideMetadata(
				typeof(GraphInteractionPalette),
				new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GraphInteractionPalette"/> class.
		/// </summary>
		public GraphInteractionPalette()
		{
			// The source container must be filled before the synchronizer is built on top of it.
			UpdateInteractionsSourceCollection(InteractionsSource);

			_interactionButtonsSynchronizer =
				new CollectionViewSynchronizer
				{
					ItemConverter = i => CreateInteractionButton(i as GraphInteraction),
					SourceFactory = new CompositeCollection { _interactionsSourceContainer }
				};

			// Handlers are on the palette, so they catch events bubbling from every generated
			// button without per-button subscriptions.
			this.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnInteractionButtonClicked));
			this.AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(OnToolButtonChecked));
			this.AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(OnToolButtonUnchecked));
		}
		#endregion

		#region Public Properties ---------------------------------------------
		/// <summary>
		/// Gets or sets the graph the palette interacts with.
		/// </summary>
		public IInteractiveGraph Graph
		{
			get { return (IInteractiveGraph)GetValue(GraphProperty); }
			set { SetValue(GraphProperty, value); }
		}

		/// <summary>
		/// Gets or sets the orientation of the interaction buttons.
		/// </summary>
		public Orientation Orientation
		{
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}

		/// <summary>
		/// Gets or sets the size of the interaction buttons.
		/// </summary>
		public Size ButtonSize
		{
			get { return (Size)GetValue(ButtonSizeProperty); }
			set { SetValue(ButtonSizeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the style applied to the interaction buttons.
		/// </summary>
		public Style ButtonStyle
		{
			get { return (Style)GetValue(ButtonStyleProperty); }
			set { SetValue(ButtonStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the source of interactions shown in the palette. This can be a single
		/// interaction, an interaction type, or a collection of interactions.
		/// </summary>
		public object InteractionsSource
		{
			get { return GetValue(InteractionsSourceProperty); }
			set { SetValue(InteractionsSourceProperty, value); }
		}

		IEnumerable<ButtonBase> InteractionButtons =>
			ButtonContainer?.Children.OfType<ButtonBase>() ?? Enumerable.Empty<ButtonBase>();
		#endregion

		#region Template ------------------------------------------------------
		/// <summary>
		/// Applies the control template and connects the button container.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			Panel oldButtonContainer = ButtonContainer;
			ButtonContainer = GetTemplateChild("PART_ButtonContainer") as Panel;
			InitializeButtonContainer(oldButtonContainer, ButtonContainer);
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
		private void InitializeButtonContainer(Panel oldButtonContainer, Panel newButtonContainer)
		{
			// A fresh container is filled by the synchronizer only when it holds no buttons yet;
			// otherwise synchronization is detached and any existing buttons are just re-evaluated
			// against the graph.
			if (newButtonContainer != null && InteractionButtons.IsEmpty())
			{
				_interactionButtonsSynchronizer.TargetCollection = newButtonContainer.Children;
				IndicateCurrentInteraction(Graph?.DefaultInteraction);
				return;
			}

			// Detaching keeps the synchronizer from writing into a container that already has
			// other buttons or is gone.
			_interactionButtonsSynchronizer.TargetCollection = null;
			InitializeInteractionButtonsForGraph(Graph, false);
		}
		#endregion

		#region Property Change Handlers --------------------------------------
		private static void GraphChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((GraphInteractionPalette)d).OnGraphChanged((IInteractiveGraph)e.OldValue, (IInteractiveGraph)e.NewValue);
		}

		private static void InteractionsSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((GraphInteractionPalette)d).OnInteractionsSourceChanged(e.OldValue, e.NewValue);
		}

		private void OnInteractionsSourceChanged(object oldSource, object newSource)
		{
			UpdateInteractionsSourceCollection(newSource);
		}

		private void OnGraphChanged(IInteractiveGraph oldGraph, IInteractiveGraph newGraph)
		{
			if (oldGraph != null)
			{
				// Both subscriptions to the old graph are removed before hooking the new one so a
				// replaced graph no longer drives this palette.
				oldGraph.SupportedInteractionsChanged -= OnSupportedInteractionsChanged;
				if (_defaultInteractionListener != null)
				{
					_defaultInteractionListener.Changed -= OnGraphDefaultInteractionChanged;
					_defaultInteractionListener = null;
				}
			}

			if (newGraph != null)
			{
				InitializeInteractionButtonsForGraph(newGraph, true);
				newGraph.SupportedInteractionsChanged += OnSupportedInteractionsChanged;

				var graphObject = newGraph as DependencyObject;
				if (graphObject != null)
				{
					// The current tool is tracked only for graphs that are dependency objects;
					// other graphs are not followed after the initial sync.
					_defaultInteractionListener = new DependencyPropertyListener(graphObject, "DefaultInteraction");
					_defaultInteractionListener.Changed += OnGraphDefaultInteractionChanged;
				}
			}
		}

		private void OnSupportedInteractionsChanged(object sender, EventArgs e)
		{
			InitializeInteractionButtonsForGraph(sender.AssertType<IInteractiveGraph>(), false);
		}

		private void OnGraphDefaultInteractionChanged(object s, DependencyPropertyListenerChangedEventArgs e)
		{
			IndicateCurrentInteraction(Graph?.DefaultInteraction);
		}
		#endregion

		#region Interaction Buttons -------------------------------------------
		private static GraphInteraction TryGetInteraction(ButtonBase button)
		{
			return button?.Content as GraphInteraction ?? button?.DataContext as GraphInteraction;
		}

		private UIElement CreateInteractionButton(GraphInteraction interaction)
		{
			// A collapsed placeholder keeps the target list aligned one-to-one with the source
			// items while showing nothing for None or non-interaction items.
			if (interaction == null || interaction == GraphInteraction.None)
				return new FrameworkElement { Tag = interaction, Visibility = Visibility.Collapsed };

			bool unsupported;
			// A Button is made for instantaneous interactions and a ToggleButton for tools;
			// handlers of InteractionInitializing can change which one.
			ButtonBase button = GetInteractionInitializationInfo(Graph, interaction, out unsupported)
				? new Button().AssertType<ButtonBase>()
				: new ToggleButton();
			button.DataContext = interaction;
			button.SetBinding(StyleProperty, Create.Binding(this, ButtonStyleProperty, null, null, BindingMode.Default));
			SetButtonVisibility(button, unsupported);
			return button;
		}

		private bool GetInteractionInitializationInfo(IInteractiveGraph graph, GraphInteraction interaction, out bool unsupported)
		{
			// Without a graph there is nothing to ask about support, so every button is shown and
			// the interaction's own instantaneous flag decides the kind.
			if (graph == null)
			{
				unsupported = false;
				return interaction.IsInstantaneous;
			}

			var args = new GraphInteractionPaletteEventArgs(graph, interaction, interaction.IsInstantaneous)
			{
				Cancel = graph.IsUnsupportedInteraction(interaction)
			};
			OnInteractionInitializing(args);
			unsupported = args.Cancel;
			return args.IsInstantaneous;
		}

		private static void SetButtonVisibility(ButtonBase button, bool unsupported)
		{
			Visibility visibility = unsupported ? Visibility.Collapsed : Visibility.Visible;
			button.SafeSetCurrentValue(VisibilityProperty, visibility);
		}

		private void UpdateInteractionsSourceCollection(object source)
		{
			var interaction = source as GraphInteraction;
			// Tried in order: a single interaction, an EnumObject type (all its values), any
			// enumerable, else an empty list, so a null or unrecognised source shows no buttons.
			IEnumerable interactions =
				(interaction != null ? interaction.MakeEnumerable() : null)
				?? TryGetEnumObjectInteractions(source as Type)
				?? source as IEnumerable
				?? Default<GraphInteraction>.EmptyList;

			_interactionsSourceContainer.Collection = NotifyCollectionChangedSimplifier.TrySimplify(interactions);
		}

		private static IEnumerable<GraphInteraction> TryGetEnumObjectInteractions(Type type)
		{
			// Ordered tools first, then instantaneous actions; within each, by first letter, with
			// MouseUp-triggered ones before others sharing that letter, then by full name.
			if (!type.IsAssignableTo<EnumObject>())
				return null;

			return new NotifyingCollection<GraphInteraction>(
				EnumObject.GetValues(type)
					.OfType<GraphInteraction>()
					.OrderBy(i => i.IsInstantaneous ? 1 : 0)
					.ThenBy(i => i.Name[0])
					.ThenBy(i => i.Triggers == GraphInteractionTriggers.MouseUp ? 0 : 1)
					.ThenBy(i => i.Name))
				.SafeFreeze();
		}

		private void InitializeInteractionButtonsForGraph(IInteractiveGraph graph, bool regenerate)
		{
			if (graph == null)
				return;

			IList targetCollection = _interactionButtonsSynchronizer.TargetCollection;
			// Regeneration re-runs the synchronizer's converter so each button is rebuilt; Button
			// versus ToggleButton can only change by recreating it.
			if (regenerate && targetCollection != null)
			{
				_interactionButtonsSynchronizer.TargetCollection = null;
				_interactionButtonsSynchronizer.TargetCollection = targetCollection;
			}
			else
			{
				// Without regeneration the existing buttons stay and only visibility is updated,
				// so a handler's IsInstantaneous answer is ignored here.
				foreach (ButtonBase button in InteractionButtons)
				{
					GraphInteraction interaction = TryGetInteraction(button);
					if (interaction != null)
					{
						bool unsupported;
						GetInteractionInitializationInfo(graph, interaction, out unsupported);
						SetButtonVisibility(button, unsupported);
					}
				}
			}

			IndicateCurrentInteraction(graph.DefaultInteraction);
		}

		private void IndicateCurrentInteraction(GraphInteraction interaction)
		{
			// While a toggle from this palette is being pushed to the graph, the graph's change
			// notification comes back here; ignoring it keeps the button the user just checked
			// from being re-checked or unchecked mid-update. A null interaction leaves the current
			// check state as it is.
			if (_updatingInteraction.IsSet || interaction == null)
				return;

			var toolButton = InteractionButtons.FirstOrDefault(b => TryGetInteraction(b) == interaction) as ToggleButton;
			if (toolButton != _currentToolButton)
			{
				// Checking the new tool button is enough: its Checked handler unchecks the
				// previous button and records the new one as current, so returning here avoids
				// touching the old button twice.
				if (toolButton != null)
				{
					toolButton.IsChecked = true;
					return;
				}

				// No visible tool button matches the graph's interaction (for example an
				// instantaneous action or None), so the previously checked tool is cleared.
				if (_currentToolButton != null)
					_currentToolButton.IsChecked = false;
			}
		}
		#endregion

		#region Button Handlers -----------------------------------------------
		private void OnToolButtonChecked(object sender, RoutedEventArgs e)
		{
			ToggleButton toolButton = e.OriginalSource.AssertType<ToggleButton>();
			GraphInteraction interaction = TryGetInteraction(toolButton);
			if (interaction == null)
			{
				toolButton.IsChecked = false;
				return;
			}

			// Unchecking the previous button raises Unchecked, which would otherwise clear the
			// graph's interaction to None before the new one is applied; the flag makes that path
			// a no-op.
			using (_updatingInteraction.SetFlag())
			{
				if (_currentToolButton != null)
					_currentToolButton.IsChecked = false;

				_currentToolButton = toolButton;
				// When the check came from the graph itself (via IndicateCurrentInteraction), the
				// graph already has this interaction and nothing is sent back.
				if (interaction != Graph?.DefaultInteraction)
					PerformInteraction(Graph, interaction, InvokeSource.Toggle);
			}
		}

		private void UpdateCurrentInteraction(IInteractiveGraph graph, GraphInteraction interaction)
		{
			if (graph.DefaultInteraction == interaction)
				return;

			// TrySetFlag is used because this can run while the flag is already set by
			// OnToolButtonChecked; the graph change then echoes back without moving the check
			// state.
			using (_updatingInteraction.TrySetFlag())
				graph.DefaultInteraction = interaction;
		}

		private void OnToolButtonUnchecked(object sender, RoutedEventArgs e)
		{
			// Only the button recorded as current clears the graph; Unchecked raised on any other
			// toggle is ignored.
			if (e.OriginalSource != _currentToolButton)
				return;

			ClearCurrentInteraction(Graph);
			_currentToolButton = null;
		}

		private void ClearCurrentInteraction(IInteractiveGraph graph)
		{
			if (_updatingInteraction.IsSet)
				return;

			// The graph is reset to None only when it still holds this button's interaction, so a
			// tool chosen elsewhere is not overwritten.
			GraphInteraction currentInteraction = TryGetInteraction(_currentToolButton);
			if (graph != null && graph.DefaultInteraction == currentInteraction)
				UpdateCurrentInteraction(graph, GraphInteraction.None);
		}

		private void OnInteractionButtonClicked(object sender, RoutedEventArgs e)
		{
			ButtonBase button = e.OriginalSource.AssertType<ButtonBase>();
			GraphInteraction interaction = TryGetInteraction(button);
			if (interaction == null)
				return;

			// Toggle buttons also raise Click, but they are handled through Checked/Unchecked;
			// only plain buttons run a one-shot action here.
			if (!(button is ToggleButton))
				PerformInteraction(Graph, interaction, InvokeSource.Click);
		}

		private void PerformInteraction(IInteractiveGraph graph, GraphInteraction interaction, InvokeSource source)
		{
			if (graph == null)
				return;

			// A click requests a one-shot action and a toggle requests a persistent tool; handlers
			// of InteractionSelected may flip this or replace the interaction.
			bool isInstantaneous = source == InvokeSource.Click;
			var args = new GraphInteractionPaletteEventArgs(graph, interaction, isInstantaneous);
			OnInteractionSelected(args);
			if (args.Cancel)
				return;

			// Read after the event so that a handler's redirect to another interaction takes
			// effect.
			GraphInteraction selectedInteraction = args.Interaction;
			if (args.IsInstantaneous)
			{
				GraphInteractionArgs interactionArgs = GetInstantaneousArgs(graph);
				selectedInteraction.Execute(graph, interactionArgs);
				return;
			}

			UpdateCurrentInteraction(graph, selectedInteraction);
		}

		private static GraphInteractionArgs CreateInstantaneousArgs(Pair<Size, FrameworkElement> state)
		{
			Size plotAreaSize = state.Item1;
			FrameworkElement interactionVisual = state.Item2;
			// The pointer positions are all set to the plot area centre, e.g. a 200x100 area gives
			// (100, 50), so actions like zoom act about the middle.
			Point center = Create.Point(plotAreaSize.Width / 2, plotAreaSize.Height / 2);
			return new GraphInteractionArgs(PlotAreaMouseAction.None, interactionVisual, plotAreaSize, center, center, center);
		}

		private GraphInteractionArgs GetInstantaneousArgs(IInteractiveGraph graph)
		{
			Size plotAreaSize = graph.GetPlotAreaSize(false);
			// The previous visual is reused so that the cache key only changes when the plot area
			// size changes; a new element is made only on first use.
			FrameworkElement interactionVisual = _instantaneousArgs.LastItem?.InteractionVisual ?? new FrameworkElement();
			return _instantaneousArgs.GetItem(Create.Pair(plotAreaSize, interactionVisual));
		}
		#endregion
	}

	/// <summary>
	/// Contains the event data for both <see cref="GraphInteractionPalette.InteractionInitializing"/>
	/// and <see cref="GraphInteractionPalette.InteractionSelected"/> events.
	/// </summary>
	public class GraphInteractionPaletteEventArgs : CancelEventArgs
	{
		#region Public Properties -------------------------------------------
		/// <summary>
		/// Gets the graph involved in the interaction.
		/// </summary>
		public IInteractiveGraph Graph { get; private set; }

		GraphInteraction _interaction;
		/// <summary>
		/// Gets or sets the interaction involved in the event.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// If <paramref name="value"/> is <see langword="null"/>.
		/// </exception>
		public GraphInteraction Interaction
		{
			get { return _interaction; }
			// A null interaction is rejected, so a redirect in InteractionSelected can never leave
			// the value empty.
			set { _interaction = value.NotNull(nameof(value)).Value; }
		}

		/// <summary>
		/// Gets or sets a flag that discerns clicks from toggle events. A click event will
		/// perform an interaction on the current graph. A toggle event will configure the
		/// graph to handle a tool action or behavior as the selected interaction.
		/// </summary>
		public bool IsInstantaneous { get; set; }
		#endregion

		#region "Constructor" -----------------------------------------------
		/// <summary>
		/// Initializes a new <see cref="GraphInteractionPaletteEventArgs"/> instance.
		/// </summary>
		/// <param name="graph">
		/// The <see cref="IInteractiveGraph"/> involved in the interaction.
		/// </param>
		/// <param name="interaction">
		/// The <see cref="GraphInteraction"/> that the event data concerns.
		/// </param>
		/// <param name="isInstantaneous">
		/// A flag distinguishing toggled interactions from clicked interactions.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// If <paramref name="graph"/> is <see langword="null"/>.
		/// If <paramref name="interaction"/> is <see langword="null"/>.
		/// </exception>
		public GraphInteractionPaletteEventArgs(IInteractiveGraph graph, GraphInteraction interaction, bool isInstantaneous)
		{
			graph.NotNull(nameof(graph));
			interaction.NotNull(nameof(interaction));

			this.Graph = graph;
			Interaction = interaction;
			IsInstantaneous = isInstantaneous;
		}
		#endregion

		#region Object Overrides --------------------------------------------
		/// <summary>
		/// Formats the event data as a string.
		/// </summary>
		/// <returns>Returns a <see cref="String"/> providing debugging information.</returns>
		/// <seealso cref="Object.ToString"/>
		public override string ToString()
		{
			return
				"{0}: Interaction={1}, IsInstantaneous={2}, Cancel={3}"
				.FormatWithCurrentCulture(this.GetType().GetDisplayName(), Interaction, IsInstantaneous, Cancel);
		}
		#endregion
	}
}
