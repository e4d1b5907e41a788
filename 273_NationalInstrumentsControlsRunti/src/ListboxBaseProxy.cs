using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Provides base functionality for proxies that represent list box controls.
	/// </summary>
	[HasLocalizableResources("ListboxBaseProxy")]
	public class ListboxBaseProxy : ControlProxy
	{
		/// <summary>
		/// This is the flatten type descriptor for the items array. It is captured once at
		/// initialization and used for both native copy and unflatten.
		/// </summary>
		private String _itemsTypeDescriptor;

		/// <summary>
		/// Items array flatten type id
		/// </summary>
		public const string ItemsCustomDiagramTypeId = "ListboxBaseProxy_Items";

		protected override void Initialize(NationalInstruments.Composition.ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
		{
			base.Initialize(host, control, owner);
			// The descriptor must be read after base initialization, because ProxiedObject is set
			// there.
			_itemsTypeDescriptor = RuntimeAttachedProperties.GetItemsProxyTypeDescriptor(ProxiedObject);
		}

		/// <summary>Gets or sets the items property on the LabVIEW Block Diagram.</summary>
		[CustomDiagramTypeId(ItemsCustomDiagramTypeId)]
		public long Items
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					return this.GetHtmlProperty("Items", _itemsTypeDescriptor).ToInt64();
				}
				return InvokeGetter<Int64>(() =>
				{
					NIListBox listBox = (NIListBox)this.ProxiedObject;
					// Items are converted to a string array before copying, because the native
					// buffer uses the string-array type descriptor.
					var managedData = PanelProxyHelper.ConvertIEnumerableToArrayString(listBox.Items);
					var unpackedBuffer = ((IDotNetExecutionSupport)this.Owner.ExecutableFunction).CopyToNativeBuffer(_itemsTypeDescriptor, managedData);
					return unpackedBuffer.ToInt64();
				});
			}
			set
			{
				if (IsOnHtmlPanel)
				{
					this.SetPackedHtmlValueProperty("Items", _itemsTypeDescriptor, new IntPtr(value));
					return;
				}
				var executionSupport = (IDotNetExecutionSupport)this.Owner.ExecutableFunction;
				// Packed array flatten type
				String[] itemsArray = (string[])executionSupport.UnflattenToManagedData(_itemsTypeDescriptor, new IntPtr(value));

				this.InvokeSetter(() =>
				{
					var listbox = (NIListBox)this.ProxiedObject;

					// invalidate the selections that are beyond the size of the new items list.
					if (listbox.SelectedIndices != null)
					{
						// Selections at or beyond the new item count are dropped. With a null
						// array every selection is dropped.
						listbox.SelectedIndices = listbox.SelectedIndices
							.Where(index => itemsArray == null ? false : index < itemsArray.Length)
							.ToList();
					}

					// Items are replaced in full rather than merged.
					listbox.Items.Clear();
					if (itemsArray != null)
					{
						listbox.Items.AddRange(itemsArray);
					}

					// DisabledIndexes needs to accommodate the new size of Items
					var disabledIndexes = listbox.DisabledIndexes?.Where(index => itemsArray == null ? false : index < itemsArray.Length).ToArray();

					// Layout is updated before the disabled indexes are reapplied to the new
					// items.
					listbox.UpdateLayout();
					listbox.DisabledIndexes = disabledIndexes;

					// This flag marks the item list as refreshed so that dependent views pick up
					// the change.
					RuntimeAttachedProperties.SetNIListBoxItemsRefresh(listbox, true);
				},
				"Items");
			}
		}// Items

		/// <summary>Gets or sets the offset, in Visible Items on the LabVIEW Block Diagram, between the top of the list and the visible portion of the list on the front panel.</summary>
		public UInt32 TopVisibleRow
		{
			get
			{
				if(IsOnHtmlPanel)
				{
					return this.GetHtmlProperty<UInt32>("TopVisibleRow");
				}
				
				return InvokeGetter<UInt32>(() =>
				{
					NIListBox listBox = (NIListBox)this.ProxiedObject;
					var scrollViewer = VisualTreeWalker.FindVisualChild<VirtualizingStackPanel>(listBox);
					// The panel's vertical offset counts rows in item units, so truncating it to
					// uint gives the top row.
					return (UInt32)scrollViewer.VerticalOffset;
				});
			}
			set
			{
				if(IsOnHtmlPanel)
				{
					this.InvokeSetPackedHtmlProperty("TopVisibleRow", value);
					return;
				}

				ForceInvokeSetter(() =>
				{
					NIListBox listBox = (NIListBox)this.ProxiedObject;
					// A row index equal to or beyond the count is rejected. With 5 items, only
					// rows 0 to 4 are valid.
					if (listBox.Items.Count <= value)
					{
						throw new NIErrorException(ControlProxyErrorCodes.InvalidVisibleCell);
					}
					else
					{
						ListBox lb = VisualTreeWalker.FindVisualChild<ListBox>(listBox);
						ScrollViewer sv = VisualTreeWalker.FindVisualChild<ScrollViewer>(lb);
						// Scrolling to the end first makes ScrollIntoView bring the target row to
						// the top rather than the bottom.
						sv.ScrollToEnd();
						lb.ScrollIntoView(lb.Items[(int)value]);
						lb.UpdateLayout();
					}
				}, setterName: "TopVisibleRow");
			}
		}//TopVisibleRow
	}
}
