/*
 * Static design-time helpers. One runs the auto-format dialog and applies the chosen format.
 * Others test whether a type or collection holds ControlEntity sub-objects. The last creates a
 * tool strip and places it next to a provider's control. CreateToolStrip relies on the private
 * Can/Dock pairs: each Can method tests whether the strip fits on one side of the control inside
 * the root, and each Dock method lays the strip out on that side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// The private constructor and sealed modifier mean only the static members are used.
    /// </summary>
    internal sealed class UIDesignUtility
    {
        private UIDesignUtility()
        {
        }

        /// <summary>
        /// The editor is disposed by the using block whatever the dialog result. With no service,
        /// the dialog gets a null owner. A format is applied only when the dialog returns OK, a
        /// format was selected, and the provider also implements IAutoFormatPropertiesService; in
        /// every other case nothing changes.
        /// </summary>
        public static void AutoFormatControl(IAutoFormatProvider provider, IUIService service)
        {
            AutoFormatEditor editor = provider.CreateAutoFormatEditor();
            if (editor != null)
            {
                using (editor)
                {
                    IWin32Window owner = null;

                    if (service != null)
                    {
                        owner = service.GetDialogOwnerWindow();
                    }

                    if (editor.ShowDialog(owner) == DialogResult.OK)
                    {
                        ComponentAutoFormat format = editor.SelectedAutoFormat;
                        if (format != null)
                        {
                            IAutoFormatPropertiesService propertyService = provider as IAutoFormatPropertiesService;
                            if (propertyService != null)
                            {
                                IList<PropertyDescriptorTargetAggregate> properties = propertyService.GetAutoFormatProperties();
                                format.Format(provider.Component, provider.AssociatedComponents, properties);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True for ControlEntity and any type derived from it.
        /// </summary>
        public static bool IsSubObject(Type type)
        {
            return typeof(ControlEntity).IsAssignableFrom(type);
        }

        public static bool IsSubObjectCollection(IList collection)
        {
            return IsSubObject(DesignUtility.GetCollectionItemType(collection));
        }

        /// <summary>
        /// A collection that is not an IList returns false without its item type being checked.
        /// </summary>
        public static bool IsSubObjectCollection(ICollection collection)
        {
            bool result = false;
            IList list = collection as IList;
            if (list != null)
            {
                result = IsSubObjectCollection(list);
            }

            return result;
        }

        /// <summary>
        /// Creates an instrument control strip, places it below or above the provider's control and adds it to
        /// the root control.
        /// </summary>
        /// <param name="provider">The tool strip provider.</param>
        /// <param name="host">The designer host.</param>
        public static void CreateToolStrip(IToolStripProvider provider, IDesignerHost host)
        {
            // A null host, a strip that could not be created, or a root component that is not a
            // Control all leave the design surface unchanged.
            if (host != null)
            {

                InstrumerenreVotrip instrumerenreVotrip = host.CreateComponent(typeof(InstrumerenreVotrip)) as InstrumerenreVotrip;

                if (instrumerenreVotrip != null)
                {
                    Control rootControl = host.RootComponent as Control;

                    if (rootControl != null)
                    {
                        // AutoSize is turned off so the Width set by the Dock helpers is kept.
                        // Dock is set to None so the explicit Location is used.
                        instrumerenreVotrip.AutoSize = false;
                        instrumerenreVotrip.Dock = DockStyle.None;

                        // Below the control is tried first, then above. If neither fits, the strip
                        // still goes below, even if it extends past the root's client area.
                        if (CanDockToolStripBottom(instrumerenreVotrip, provider.Control, rootControl))
                        {
                            DockToolStripBottom(instrumerenreVotrip, provider.Control);
                        }
                        else if (CanDockToolStripTop(instrumerenreVotrip, provider.Control, rootControl))
                        {
                            DockToolStripTop(instrumerenreVotrip, provider.Control);
                        }
                        else
                        {
                            DockToolStripBottom(instrumerenreVotrip, provider.Control);
                        }

                        // The provider fills the strip first. Each item is then added to the
                        // design container so the items become designer components like the strip
                        // itself.
                        provider.AddToolStripItems(host, instrumerenreVotrip);
                        foreach (ToolStripItem item in instrumerenreVotrip.Items)
                        {
                            host.Container.Add(item);
                        }

                        // The strip is added to the root only after it is positioned and filled.
                        rootControl.Controls.Add(instrumerenreVotrip);
                    }
                }
            }
        }

        private static bool CanDockToolStripBottom(InstrumerenreVotrip toolStrip, Control control, Control root)
        {
            // The comparison is strict. For example, with a control bottom of 300 and a strip
            // height of 25, the total is 325; a root client height of 320 fails the test, while a
            // height of 330 passes.
            return control.Bounds.Bottom + toolStrip.Height < root.ClientRectangle.Height;
        }

        private static void DockToolStripBottom(InstrumerenreVotrip toolStrip, Control control)
        {
            toolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            // The strip's left edge and width match the control, and its top edge touches the
            // control's bottom.
            toolStrip.Location = new Point(control.Bounds.Left, control.Bounds.Bottom);
            toolStrip.Width = control.Width;
        }

        private static bool CanDockToolStripTop(InstrumerenreVotrip toolStrip, Control control, Control root)
        {
            // For example, with a control top of 20 and a strip height of 25, 20 - 25 = -5 fails
            // the test, so the strip does not go above.
            return control.Bounds.Top - toolStrip.Height > 0;
        }

        private static void DockToolStripTop(InstrumerenreVotrip toolStrip, Control control)
        {
            toolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            // The strip's top is placed one strip height above the control, so the strip's bottom
            // edge touches the control's top.
            toolStrip.Location = new Point(control.Bounds.Left, control.Bounds.Top - toolStrip.Height);
            toolStrip.Width = control.Width;
        }
    }
}
