using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Proxy class for <see cref="NationalInstruments.Controls.NIListBox"/>
	/// </summary>
	[HiddenInClassHierarchy]
	[HasLocalizableResources("ListboxProxy")]
	public class ListboxProxy : ListboxBaseProxy
	{
		/// <summary>
		/// This flag records whether Value carries an array of indices or a single index.
		/// </summary>
		private bool _isArrayType;
		private String _valueTypeDescriptor;
		private String _disabledIndexesTypeDescriptor;

		/// <summary>DisabledIndexes array flatten type id</summary>
		public const string DisabledIndexesCustomDiagramTypeId = "ListboxProxy_DisabledIndexes";

		protected override void Initialize(NationalInstruments.Composition.ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
		{
			base.Initialize(host, control, owner);

			// All three fields depend on ProxiedObject, so they must be read after base
			// initialization.
			_isArrayType = RuntimeAttachedProperties.GetIsArrayListValue(ProxiedObject);
			_valueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
			_disabledIndexesTypeDescriptor = RuntimeAttachedProperties.GetDisabledIndexesProxyTypeDescriptor(ProxiedObject);
		}

		/// <summary>Gets or sets the disabled indexes on the LabVIEW Block Diagram.</summary>
		[CustomDiagramTypeId(DisabledIndexesCustomDiagramTypeId)]
		public long DisabledIndexes
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					return this.GetHtmlProperty("DisabledIndexes", _disabledIndexesTypeDescriptor).ToInt64();
				}
				return InvokeGetter<Int64>(() =>
				{
					NIListBox listBox = (NIListBox)ProxiedObject;
					var unpackedBuffer = ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_disabledIndexesTypeDescriptor, listBox.DisabledIndexes);
					return unpackedBuffer.ToInt64();
				});
			}
			set
			{
				if (IsOnHtmlPanel)
				{
					this.InvokeSetPackedHtmlProperty("DisabledIndexes", _disabledIndexesTypeDescriptor, new IntPtr(value));
					return;
				}
				var executionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
				// Packed array flatten type
				IEnumerable<int> disabledIndexes = (IEnumerable<int>)executionSupport.UnflattenToManagedData(_disabledIndexesTypeDescriptor, new IntPtr(value));

				ForceInvokeSetter(() =>
				{
					NIListBox listBox = (NIListBox)ProxiedObject;
					int numberOfItems = listBox.Items.Count;
					// Each index must lie between 0 and the item count minus 1. A single bad index
					// rejects the whole set, and nothing is applied.
					if (disabledIndexes.Any(index => index < 0 || index >= numberOfItems))
					{
						throw new NIErrorException(ControlProxyErrorCodes.InvalidSelectorIndex);
					}
					else
					{
						listBox.DisabledIndexes = disabledIndexes;
					}
				// Pass false for the dynamic property because disabledIndexes is a static property. All other parameters are default.
				}, setterName: "DisabledIndexes");
			}
		}// DisabledIndexes

		/// <summary>Gets or sets the index or indexes of the items that are selected in the list box on the LabVIEW Block Diagram.</summary>
		[GetTypeForDynamicPropertySymbol("Value")]
		public object Value
		{
			get
			{
				if (IsOnHtmlPanel)
				{
					if (_isArrayType)
					{
						// In array mode the value is a native buffer address. In single mode it is
						// a plain Int32.
						return this.GetHtmlProperty("Value", _valueTypeDescriptor).ToInt64();
					}
					return this.GetHtmlProperty<Int32>("Value");
				}
				return InvokeGetter<object>(() =>
				{
					var listBox = (NIListBox)ProxiedObject;
					var indices = listBox.SelectedIndices;

					if (indices == null)
					{
						// With no selection, the result is an empty array buffer in array mode or -1 in
						// single mode.
						return _isArrayType ? (object)((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_valueTypeDescriptor, new object[0]).ToInt64() : -1;
					}

					if (_isArrayType)
					{
						var index = ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_valueTypeDescriptor, indices.Cast<object>().ToArray());
						return index.ToInt64();
					}
					else
					{
						// In single mode only the first selected index is reported, and -1 means
						// nothing is selected.
						return indices.Count > 0 ? indices.First() : -1;
					}
				});
			}
			set
			{
				if (IsOnHtmlPanel)
				{
					if (_isArrayType)
					{
						// In array mode, value holds a native buffer address as a long.
						this.SetPackedHtmlValueProperty("Value", _valueTypeDescriptor, new IntPtr((long)value));
					}
					else
					{
						this.SetPackedHtmlValueProperty("Value", value);
					}
					return;
				}
				int[] newIndices = null;
				if (_isArrayType)
				{
					var executionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
					// Fixed size, single dimension, integer array
					newIndices = (Int32[])executionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr((long)value));
				}
				else
				{
					// A single-selection value is wrapped as a one-element index array.
					newIndices = new int[] { (int)value };
				}

				// Pass false for the signaling parameter so that events are generated for all views, not just the one whose value changed.
				ForceInvokeSetter(() =>
				{
					// Value-changed events are suppressed while the selection is applied. Owner
					// may be null, and using on null is allowed.
					using (Owner?.DisableValueChangedEvents())
					{
						NIListBox listBox = (NIListBox)ProxiedObject;
						listBox.SelectedIndices = newIndices;
					}
				}, setterName: "Value");
			}
		}

		/// <summary>Sets the <see cref="Value"/> property on the LabVIEW Block Diagram with "signaling" suppressed.</summary>
		/// <remarks>
		/// Suppressing "signaling" means generating the appropriate change events for the 
		/// target control and only its associated terminal. This prevents the all generated controls from receiving 
		/// notifications after a change is made. This is important for breaking out of rebinding loops that can 
		/// occur if a diagram constant and a control are bound to a reference's value simulaneously.
		/// </remarks>
		[GetTypeForDynamicPropertySymbol("Value")]
		public object ValueSignaling
		{
			// The setter is called internally to update the reference when the control value changes so we don't
			//   have to suppress change events.
			set
			{
				if (value == null)
				{
					// User passed in <null> reference
					return;
				}
				if (IsOnHtmlPanel)
				{
					if (_isArrayType)
					{
						this.SetPackedHtmlValueSignalingProperty("Value", _valueTypeDescriptor, new IntPtr((long)value));
					}
					else
					{
						this.SetPackedHtmlValueSignalingProperty("Value", (int)value);
					}
					return;
				}
				int[] newIndices = null;
				if (_isArrayType)
				{
					var executionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
					// Single dimension, integer array
					newIndices = (Int32[])executionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr((long)value));
				}
				else
				{
					newIndices = new int[] { (int)value };
				}

				// Unlike Value, this setter does not disable value-changed events.
				ForceInvokeSetter(() => { ((NIListBox)ProxiedObject).SelectedIndices = newIndices; }, setterName: "ValueSignaling");
			}
		}

		protected override string GetNativePropertyName(string javaScriptPropertyName)
		{
			// The web control's "selectedIndexes" maps to this proxy's Value property.
			if (javaScriptPropertyName == "selectedIndexes")
			{
				return "Value";
			}
			return base.GetNativePropertyName(javaScriptPropertyName);
		}
	}
}
