/*
 * Refreshes a control that hosts a sub panel, then everything inside it. After the base update it
 * re-measures the element if needed and finds the first FrontPanelRuntimeOwner in its visual tree.
 * It forces a complete dataspace update on that owner's executable function, then awaits a visual
 * update on each top-level proxy of the loaded controls on the owner's first FrontPanelCanvas. If
 * no hosted owner is found, only the base update and the measure check run.
 */
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataValues;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Base class for proxies of controls that host a sub panel.
    /// </summary>
    [HiddenInClassHierarchy]
    public class SubPanelBaseProxy : ControlProxy
    {
        /// <summary>
        /// Occurs when the visual should update.
        /// </summary>
        protected internal override async Task UpdateVisualAsync()
        {
            await base.UpdateVisualAsync();

            // Measuring with the current DesiredSize brings an invalidated measure up to date;
            // nothing happens when the measure is already valid.
            EnsureMeasureIsValid();

            var hostedRuntimeOwner = VisualTreeWalker.FindVisualChildren<FrontPanelRuntimeOwner>((UIElement)ProxiedObject).FirstOrDefault();
            if (hostedRuntimeOwner != null)
            {
                // The forced dataspace update runs inside the AllowCopyOnWrite scope, which is
                // disposed before any nested proxy is touched.
                using (NativeDataWrapperHelper.AllowCopyOnWrite())
                {
                    hostedRuntimeOwner.ExecutableFunction.Dataspace.Update(PeriodicUpdateCondition.ForceCompleteUpdate);
                }

                await UpdateVisualsOnNestedControlsAsync(hostedRuntimeOwner);
            }
        }

        private void EnsureMeasureIsValid()
        {
            var visual = (UIElement)ProxiedObject;
            if (!visual.IsMeasureValid)
            {
                visual.Measure(visual.DesiredSize);
            }
        }

        private async Task UpdateVisualsOnNestedControlsAsync(FrontPanelRuntimeOwner hostedRuntimeOwner)
        {
            var proxies = CreateProxiesForLoadedControls(hostedRuntimeOwner);

            foreach (var proxy in proxies)
            {
                // Each nested update is awaited before the next one starts, so nested controls
                // refresh one at a time in walk order.
                await proxy.UpdateVisualAsync();
            }
        }

        private IEnumerable<ControlProxy> CreateProxiesForLoadedControls(FrontPanelRuntimeOwner hostedRuntimeOwner)
        {
            var canvas = VisualTreeWalker.FindVisualChildren<FrontPanelCanvas>(hostedRuntimeOwner).FirstOrDefault();
            // Without a canvas there are no controls to walk, so no nested updates happen.
            if (canvas == null)
            {
                return Enumerable.Empty<ControlProxy>();
            }

            // Only controls reporting IsLoaded pass the filter, so unloaded controls get no proxy
            // and no update here.
            return VisualTreeProxyHelper.FindTopLevelControlProxies(hostedRuntimeOwner, canvas, control => control.IsLoaded);
        }
    }
}
