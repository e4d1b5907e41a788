namespace NationalInstruments.Controls.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Json;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using System.Windows;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PackedData;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// Proxy for Tree Base, should not be used directly
    /// </summary>
    [HasLocalizableResources("TreeControlBaseProxy")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Proxies are generally a balance of many concepts.", Scope = "type", Target = "NationalInstruments.Controls.Runtime.TreeControlBaseProxy")]
    public class TreeControlBaseProxy : ControlProxy
    {
        /// <summary>
        /// Cached once in Initialize, so it is null until Initialize has run and every
        /// ColumnHeaders access depends on that order.
        /// </summary>
        private string _columnHeadersTypeDescriptors;

        #region ColumnHeadersCustomDiagramTypeId

        /// <summary>
        /// ColumnHeadersCustomDiagramTypeId Id for referencing the custom diagram in code.
        /// </summary>
        [SuppressMessage("Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Int is not a type here.")]
        public const string ColumnHeadersCustomDiagramTypeId = "TreeControlBaseProxy_ColumnHeaders";
        #endregion

        /// <summary>
        /// Initializes the proxy, must be called after construction, but before any other call.
        /// </summary>
        /// <param name="host">Composition Host.</param>
        /// <param name="control">The WPF control.</param>
        /// <param name="owner">The RuntimeOwner this control belongs to.</param>
        protected override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            // The descriptor is read from an attached property on the proxied control, so it must
            // already be set on the control when the proxy is initialized.
            _columnHeadersTypeDescriptors = RuntimeAttachedProperties.GetColumnHeadersProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Updates the visual tree after a batch update.
        /// </summary>
        protected override Task UpdateVisualAsync()
        {
            // The cast assumes every control behind this proxy is a HybridControl.
            return ((HybridControl)ProxiedObject).UpdateVisualAsync();
        }

        #region ColumnHeaders

        /// <summary>
        /// Gets or sets ColumnHeaders.
        /// </summary>
        [CustomDiagramTypeId(TreeControlBaseProxy.ColumnHeadersCustomDiagramTypeId)]
        public long ColumnHeaders
        {
            // Both branches return a native buffer address as a long; on desktop the managed
            // string array is copied into a new native buffer each time it is read.
            get => IsOnHtmlPanel
                ? GetHtmlProperty("ColumnHeaders", _columnHeadersTypeDescriptors).ToInt64()
                : InvokeGetter(() => ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_columnHeadersTypeDescriptors, ((TreeControl)ProxiedObject).ColumnHeaders).ToInt64());

            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty("ColumnHeaders", _columnHeadersTypeDescriptors, new IntPtr(value), false);
                    return;
                }

                // The unflatten runs before the setter is queued, so a buffer that cannot be read
                // fails on the calling thread before the control is touched.
                var realExecutable = ((IDotNetExecutionSupport)Owner.ExecutableFunction);
                // The result is discarded; the same buffer is unflattened again inside the setter,
                // so value must still point at valid data when the queued setter runs.
                _ = (string[])realExecutable.UnflattenToManagedData(
                    _columnHeadersTypeDescriptors,
                    new IntPtr(value));
                // The setter blocks the caller until the control has taken the new headers.
                AsyncHelpers.SynchronouslyWait(InvokeSetterAsync(async () =>
                {
                    ((TreeControl)ProxiedObject).ColumnHeaders =
                        (string[])realExecutable.UnflattenToManagedData(
                            _columnHeadersTypeDescriptors,
                            new IntPtr(value));
                    return true;
                }));
            }
        }
        #endregion

        #region Open Method

        /// <summary>
        /// Opens the data file with the given path.
        /// </summary>
        /// <param name="path">The path of the data file to open.</param>
        public void Open([Optional]string path)
        {
            // The caller blocks until the open finishes, so a failure surfaces as an exception on
            // the calling thread.
            AsyncHelpers.SynchronouslyWait(InvokeMethod(async () =>
            {
                if (IsOnHtmlPanel)
                {
                    // On web panels the result of the script call is not checked, so error 1136 is
                    // raised only on desktop.
                    await InvokeHtmlControlFunctionAsync("open", new[] { path });
                }
                else if (!await ((TreeControl)ProxiedObject).OpenAsync(path))
                {
                    // Error 1136 is the only signal for a failed open; the reason for the failure
                    // is not passed on.
                    throw new NIErrorException(1136);
                }
            }));
        }

        #endregion Open Method

        #region Close Method

        /// <summary>
        /// Closes the data file with the given path.
        /// </summary>
        /// <param name="path">The path of the data file to close.</param>
        public void Close([Optional]string path)
        {
            // The caller blocks until the close finishes, and as with Open only the desktop path
            // reports a failure.
            AsyncHelpers.SynchronouslyWait(InvokeMethod(async () =>
            {
                if (IsOnHtmlPanel)
                {
                    await InvokeHtmlControlFunctionAsync("close", new[] { path });
                    return;
                }

                // A false result from CloseAsync means the file was not closed and becomes error
                // 1136.
                var status = await ((TreeControl)ProxiedObject).CloseAsync(path);

                if (!status)
                {
                    throw new NIErrorException(1136);
                }
            }));
        }

        #endregion Close Method

        #region Convert Json Helper methods

        /// <summary>
        /// Converts the given JSON string to an array of strings.
        /// </summary>
        /// <param name="jsonString">The array as a JSON string.</param>
        /// <returns>The corresponding array of strings.</returns>
        protected string[] ConvertJsonToStringArray(string jsonString)
        {
            // Parse throws on text that is not valid JSON; it is not caught here.
            JsonValue parsedJsonArray = JsonValue.Parse(jsonString);

            List<string> stringCollection = new List<string>();

            // Any JSON value that is not an array gives an empty result rather than an error.
            if (parsedJsonArray.JsonType == JsonType.Array)
            {
                for (int i = 0; i < parsedJsonArray.Count; i++)
                {
                    JsonValue item = parsedJsonArray[i];
                    // The explicit cast throws if an element is not a JSON string, for example a
                    // number or an object.
                    stringCollection.Add((string)item);
                }
            }

            return stringCollection.ToArray();
        }
        #endregion Convert Json Helper methods
    }
}
