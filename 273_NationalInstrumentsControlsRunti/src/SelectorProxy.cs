using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Proxy for Selector control.
    /// </summary>
    [HiddenInClassHierarchy()]
    [HasLocalizableResources("SelectorProxy")]
    public class SelectorProxy : ControlProxy
    {
        /// <summary>
        /// Set once in Initialize; every DisabledIndexes read and write uses it to pack or unpack
        /// the native buffer.
        /// </summary>
        private string _disabledIndexesTypeDescriptor;

        /// <summary>
        /// Custom Diagram Type Id for the DisabledIndexes property
        /// </summary>
        public const string DisabledIndexesCustomDiagramTypeId = "SelectorProxy_DisabledIndexes";

        /// <inheritdoc />
        protected override ResizingMode ResizingMode { get { return ResizingMode.ScaleToContent; } }

        /// <inheritdoc />
        protected override void Initialize(ICompositionHost host, System.Windows.DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            // Must follow base.Initialize, since ProxiedObject is only read after the base has
            // attached the control.
            _disabledIndexesTypeDescriptor = RuntimeAttachedProperties.GetDisabledIndexesProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// The currently disabled indexes. The indexes of each disabled item.
        /// </summary>
        [CustomDiagramTypeId(DisabledIndexesCustomDiagramTypeId)]
        public long DisabledIndexes
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty(nameof(DisabledIndexes), _disabledIndexesTypeDescriptor).ToInt64();
                }
                // The getter returns a pointer to a native buffer, as a long, not the index list
                // itself.
                return InvokeGetter(() => ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_disabledIndexesTypeDescriptor, ((LVSelector)ProxiedObject).DisabledIndexes).ToInt64());
            }

            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(nameof(DisabledIndexes), _disabledIndexesTypeDescriptor, new IntPtr(value), false);
                    return;
                }
                // Unflattened before the setter runs, so the native buffer is read on the calling
                // thread and only the managed list goes into the callback.
                var value1 = (IEnumerable<int>)((IDotNetExecutionSupport)Owner.ExecutableFunction).UnflattenToManagedData(_disabledIndexesTypeDescriptor, new IntPtr(value));
                ForceInvokeSetter(() =>
                {
                    LVSelector selector = (LVSelector)ProxiedObject;
                    int numberOfSelectors = selector.SelectorInfoItemsSource.Count();
                    // Every index must lie in 0 to count - 1; with three items, index 3 or -1
                    // rejects the whole list and nothing is changed.
                    if (value1.Any(index => index < 0 || index >= numberOfSelectors))
                        throw new NIErrorException(1764);
                    selector.DisabledIndexes = value1;
                }, false, true, nameof(DisabledIndexes));
            }
        }

        /// <summary>
        /// Remove the disabled indexes that are out of range for the selector.
        /// Used when changing the size of the selector either via changing the number of items in an items source, or via the Items Source setter.
        /// </summary>
        protected void RemoveOutOfRangeDisabledIndexes(int itemCount)
        {
            LVSelector selector = (LVSelector)ProxiedObject;
            IEnumerable<int> existingDisabledIndexes = selector.DisabledIndexes;
            // Null stays null; with itemCount 2, {0, 2, 5} becomes {0}. ToArray takes a snapshot
            // so the control never holds a lazy query over its own old value.
            int[] disabledIndexesToSet = existingDisabledIndexes?.Where(index => index < itemCount).ToArray();
            selector.DisabledIndexes = disabledIndexesToSet;
        }
    }
}
