namespace NationalInstruments.Controls.Runtime
{
    using System.Json;
    using System.Windows;
    using NationalInstruments.Core;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// Event behavior for TreeTItemClosedEventBehavior and TreeItemOpenedEventBehavior.
    /// </summary>
    public abstract class TreeItemFoldingChangedEventBehavior : EventBehaviorManager
    {
        private static readonly string LocationKey = "Location";
        private static readonly string DataKey = "Data";

        /// <summary>
        /// Event index id to use in reference to OccurEventAsync in RuntimeHelpers.
        /// </summary>
        protected abstract uint EventIndexId { get; }

        /// <inheritdoc/>
        public override void ControlEventOccurred(JsonObject htmlEventData)
        {
            // Missing keys reach the converters as null.
            string location = GetLocation(htmlEventData);
            object data = GetData(htmlEventData);
            RaiseEvent(location, data);
        }

        /// <summary>
        /// Event handler for when row data is actually changed.
        /// </summary>
        protected void OnFoldingChanged(object sender, TreeFoldingChangedEventArgs args)
        {
            // The data arrives as a string holding packed data, which is unpacked below using the
            // element type descriptor.
            string packedData = (string)args.Data;
            string typeDescriptors = RuntimeAttachedProperties.GetTreeElementProxyTypeDescriptor((DependencyObject)sender);

            // If the panel is not a FrontPanelRuntimeOwner, null executables are passed to the
            // unpacking helper.
            var executable = RuntimePanel is FrontPanelRuntimeOwner owner ? owner.ExecutableFunction : null;
            IPackedDataExecutionSupport packedExecutable = executable as IPackedDataExecutionSupport;
            IDotNetExecutionSupport dotNetExecutable = executable as IDotNetExecutionSupport;

            string location = args.Location;
            object data = TreeControlRuntimeHelpers.UnpackFromSharedMemoryIntoManagedObject(packedData, typeDescriptors, packedExecutable, dotNetExecutable);

            RaiseEvent(location, data);
        }

        private string GetLocation(JsonObject htmlEventData)
        {
            JsonValue location;
            // A missing Location key gives a null location rather than an error.
            htmlEventData.TryGetValue(LocationKey, out location);
            return (string)location;
        }

        private object GetData(JsonObject htmlEventData)
        {
            JsonValue jsonRowData;
            htmlEventData.TryGetValue(DataKey, out jsonRowData);
            // A missing Data key passes null to the converter, which then fails on its object
            // cast.
            return TreeControlRuntimeHelpers.ConvertJsonRowDataToClusterData(jsonRowData);
        }

        private void RaiseEvent(string location, object data)
        {
            // To make these c# structs easy for JavaScript to handle and copy we need a class-like
            // type. the best way to do that is have an anonymous rwdata type. BUT THE COMPILER has a
            // bug that means it won't generate a type for the anonymous types below. So we must create
            // a named nested struct.
            TreeFoldingChangedEventNativeData contextDataStruct = new TreeFoldingChangedEventNativeData
            {
                Control = (uint)ControlReference,
                Location = location,
                Data = data,
            };

            // The event is raised without waiting for it, so any failure inside OccurEventAsync is
            // not seen by the caller.
            AsyncHelpers.IgnoreAwait(OccurEventAsync(EventIndexId, contextDataStruct));
        }

        /// <summary>
        /// This is a named struct because the fields must be in a type that script code can copy.
        /// </summary>
        private struct TreeFoldingChangedEventNativeData
        {
            public uint Control;
            public string Location;
            public object Data;
        }
    }
}
