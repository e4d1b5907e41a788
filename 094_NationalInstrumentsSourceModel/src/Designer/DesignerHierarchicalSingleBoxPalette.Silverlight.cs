/*
 * Builds the palette control, exported through MEF with a new instance per import. The constructor
 * sets up the image adorner and the drop handlers and sets the inherited property that lets
 * generated element containers reach the palette. Left presses on leaf buttons select elements,
 * with Ctrl toggling, and moves with the button held can start a drag. Escape clears the selection
 * and Delete removes dirty selected leaves. Option and layout changes choose the item template
 * again and rebind a single-root items source.
 */
namespace NationalInstruments.SourceModel.Designer
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.ComponentModel.Composition;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Input;
	using System.Windows.Threading;
	using System.Xml;
	using NationalInstruments;
	using NationalInstruments.Core;
	using DragDrop = NationalInstruments.Core.DragDrop;
	using DragDropEffects = System.Windows.DragDropEffects;
	using DragEventArgs = NationalInstruments.Core.DragEventArgs;

	[Export(typeof(DesignerHierarchicalSingleBoxPalette))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public partial class DesignerHierarchicalSingleBoxPalette : DesignerPalette
	{
		/// <summary>
		/// A set of inherited properties that allow the leaf palette elements to communicate with the
		/// 'DesignerHierarchicalSingleBoxPalette'. This is a work around because the palette elements are placed by a 'ItemContainerGenerator'.
		/// </summary>
		public static readonly DependencyProperty InternalPaletteProperty =
			DependencyProperty.RegisterAttached("InternalPalette", typeof(DesignerHierarchicalSingleBoxPalette), typeof(DesignerHierarchicalSingleBoxPalette),
			new FrameworkPropertyMetadata(null,
			FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Set on a left press and cleared on release or when a drag completes.
		/// </summary>
		private PaletteElement _dragStartElement; 
		private DesignerPaletteImageAdorner _imageAdorner;
		/// <summary>
		/// True from a left press until release or drag completion; ProcessMouseDragOver needs it
		/// to start a drag.
		/// </summary>
		private bool _mouseDown;

		/// <summary>
		/// Initializes a new instance of the <see cref="DesignerHierarchicalSingleBoxPalette"/> class.
		/// </summary>
		public DesignerHierarchicalSingleBoxPalette()
		{
			// Created first so ItemLoaded and SetChecked always have a dictionary to use.
			LeafItems = new Dictionary<PaletteElementLeaf, SelectedItemControl>();
			InitializeComponent();
			// Set on the palette with the Inherits option so descendants read it through
			// GetInheritedValue.
			InternalPalette = this;
			// Must follow InitializeComponent, which creates _mainContentGrid.
			_imageAdorner = new DesignerPaletteImageAdorner(_mainContentGrid);
			
			// The drop image adorner should never catch a MouseOver (esp. Drag-Drop) event
			_imageAdorner.IsHitTestVisible = false;

			// Drop handling is registered through NationalInstruments.Core.DragDrop, not the WPF
			// events.
			DragDrop.SetAllowDrop(this, true);
			DragDrop.AddDropHandler(this, OnDrop);
			DragDrop.AddDragEnterHandler(this, DesignerPalette_DragEnter);
			DragDrop.AddDragLeaveHandler(this, DesignerPalette_DragLeave);
			DragDrop.AddDragOverHandler(this, DesignerPalette_DragOver);			
		}

		/// <inheritdoc />
		protected override void OnOptionsChanged()
		{
			base.OnOptionsChanged();
			SetTemplates(false);
		}

		/// <inheritdoc />
		protected override void OnPaletteLayoutChanged()
		{
			base.OnPaletteLayoutChanged();
			SetTemplates(false);
		}

		/// <inheritdoc />
		protected override void OnSelectedElementsChanged(NotifyCollectionChangedEventArgs e)
		{
			base.OnSelectedElementsChanged(e);
			// Added leaves are checked and removed leaves unchecked; categories in the change are
			// skipped by OfType.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (var elem in e.NewItems.OfType<PaletteElementLeaf>())
					{
						SetChecked(elem, true);
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (var elem in e.OldItems.OfType<PaletteElementLeaf>())
					{
						SetChecked(elem, false);
					}
					break;
				case NotifyCollectionChangedAction.Replace:
					throw new NotImplementedException("Not implemented");
				case NotifyCollectionChangedAction.Reset:
					throw new NotImplementedException("Not implemented.");
			}

			// The adorner is re-evaluated after each selection change, e.g. deselecting the last
			// element removes it.
			EnsureImageAdorner();
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "position", Justification = "TODO")]
		internal void ProcessMouseLeftButtonDown(PaletteElement sender, UIPosition position)
		{
			_mouseDown = true;
			_dragStartElement = sender;

			if (_dragStartElement != null)
			{
				// Ctrl-Click allows selection of multiple elements
				if (Keyboard.Modifiers.Equals(ModifierKeys.Control))
				{
					PaletteElementLeaf element = _dragStartElement as PaletteElementLeaf;
					if (SelectedElements.Contains(element))
					{
						RemoveSelectedItem(element);
					}
					else
					{
						AddSelectedItem(element);
					}
				}
				else
				{
					ClearSelection();
					AddSelectedItem(_dragStartElement as PaletteElementLeaf);
				}
			}
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "TODO")]
		internal void ProcessMouseLeftButtonUp(PaletteElementLeaf sender)
		{
			_dragStartElement = null;
			_mouseDown = false;
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "leftButtonPressed", Justification = "TODO")]
		internal void ProcessMouseMove(bool leftButtonPressed, Point newPosition)
		{
			AdjustImageAdorner(newPosition);
		}

		/// <inheritdoc />
		protected override void SetupViewComponents()
		{
			// The only path that asks for a full recursive refresh; option and layout changes only
			// rebind.
			SetTemplates(true);
		}

		private void DesignerPalette_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key.Equals(Key.Escape))
			{
				ClearSelection();
			}

			if (e.Key.Equals(Key.Delete))
			{
				bool refresh = false;
				// Copied to an array because RemoveSelectedItem changes SelectedElements during
				// the loop.
				PaletteElementLeaf[] copy = SelectedElements.ToArray();

				foreach (PaletteElementLeaf leaf in copy)
				{
					// Only leaves marked Dirty are deleted, from both PaletteBase and this
					// palette.
					if (leaf.Dirty == true)
					{
						PaletteBase.RemovePaletteElement(leaf.UniqueId);
						RemovePaletteElement(leaf.UniqueId);
						RemoveSelectedItem(leaf);
						refresh = true;
					}
				}

				if (refresh == true)
				{
					// Views are rebuilt once after the loop, and only if something was removed.
					RefreshViews(true);
				}
			}
		}

		private void DesignerPalette_MouseMove(object sender, MouseEventArgs e)
		{
			ProcessMouseMove(false, e.GetPosition(this));
		}

		private void DragDropComplete(DragDropEffects effects)
		{
			ProcessDragDropComplete();
		}

		private void ExpanderWithDrop_Collapsed(object sender, RoutedEventArgs e)
		{
			var element = (sender as FrameworkElement).DataContext as PaletteElementCategory;
			// IsExpanded tracks which categories are currently expanded.
			IsExpanded.Remove(element);
		}

		private void ExpanderWithDrop_Expanded(object sender, RoutedEventArgs e)
		{
			var element = (sender as FrameworkElement).DataContext as PaletteElementCategory;
			IsExpanded.Add(element);
		}

		private void LeafButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			FrameworkElement element = sender as FrameworkElement;
			if (element == null)
			{
				return;
			}
			
			// Capture keeps MouseMove arriving after the cursor leaves the button, which the drag
			// start and the bounds check below rely on.
			element.CaptureMouse();
			this.PlatformRecordMouseEvent(e);
			ProcessMouseLeftButtonDown(element.DataContext as PaletteElementLeaf, new UIPosition());
		}

		private void LeafButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			FrameworkElement element = sender as FrameworkElement;
			if (element != null)
			{
				ProcessMouseLeftButtonUp(element.DataContext as PaletteElementLeaf);
				element.ReleaseMouseCapture();
			}
		}

		private void LeafButton_MouseMove(object sender, MouseEventArgs e)
		{
			this.PlatformRecordMouseEvent(e);
			UIPosition position = new UIPosition(sender as FrameworkElement, e);
			ProcessMouseDragOver(sender, position);

			// When the cursor leaves the palette, remove _imageAdorner
			Rect paletteBounds = new Rect(0, 0, ActualWidth, ActualHeight);
			if (!paletteBounds.Contains(e.GetPosition(this)))
			{
				RemoveImageAdorner();
			}
		}

		private void RefreshViews(bool fullRefresh)
		{
			if (fullRefresh)
			{
				DoFullRefresh(PaletteBase.TopElement);
			}

			// Clearing ItemsSource before assigning a new one-item collection makes the control
			// regenerate its items, with the top element as the only root.
			PaletteItemsControl.ItemsSource = null;
			Collection<PaletteElement> elements = new Collection<PaletteElement>();
			elements.Add(PaletteBase.TopElement);
			PaletteItemsControl.ItemsSource = elements;
		}

		private void SetTemplates(bool refreshElements)
		{
			// The template is chosen by layout from Resources; the as-cast gives null when the key
			// is missing or is not a DataTemplate.
			if (Options.Layout == PaletteLayout.Horizontal)
			{
				PaletteItemsControl.ItemTemplate = Resources["TopElementVertical"] as DataTemplate;
			}
			else
			{
				PaletteItemsControl.ItemTemplate = Resources["TopElementHorizontal"] as DataTemplate;
			}

			RefreshViews(refreshElements);
		}
	}
}
