/*
 * Drives the palette's drag-and-drop behaviour and its image feedback. While elements are
 * selected, an image adorner follows the cursor, and it is removed when the pointer leaves or the
 * selection empties. A dropped string, on a category or on the palette itself, becomes a new leaf
 * named "Custom N" under that category. Dragging selected elements packs them into a data object,
 * and the completion callback resets the press state. LeafItems maps each leaf to its loaded
 * control so that selection changes can check or uncheck it.
 */
namespace NationalInstruments.SourceModel.Designer
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel.Composition;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Linq;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Input;
	using NationalInstruments.Core;
	using DragDrop = NationalInstruments.Core.DragDrop;
	using DataObject = System.Windows.DataObject;
	using DragDropEffects = System.Windows.DragDropEffects;
	using DragEventArgs = NationalInstruments.Core.DragEventArgs;
	using IDataObject = System.Windows.IDataObject;

	/// <inheritdoc />
	public partial class DesignerHierarchicalSingleBoxPalette
	{
		/// <summary>
		/// Obtains the required inherited property 'InternalPalette'. This is required because the palette elements (which are stored
		/// inside the itemsource collection) cannot directly communicate with this palette. If they could, this property would not
		/// be required.
		/// </summary>
		private DesignerHierarchicalSingleBoxPalette InternalPalette
		{
			// Reads the inherited value, so elements created inside the palette's tree resolve the
			// owning palette.
			get
				{
					return (DesignerHierarchicalSingleBoxPalette)UIElementHelpers.GetInheritedValue(this, InternalPaletteProperty);
				}

			set
				{
					this.SetValue(InternalPaletteProperty, value);
				}
		}

		/// <summary>
		/// Looked up again on each access and may be null when _mainContentGrid has no adorner
		/// layer above it, which is why Ensure and Remove check it.
		/// </summary>
		private AdornerLayer _adornerLayer
		{
			get
				{
					return AdornerLayer.GetAdornerLayer(_mainContentGrid);
				}
		}

		/// <summary>
		/// Filled by ItemLoaded, so a leaf whose control has not loaded yet is not in the map.
		/// </summary>
		private Dictionary<PaletteElementLeaf, SelectedItemControl> LeafItems { get; set; }

		internal Collection<PaletteElementCategory> IsExpanded { get; set; }

		private void AdjustImageAdorner(Point point)
		{
			if (!Options.SupportsDropImage)
			{
				return;
			}

			// Shifts the adorner 16 pixels left and up from the point, e.g. (100, 50) becomes (84,
			// 34); the position is set even when the adorner is not in the layer.
			_imageAdorner.Position = point.Offseted(-16, -16);
		}

		private void EnsureImageAdorner()
		{
			if (!Options.SupportsDropImage || _adornerLayer == null)
			{
				return;
			}

			// With one selected element its image is shown, with several the adorner keeps its
			// last image, and with none it is removed; the Parent check keeps the adorner from
			// being added twice.
			if (SelectedElements.Count() == 1)
			{
				_imageAdorner.SetImagePath(SelectedElements.First().ImagePath);
				if (_imageAdorner.Parent == null)
				{
					_adornerLayer.Add(_imageAdorner);
				}
			}
			else if (SelectedElements.Count() > 1)
			{
				if (_imageAdorner.Parent == null)
				{
					_adornerLayer.Add(_imageAdorner);
				}
			}
			else
			{
				RemoveImageAdorner();
			}
		}

		private void RemoveImageAdorner()
		{
			if (!Options.SupportsDropImage || _adornerLayer == null)
			{
				return;
			}

			_adornerLayer.Remove(_imageAdorner);
		}

		/// <summary>
		/// Depth-first over nested categories; leaves are skipped by OfType, so only categories
		/// refresh their display nodes.
		/// </summary>
		private void DoFullRefresh(PaletteElementCategory category)
		{
			category.RefreshDisplayNodes();
			foreach (var elem in category.Elements.OfType<PaletteElementCategory>())
			{
				DoFullRefresh(elem);
			}
		}

		/// <summary>
		/// Set a leaf item as checked.
		/// </summary>
		/// <param name="leaf"><see cref="PaletteElementLeaf"/> representing the item to check.</param>
		/// <param name="isChecked">Bool indicating whether item should be checked or unchecked.</param>
		private void SetChecked(PaletteElementLeaf leaf, bool isChecked)
		{
			SelectedItemControl item = null;
			// A leaf with no loaded control is silently skipped.
			if (LeafItems.TryGetValue(leaf, out item))
			{
				item.IsSelected = isChecked;
			}
		}

		#region event handlers

		private void ItemLoaded(object sender, RoutedEventArgs e)
		{
			var item = sender as SelectedItemControl;
			if (item != null)
			{
				var leafData = item.DataContext as PaletteElementLeaf;
				if (leafData != null)
				{
					// Assigning by indexer means a reloaded container replaces the earlier control
					// for the same leaf.
					LeafItems[leafData] = item;
				}
			}
		}

		#region master palette drop events

		private void DesignerPalette_MouseLeave(object sender, MouseEventArgs e)
		{
			RemoveImageAdorner();
		}

		private void DesignerPalette_DragEnter(object sender, DragEventArgs e)
		{
			EnsureImageAdorner();
		}

		private void DesignerPalette_DragLeave(object sender, DragEventArgs e)
		{
			RemoveImageAdorner();
		}

		private void DesignerPalette_DragOver(object sender, DragEventArgs e)
		{
			AdjustImageAdorner(e.GetPosition(this));
		}

		private void DesignerPalette_MouseEnter(object sender, MouseEventArgs e)
		{
			ProcessMouseEnter();
		}

		private void DropCreatePaletteElement(DragEventArgs e, PaletteElementCategory category)
		{
			if (category != null)
			{
				// The drop payload is read in the "System.String" format, the same format
				// ProcessMouseDragOver writes.
				ProcessDropCreatePaletteElement(e.Data.GetData("System.String") as string, category);
				e.Handled = true;
			}
		}

		private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
		{
		}

		#endregion

		#endregion event handlers

		internal void ProcessMouseEnter()
		{
			EnsureImageAdorner();
		}

		internal void ProcessMouseLeave()
		{
			RemoveImageAdorner();
		}

		internal void ProcessDropCreatePaletteElement(string data, PaletteElementCategory category)
		{
			if (category != null)
			{
				int index = 1;
				// Picks the lowest free number starting at 1, e.g. with "Custom 1" and "Custom 2"
				// taken, index ends at 3.
				while (UniqueIDMap.ContainsKey("Custom " + index.ToString(CultureInfo.CurrentCulture)))
				{
					index++;
				}

				string newPaletteElementName = "Custom " + index.ToString(CultureInfo.CurrentCulture);

				// The generated name fills three of the string arguments, and the dropped string
				// is passed as the data.
				PaletteElementLeaf newLeaf = new PaletteElementLeaf(
					newPaletteElementName,
					"Shell/Images/ni.png",
					newPaletteElementName,
					data,
					newPaletteElementName,
					.99);

				// The new leaf is attached under the category's UniqueId.
				AddPaletteElement(category.UniqueId, newLeaf, true, true);
			}
		}

		internal void CategoryDrop(object sender, DragEventArgs e)
		{
			// A drop proceeds only if its effects include Move; an effect of Copy alone returns
			// here.
			if ((e.Effects & DragDropEffects.Move) != DragDropEffects.Move)
			{
				return;
			}

			if (e.Data.GetDataPresent("System.String"))
			{
				FrameworkElement sourceElement = sender as FrameworkElement;
				if (sourceElement != null)
				{
					DropCreatePaletteElement(e, sourceElement.DataContext as PaletteElementCategory);
				}
			}
		}

		internal void OnDrop(object sender, DragEventArgs e)
		{
			if ((e.Effects & DragDropEffects.Move) != DragDropEffects.Move)
			{
				return;
			}

			if (e.Data.GetDataPresent("System.String"))
			{
				// A drop on the palette itself, outside any category, goes to the top element.
				DropCreatePaletteElement(e, PaletteBase.TopElement);
			}
		}

		internal void ProcessDragDropComplete()
		{
			// Clears selection and press state so the next press starts a new gesture.
			ClearSelection();
			_dragStartElement = null;
			_mouseDown = false;
		}

		internal void ProcessMouseDragOver(object sender, UIPosition mousePosition)
		{
			// A drag starts only once the platform's drag threshold is passed and a press was
			// recorded by ProcessMouseLeftButtonDown.
			if (PlatformMouse.UserStartedDrag(mousePosition) && _mouseDown)
			{
				(sender as FrameworkElement).ReleaseMouseCapture();
				DragInformation dragInformation = new DragInformation(SelectedElements.Select(elem => elem.Target), string.Empty, DragAction.Placement);
				// Two formats are offered: "PersistentObject" holds the DragInformation and
				// "System.String" holds the serialized elements.
				IDataObject dataObject = new DataObject("PersistentObject", dragInformation, true);
				dataObject.SetData("System.String", dragInformation.GenerateSerializedElements(), true);
				// DragDropComplete runs when the operation ends and resets the press state.
				DragDrop.PlatformDoDragDrop(sender as DependencyObject, dataObject, DragDropEffects.Copy | DragDropEffects.Scroll, DragDropComplete);
			}
		}
	}
}
