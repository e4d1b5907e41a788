using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Exports instance functions that operate on control references.
    /// </summary>
    [StableApi]
    public static class ControlReferenceExports
    {
        /// <summary>
        /// This error code is raised for null or ownerless references passed to create or delete.
        /// </summary>
        internal const int InvalidReference = 363560;

        /// <summary>
        /// Locates panel information about a control using the control's model id
        /// </summary>
        /// <param name="modelId">Model identifier</param>
        /// <param name="executable">Executable</param>
        /// <returns>Panel information about the control.</returns>
        public static ControlReferenceProxy FindOrCreateControlReference(int modelId, IPanelExecutable executable)
        {
            // The result is null when the VI has no panel or no entry exists for the id.
            return FindOrCreateControlProxyInfo(modelId, executable)?.ControlReferenceProxy;
        }

        /// <summary>
        /// Locates panel information about a control using the control's model id
        /// </summary>
        /// <param name="modelId">Model identifier</param>
        /// <param name="executable">Executable</param>
        /// <returns>Panel information about the control.</returns>
        public static ControlProxyInfo FindOrCreateControlProxyInfo(int modelId, IPanelExecutable executable)
        {
            FrontPanelRuntimeOwner panelOwner = FindPanelForVI(executable);
            if (panelOwner == null)
            {
                return null;
            }

            // The signed model id is reinterpreted as uint. Runtime identifiers above int.MaxValue
            // round-trip through the int cast used by the other overload.
            return panelOwner.GetControlReferenceInfo((uint)modelId);
        }

        /// <summary>
        /// Locates panel information about a control using the control's model id
        /// </summary>
        /// <param name="panelObject">Control</param>
        /// <param name="executable">Executable</param>
        /// <returns>Panel information about the control.</returns>
        public static ControlProxyInfo FindOrCreateControlProxyInfo(PlatformVisual panelObject, IPanelExecutable executable)
        {
            return FindOrCreateControlProxyInfo(
                (int)FrontPanelViewProperties.GetRuntimeIdentifier(panelObject.AsPlatformSpecificView),
                executable);
        }

        /// <summary>
        /// Finds the panel owner for the VI.
        /// </summary>
        /// <param name="executable">VI to find panel owner for.</param>
        /// <returns>The panel owner belonging to the VI.</returns>
        /// <remarks>
        /// The current panel tracking mechanism supports only a single, non-detached conpane for each VI.
        /// </remarks>
        public static FrontPanelRuntimeOwner FindPanelForVI(IPanelExecutable executable)
        {
            if (executable == null)
            {
                return null;
            }

            // A null argument requests the VI's single panel, matching the one-conpane rule in the
            // remarks.
            var panel = executable.FindOrCreatePanel(null);
            if (panel == null)
            {
                return null;
            }
            // A hard cast is used, so a panel of any other type throws InvalidCastException
            // instead of returning null.
            return (FrontPanelRuntimeOwner)panel;
        }

        /// <summary>
        /// Creates a new control on the front panel.
        /// </summary>
        /// <param name="xaml">Xaml string for the new control.</param>
        /// <param name="left">X position of new control relative to panel top-left (or, if reference owned by a Group,
        /// within this control).</param>
        /// <param name="top">Y position of new control relative to panel top-left (or, if reference owned by a Group,
        /// within this control).</param>
        /// <param name="executable">Panel executable</param>
        /// <returns>Reference to the control that was created, or NULL if the operation failed.</returns>
        public static int CreateDynamicControl(string xaml, float left, float top, IPanelExecutable executable)
        {
            FrontPanelRuntimeOwner panelOwner = ControlReferenceExports.FindPanelForVI(executable);
            if (panelOwner == null)
            {
                // Zero is the reference returned when the VI has no panel. The Parent overload
                // throws in that case instead.
                return 0;
            }

            return panelOwner.CreateControl(xaml, null, left, top);
        }

        /// <summary>
        /// Creates a new control on the front panel.
        /// </summary>
        /// <param name="xaml">Xaml string for the new control.</param>
        /// <param name="left">X position of new control relative to panel top-left (or, if reference owned by a Group,
        /// within this control).</param>
        /// <param name="top">Y position of new control relative to panel top-left (or, if reference owned by a Group,
        /// within this control).</param>
        /// <param name="parent">The parent panel or container for this control</param>
        /// <returns>Reference to the control that was created, or NULL if the operation failed.</returns>
        public static int CreateDynamicControlOnParent(string xaml, float left, float top, ControlReferenceProxy parent)
        {
            if (parent == null)
            {
                throw new NIErrorException(ControlReferenceExports.InvalidReference);
            }

            FrontPanelRuntimeOwner panelOwner = parent.Owner;
            if (panelOwner == null)
            {
                throw new NIErrorException(ControlReferenceExports.InvalidReference);
            }
            // The parent's proxied object becomes the container, so left and top are relative to
            // it.
            return panelOwner.CreateControl(xaml, parent.ProxiedObject, left, top);
        }

        /// <summary>
        /// Gets the VI for the given control.
        /// </summary>
        /// <param name="control">Control to locate VI for.</param>
        /// <returns>The VI for the control, or NULL if not found.</returns>
        public static IPanelExecutable GetExecutableFromControl(ControlReferenceProxy control)
        {
            if (control == null || control.Owner == null)
            {
                return null;
            }

            return control.Owner.ExecutableFunction;
        }

        /// <summary>
        /// Deletes a control from the panel.
        /// </summary>
        /// <param name="control">Control to delete.</param>
        public static void DeleteDynamicControl(ControlReferenceProxy control)
        {
            if (control == null || control.Owner == null)
            {
                throw new NIErrorException(ControlReferenceExports.InvalidReference);
            }

            // Owner is null-checked above, as in CreateDynamicControlOnParent.
            control.Owner.DeleteControl(control);
        }
    }
}
