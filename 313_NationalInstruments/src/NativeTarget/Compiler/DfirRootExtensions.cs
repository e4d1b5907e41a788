using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Runtime;
using static NationalInstruments.SourceModel.SortableDataItemExtensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Extension class to hold runtime specific helpers.
    /// </summary>
    public static class DfirRootExtensions
    {
        /// <summary>
        /// Extracts a front panel from the specified target Dfir.
        /// </summary>
        public static ICompiledPanel GetFrontPanel(this DfirRoot targetDfir)
        {
            var runtimeFrontPanelProvider = RuntimeFrontPanelCompileHelper.GetRuntimeFrontPanelProvider(targetDfir);
            if (runtimeFrontPanelProvider == null)
            {
                return new CompiledFrontPanel();
            }
            return runtimeFrontPanelProvider.RuntimeFrontPanel;
        }

        /// <summary>
        /// Returns the static data item information for this vi. It has two useful pieces.
        /// 1) A mapping from data item name to pointer, specified by a native generic interface pointer.
        /// 2) A struct of the tree structure of the native data items.
        /// </summary>
        public static Tuple<Dictionary<string, int>, INativeDataItemStorage[]> GetDataItemInformation(this DfirRoot targetDfir)
        {
            var nameDataItemIndexMap = new Dictionary<string, int>();

            // create storage
            var dataItemStorage = new INativeDataItemStorage[targetDfir.DataItems.Count];
            // Indexes are assigned in the order the items are enumerated: inputs first, then
            // outputs. The runtime relies on the same order for calls.
            var currentDataItemIndex = 0;
            foreach (var dataItem in GetDataItemsInConnectorPaneOrder(targetDfir))
            {
                var localIndex = currentDataItemIndex;

                // If two items share a compiled name, the later index wins in the map, though both
                // still get storage.
                nameDataItemIndexMap[dataItem.CompiledName] = localIndex;
                dataItemStorage[localIndex] = GetStorageForDataItem(dataItem);
                currentDataItemIndex++;
            }

            return new Tuple<Dictionary<string, int>, INativeDataItemStorage[]>(nameDataItemIndexMap, dataItemStorage);
        }

        private static IEnumerable<DataItem> GetDataItemsInConnectorPaneOrder(DfirRoot vi)
        {
            // Sort dataItems to use them in the order we will pass them to the CallNode in the runtime.
            vi.DataItems.SortDataItemsInConnectorPaneOrder(out var inputs, out var outputs);

            // Outputs are appended after inputs. With 2 inputs and 1 output, the output gets index
            // 2.
            inputs.AddRange(outputs);
            return inputs;
        }

        private static INativeDataItemStorage GetStorageForDataItem(DataItem dataItem)
        {
            // Buffered data item
            if (dataItem.BufferSize > 1)
            {
                // Buffered items take precedence, so a buffer size above 1 skips both the refnum
                // mapping and the wrapper check.
                return new BufferedNativeDataItemStorage(GetSafeManagedType(dataItem), dataItem.BufferSize);
            }

            Type runtimeType;
            if (RefnumAttributes.HasRefnumAttribute(dataItem.DataType))
            {
                switch (RefnumAttributes.GetRefnumOrTag(dataItem.DataType))
                {
                    case RefnumOrTag.Refnum:
                        runtimeType = typeof(Refnum);
                        break;
                    case RefnumOrTag.String:
                        runtimeType = typeof(String);
                        break;
                    case RefnumOrTag.Tag:
                        runtimeType = typeof(TagRefnum);
                        break;
                    default:
                        // Any RefnumOrTag value not listed above is rejected here rather than
                        // being given a guessed storage type.
                        throw new ArgumentException("DataItem claims to be a refnum type, but we don't know how to handle it", nameof(dataItem));
                }
            }
            else
            {
                runtimeType = GetSafeManagedType(dataItem);
            }

            // Arrays that have bindings but no buffers are stored as interface pointers inside of wrapper that can be
            // converted easily to/from the unmanaged type.
            if (dataItem.BindingInfo?.Count > 0 && dataItem.BindingInfo.All(SupportsNativeDataWrapper(runtimeType)))
            {
                // The wrapper is used only when there is at least one binding and every binding's
                // moderator accepts the type. A binding without a moderator counts as not
                // accepting it.
                runtimeType = typeof(NativeDataWrapper);
            }

            return new BasicNativeDataItemStorage(runtimeType);
        }

        private static Type GetSafeManagedType(DataItem dataItem)
        {
            // For Complex and Double types, return C++-interconvertible numeric base class
            var managedType = PFTypes.ValriTorToRuntimeType(dataItem.DataType);
            // The check is for subclasses only, so a type that is exactly ComplexNumber or Number
            // is returned unchanged by the final return.
            if (managedType.IsSubclassOf(typeof(ComplexNumber)))
            {
                return typeof(ComplexNumber);
            }
            else if (managedType.IsSubclassOf(typeof(Number)))
            {
                return typeof(Number);
            }

            return managedType;
        }

        private static Func<DataItemBindingInfo, bool> SupportsNativeDataWrapper(Type managedType)
        {
            return bindingInfo =>
            {
                return bindingInfo.Moderator?.SupportsNativeDataWrapper(managedType) ?? false;
            };
        }
    }
}
