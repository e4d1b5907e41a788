/*
 * Collects the ControlProxy objects for the top-level controls under a visual. It walks the visual
 * tree for Controls that carry a non-empty proxy identifier and pass a caller filter, then maps
 * each one to the proxy its runtime owner gets or creates. The walk continues below a visual
 * unless that visual is a control with an identifier whose ControlProxy reports
 * CanContainNestedTopLevelControls as false. Visuals without an identifier are always walked
 * through. SubPanelBaseProxy uses this with an IsLoaded filter to find what to refresh inside a
 * hosted panel.
 */
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Helper type which determines what <see cref="ControlProxy"/>s should be returned when traversing the runtime visual tree.
    /// </summary>
    internal sealed class VisualTreeProxyHelper
    {
        /// <summary>
        /// Proxies come back in the order the tree walk yields their controls, with
        /// non-ControlProxy results dropped.
        /// </summary>
        public static IEnumerable<ControlProxy> FindTopLevelControlProxies(FrontPanelRuntimeOwner runtimeOwner, PlatformVisual ownerVisual, Func<Control, bool> filter)
        {
            var topLevelControls = FindTopLevelControls(runtimeOwner, ownerVisual, filter);
            var controlProxies = GetControlProxiesForControls(runtimeOwner, topLevelControls);

            return controlProxies;
        }

        private static IEnumerable<Control> FindTopLevelControls(FrontPanelRuntimeOwner runtimeOwner, PlatformVisual ownerVisual, Func<Control, bool> filter)
        {
            // The first lambda selects which controls are yielded; the last one decides, per
            // visual, whether the walk looks inside it.
            return VisualTreeWalker.FindVisualChildren<Control>(ownerVisual, control =>
                                                                    HasProxyIdentifier(control) && filter(control),
                                                                    false,
                                                                    visual =>
                                                                    {
                                                                        // Non-Control visuals and controls without an
                                                                        // identifier fall through to true, so the walk
                                                                        // passes through them to reach deeper controls.
                                                                        var control = visual.AsType<Control>();
                                                                        if (control != null && HasProxyIdentifier(control))
                                                                        {
                                                                            // If the visual itself has a proxy identifier AND it's proxy cannot contain nested, top level controls,
                                                                            // then it is NOT private class.
                                                                            var proxy = runtimeOwner.GetOrCreateControlProxyInfoForControl(visual).ControlReferenceProxy;
                                                                            // A proxy that is not a ControlProxy also falls
                                                                            // through to true and is descended into.
                                                                            if (proxy is not null && proxy is ControlProxy controlProxy)
                                                                                return controlProxy.CanContainNestedTopLevelControls;
                                                                        }

                                                                        return true;
                                                                    });
        }

        private static bool HasProxyIdentifier(Control control)
        {
            // A null or empty identifier both count as having no proxy identifier.
            return !String.IsNullOrEmpty(PanelProxyHelper.GetProxyIdentifier(control));
        }

        private static IEnumerable<ControlProxy> GetControlProxiesForControls(FrontPanelRuntimeOwner runtimeOwner, IEnumerable<Control> controls)
        {
            // OfType keeps only non-null ControlProxy instances, so other proxy kinds are skipped.
            // Select is deferred, so proxies are fetched only as the caller enumerates.
            return controls.Select(c => runtimeOwner.GetOrCreateControlProxyInfoForControl(c).ControlReferenceProxy)
                           .OfType<ControlProxy>()
                           .Where(proxy => proxy != null);
        }
    }
}
