using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a legend.
	/// </summary>
	/// <threadsafety static="true" instance="false"/>
	[TemplatePart(Name = ItemsControlPartName, Type = typeof(ItemsControl))]
	public class Legend : Control
	{
		private const string ItemsControlPartName = "PART_ItemsControl";

		/// <summary>
		/// Returns a value indicating whether the item should be displayed by the legend.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>True if the item should be displayed, false otherwise.</returns>
		protected virtual bool ItemsFilter(object item)
		{
			// UIElement items are hidden from the items control, so only data items such as plots
			// appear in the legend.
			return !(item is UIElement);
		}

		/// <summary>
		/// Gets the licenser that ensures that the caller is licensed to use the legend.
		/// </summary>
		internal virtual IProxyLicenser LicenseCheck()
		{
			return new WpfStandardLicenser(typeof(Legend));
		}

		private bool TryAdd<T>(object newSource, Func<T, IEnumerable> getEnumerable) where T : class
		{
			// Each matching source is wrapped in a CollectionContainer so the composite collection
			// tracks its changes rather than a snapshot.
			if (newSource is T asT)
			{
				var enumerable = NotifyCollectionChangedSimplifier.TrySimplify(getEnumerable(asT));

				_generatedItems.Add(new CollectionContainer
				{
					Collection = enumerable
				});
			}

			// Reports the type match even though the item was already added, letting callers chain
			// several attempts with |=.
			return newSource is T;
		}

		/// <summary>
		/// Initializes the metadata used by the Legend.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static Legend()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(Legend), new FrameworkPropertyMetadata(typeof(Legend)));
		}

		#region ItemsSource
		/// <summary>
		/// Identifies the <see cref="ItemsSource"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object),
			typeof(Legend), new PropertyMetadata(null, ItemsSourceChangedShim));

		[SuppressMessage("Microsoft.Design", "CA1823:Unused field '_itemsSourceChanged'.", Justification = "Moving to roslyn")]
		private readonly ScopedFlag _itemsSourceChanged = new ScopedFlag("Updating after ItemsSource changed.");

		/// <summary>
		/// Called when the <see cref="DependencyProperty"/> identified by <see cref="ItemsSourceProperty"/> changes.
		/// </summary>
		protected virtual void OnItemsSourceChanged(object oldValue, object newValue)
		{
			OnItemsSourceChanged();
		}

		private void OnItemsSourceChanged()
		{
			// Re-entrant calls while the flag is set are ignored, so changes raised during the
			// rebuild do not clear and refill the items a second time.
			if (_itemsSourceChanged.IsSet)
			{
				return;
			}

			using (_itemsSourceChanged.SetFlag())
			{
				// Generated items are rebuilt from scratch on every change; a null ItemsSource
				// leaves the legend empty.
				_generatedItems.Clear();

				if (ItemsSource is object newSource)
				{
					var wasAdded = false;
					// A source can implement several graph interfaces, and each match contributes
					// its own collection, so a graph may add both its plots and its input plots.
					wasAdded |= TryAdd<IQueryableGraph>(newSource, g => g.AllPlots);
					wasAdded |= TryAdd<IWritableGraph>(newSource, g => g.AllInputPlots);
					wasAdded |= TryAdd<ISupportChildren>(newSource, g => g.Children);

					// The plain IEnumerable case is tried only when no graph interface matched, so
					// a graph that is also enumerable is not listed twice.
					if (!wasAdded)
					{
						if (!TryAdd<IEnumerable>(newSource, e => e))
						{
							// Anything that is neither a graph nor a collection is shown as a
							// single item.
							_generatedItems.Add(newSource);
						}
					}
				}
			}
		}
		#endregion

		#region GlyphSize
		/// <summary>
		/// Identifies the <see cref="GlyphSize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GlyphSizeProperty = DependencyProperty.Register("GlyphSize",
			typeof(Size), typeof(Legend), new PropertyMetadata(new Size(20, 20)));
		#endregion

		#region GlyphBehavior
		/// <summary>
		/// Identifies the <see cref="GlyphBehavior"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GlyphBehaviorProperty = DependencyProperty.Register("GlyphBehavior",
			typeof(LegendGlyphBehavior), typeof(Legend), new PropertyMetadata(LegendGlyphBehavior.ToggleVisibility),
			DependencyPropertyCallbacks.IsValidEnum<LegendGlyphBehavior>);
		#endregion

		#region ItemsPanel
		/// <summary>
		/// Identifies the <see cref="ItemsPanel"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemsPanelProperty = ItemsControl.ItemsPanelProperty.AddOwner(typeof(Legend));
		#endregion

		#region ItemBackground
		/// <summary>
		/// Identifies the <see cref="ItemBackground"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemBackgroundProperty = DependencyProperty.Register("ItemBackground",
			typeof(Brush), typeof(Legend), new PropertyMetadata(null));
		#endregion

		#region Items
		private readonly NotifyingCollection<object> _items = new NotifyingCollection<object>();
		private readonly CompositeCollection _generatedItems = new CompositeCollection();

		private CollectionViewSynchronizer GeneratedItemsSynchronizer { get; } = new CollectionViewSynchronizer();

		/// <summary>
		/// Initializes a new instance of the <see cref="Legend"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The method is internal and licensing implementation should never call the base implementation.")]
		public Legend()
		{
			// Items is a read-only view over _items; _items is filled only by the synchronizer,
			// not by callers.
			Items = new ReadOnlyNotifyingCollection<object>(_items);

			// Licensing is verified before the synchronizer is wired, so an unlicensed legend
			// fails before any items are generated.
			InitializeInstance();
		}

		/// <summary>
		///	When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate.
		/// In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The previous part is kept so its binding and filter can be removed before the new
			// template part takes over.
			var oldItemsControl = ItemsControl;
			ItemsControl = GetTemplateChild(ItemsControlPartName) as ItemsControl;
			InitializeItemsControl(oldItemsControl, ItemsControl);
		}

		private void InitializeInstance()
		{
			this.VerifyLicense(LicenseCheck());

			// Generated items are unwrapped from proxies before they reach Items, so the legend
			// shows the underlying objects.
			GeneratedItemsSynchronizer.ItemConverter = Proxy.UnwrapTo<object>;
			GeneratedItemsSynchronizer.SourceFactory = _generatedItems;
			GeneratedItemsSynchronizer.TargetCollection = _items;
		}

		/// <summary>
		/// Gets the items that a <see cref="Legend"/> should display.
		/// </summary>
		public ReadOnlyNotifyingCollection<object> Items { get; }

		/// <summary>
		/// Gets or sets the items source.
		/// </summary>
		public object ItemsSource
		{
			get { return GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		private static void ItemsSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((Legend)d).OnItemsSourceChanged(e.OldValue, e.NewValue);
		}
		#endregion

		/// <summary>
		/// Gets or sets the size of the glyphs.
		/// </summary>
		public Size GlyphSize
		{
			get { return (Size)GetValue(GlyphSizeProperty); }
			set { SetValue(GlyphSizeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the behavior of the glyph.
		/// </summary>
		public LegendGlyphBehavior GlyphBehavior
		{
			get { return (LegendGlyphBehavior)GetValue(GlyphBehaviorProperty); }
			set { SetValue(GlyphBehaviorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="ItemsPanelTemplate"/> used to generate the <see cref="Panel"/> for the <see cref="ItemsControl"/>.
		/// </summary>
		public ItemsPanelTemplate ItemsPanel
		{
			get { return (ItemsPanelTemplate)GetValue(ItemsPanelProperty); }
			set { SetValue(ItemsPanelProperty, value); }
		}

		/// <summary>
		/// Gets or sets the background behind legend items.
		/// </summary>
		public Brush ItemBackground
		{
			get { return (Brush)GetValue(ItemBackgroundProperty); }
			set { SetValue(ItemBackgroundProperty, value); }
		}

		#region IsLabelHitTestVisible
		// Written new (declared in no part): 362's plot legend model writes it into the panel XAML (false, so that the
		// labels don't take the rows' selection) and its designer view model sets it, as the scale legend's own property.

		/// <summary>
		/// Identifies the <see cref="IsLabelHitTestVisible"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsLabelHitTestVisibleProperty = DependencyProperty.Register("IsLabelHitTestVisible",
			typeof(bool), typeof(Legend), new PropertyMetadata(true));

		/// <summary>
		/// Gets or sets whether the labels of the legend items take part in hit testing.
		/// </summary>
		public bool IsLabelHitTestVisible
		{
			get { return (bool)GetValue(IsLabelHitTestVisibleProperty); }
			set { SetValue(IsLabelHitTestVisibleProperty, value); }
		}
		#endregion

		#region Selected
		// Written new (declared in no part): 362's plot and scale view models mark the plot or scale a legend shows as
		// selected, and follow the mark to take a selection made in the legend.

		/// <summary>
		/// Identifies the Selected attached property: whether an item a legend shows (a plot, a scale) is selected in it.
		/// </summary>
		public static readonly DependencyProperty SelectedProperty = DependencyProperty.RegisterAttached("Selected",
			typeof(bool), typeof(Legend), new PropertyMetadata(false));

		/// <summary>
		/// Gets whether the item is selected in its legend.
		/// </summary>
		/// <param name="element">The item.</param>
		/// <returns>True if it is selected.</returns>
		public static bool GetSelected(DependencyObject element)
		{
			return (bool)element.GetValue(SelectedProperty);
		}

		/// <summary>
		/// Sets whether the item is selected in its legend.
		/// </summary>
		/// <param name="element">The item.</param>
		/// <param name="value">True to select it.</param>
		public static void SetSelected(DependencyObject element, bool value)
		{
			element.SetValue(SelectedProperty, value);
		}
		#endregion

		#region ItemsControl
		/// <summary>
		/// Gets the items control used to display the legend items.
		/// </summary>
		private ItemsControl ItemsControl { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
		private void InitializeItemsControl(ItemsControl oldItemsControl, ItemsControl newItemsControl)
		{
			if (oldItemsControl != null)
			{
				// Clearing the old part's binding and filter stops a discarded template from still
				// showing or filtering legend items.
				oldItemsControl.ClearValue(ItemsControl.ItemsSourceProperty);
				oldItemsControl.Items.Filter = null;
			}
			if (newItemsControl != null)
			{
				// The filter is set before the binding so the first items shown are already
				// filtered.
				newItemsControl.Items.Filter = ItemsFilter;
				// The binding passes through a NotifyCollectionChangedSimplifier, the same wrapper
				// TryAdd applies to generated collections.
				var bindingToItems = Create.Binding(this, nameof(Items), new NotifyCollectionChangedSimplifier());
				newItemsControl.SetBinding(ItemsControl.ItemsSourceProperty, bindingToItems);
			}
		}

		#region ItemBackgroundSource
		internal static readonly DependencyProperty ItemBackgroundSourceProperty = DependencyProperty.Register(
			nameof(ItemBackgroundSource), typeof(object), typeof(Legend), new PropertyMetadata(null));

		internal object ItemBackgroundSource
		{
			get { return GetValue(ItemBackgroundSourceProperty); }
			set { SetValue(ItemBackgroundSourceProperty, value); }
		}
		#endregion
		#endregion
	}
}
