using System.Collections;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;
using System.Drawing;
using System;
using System.Collections.Generic;
using NationalInstruments.UI.WindowsForms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI.WindowsForms
{
    /// <summary>
    /// Base designer class for all NationalInstruments.UI.Control arrays.
    /// </summary>
    internal class ControlArrayDesigner : ControlDesigner, IDesignerActionServiceProvider, IServiceProvider
    {
        #region Constant Member Variables
        private const string PropertyNameItemTemplate = "ItemTemplate";
        #endregion

        /// <summary>
        /// Stores the result of the last WM_NCHITTEST so that the later cursor and scroll messages
        /// can use it.
        /// </summary>
        private bool _hitTest;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlArrayDesigner"/> class.
        /// </summary>
        public ControlArrayDesigner()
        {
            // Always add a custom verb to edit the item template items.
            Verbs.Insert(0, new DesignerVerb("Edit Item Template ...", OnEditItemTemplateClicked));
            _hitTest = false;
        }

        /// <summary>
        /// Initializes the designer with the specified component.
        /// </summary>
        /// <param name="component">IComponent implemented by Component.</param>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            // Both Initialize and InitializeNewComponent build the action list, so the override
            // may run twice for a new component and must be safe to repeat.
            InitializeDesignerActionList();
        }

        /// <summary>
        /// Initialize designer action list
        /// </summary>
        protected virtual void InitializeDesignerActionList() { }

        /// <summary>
        /// Initialize a newly created component after it has been created and optionally set
        /// its default values.
        /// </summary>
        /// <param name="defaultValues">The default values to use to initialize the component.</param>
        public sealed override void InitializeNewComponent(IDictionary defaultValues)
        {
            InitializeDesignerActionList();

            base.InitializeNewComponent(defaultValues);
        }

        /// <summary>
        /// Gets the designer action list collection.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                DesignerActionListCollection list = new DesignerActionListCollection();
                // A new collection is built on every call from the array the subclass keeps.
                list.AddRange(GetDesignerActionList());
                return list;
            }
        }

        /// <summary>
        /// Get the DesignerActionList.
        /// </summary>
        /// <returns>Initialized DesignerActionList.</returns>
        protected virtual DesignerActionList[] GetDesignerActionList()
        {
            return new DesignerActionList[0];
        }

        /// <summary>
        /// Gets the snap lines collection.
        /// </summary>
        public override IList SnapLines
        {
            get
            {
                IList snapLines = base.SnapLines;

                // Only add anchors if we have a valid item template.
                if (ControlCount > 0)
                {
                    int top, bottom, left, right;

                    top = Controls[0].Bounds.Top;
                    bottom = Controls[ControlCount - 1].Bounds.Bottom;
                    left = Controls[0].Bounds.Left;
                    right = Controls[ControlCount - 1].Bounds.Right;

                    snapLines.Add(new SnapLine(SnapLineType.Top, top, SnapLinePriority.Medium));
                    snapLines.Add(new SnapLine(SnapLineType.Bottom, bottom, SnapLinePriority.Medium));
                    snapLines.Add(new SnapLine(SnapLineType.Left, left, SnapLinePriority.Medium));
                    snapLines.Add(new SnapLine(SnapLineType.Right, right, SnapLinePriority.Medium));
                }

                return snapLines;
            }
        }

        /// <summary>
        /// Gets the number of controls.
        /// </summary>
        protected virtual int ControlCount
        {
            get { return Control.Controls.Count; }
        }

        /// <summary>
        /// Gets the controls.
        /// </summary>
        protected virtual Control.ControlCollection Controls
        {
            get { return Control.Controls; }
        }

        /// <summary>
        /// Gets the requested service.
        /// </summary>
        /// <param name="serviceType">The service to be cached.</param>
        /// <returns>The requested service.</returns>
        protected override object GetService(Type serviceType)
        {
            object result = null;

            if (serviceType != null)
            {
                if (serviceType.IsInstanceOfType(this))
                {
                    result = this;
                }
                else
                {
                    result = base.GetService(serviceType);
                }

                if (result == null && Component is IServiceProvider)
                {
                    result = ((IServiceProvider)Component).GetService(serviceType);
                }

                if (result == null && Component != null && Component.Site != null)
                {
                    result = Component.Site.GetService(serviceType);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the requested service.
        /// </summary>
        /// <param name="serviceType">The service to be loaded.</param>
        /// <returns>Requested service.</returns>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
            Justification = "IServiceProvider is being emulated")]
        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }

        /// <summary>
        /// Handle the Click handler for the Edit ItemTemplate Designer verb.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Supplied EventArgs.</param>
        private void OnEditItemTemplateClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameItemTemplate);
        }

        /// <summary>
        /// Open the Modal Editor to edit the property with the given property name.
        /// </summary>
        /// <param name="propertyName">Property name to edit</param>
        /// <example>
        /// <code>
        /// LaunchModalPropertyEditor("DataRange");
        /// </code>
        /// </example>
        protected void LaunchModalPropertyEditor(string propertyName)
        {
            DesignUtility.LaunchEditor(Component, propertyName);
        }

        /// <summary>
        /// Tasks for control array hit test
        /// </summary>
        /// <param name="point">Test control point</param>
        /// <returns>if the input point is on the client control</returns>
        protected override bool GetHitTest(Point point)
        {
            // We want to check the first control since it is the template control.
            Control test = Control;
            // The first child is the template control; with no children the array control itself
            // is tested.
            if (ControlCount > 0)
            {
                test = Controls[0];
            }

            // Child lookup is done in the template's client coordinates, because the message gives
            // a screen point.
            if (test != null)
            {
                point = test.PointToClient(point);
                // GetChildAtPoint returns null over an empty area, and the overridable check gets
                // that null too.
                Control target = test.GetChildAtPoint(point);
                bool hitTest = GetHitTest(target);
                return hitTest;
            }

            return base.GetHitTest(point);
        }

        /// <summary>
        /// Tasks for control array hit test
        /// </summary>
        /// <param name="control">control array</param>
        /// <returns>true if the WndProc is handling Windows messages in a special way.</returns>
        protected virtual bool GetHitTest(Control control)
        {
            return false;
        }

        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="m">The Windows Message to process.</param>
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so the default designer processing happens before the
            // cursor is changed.
            base.WndProc(ref m);

            const int WM_NCHITTEST = 0x0084;
            const int WM_HSCROLL = 0x0114;
            const int WM_VSCROLL = 0x0115;
            const int WM_SETCURSOR = 0x0020;

            if (m.Msg == WM_NCHITTEST)
            {
                // mouse hit test: where the mouse cursor is
                Point mouse_point;

                IntPtr lParam = m.LParam;
                // The low and high words of lParam hold the screen x and y of the cursor.
                mouse_point = new Point(
                    Win32.GetLOWORD(lParam.ToInt32()),
                    Win32.GetHIWORD(m.LParam.ToInt32()));

                _hitTest = GetHitTest(mouse_point);
                return;
            }

            if (m.Msg == WM_SETCURSOR)
            {
                // When the last hit test flagged this point, the arrow cursor replaces the
                // designer's move cursor.
                if (_hitTest)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Arrow;
                    return;
                }
                OnSetCursor();
                return;
            }

            // Scroll messages get the same cursor handling as WM_SETCURSOR.
            if (m.Msg == WM_HSCROLL || m.Msg == WM_VSCROLL)
            {
                if (_hitTest)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Arrow;
                    return;
                }
                OnSetCursor();
                return;
            }
        }

        /// <summary>
        /// Allows a designer to change or remove the set of properties that it exposes through a TypeDescriptor.
        /// </summary>
        /// <param name="properties">The properties for the class.</param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            // These two scroll properties are taken out of the property grid for control arrays.
            properties.Remove("AutoScrollMargin");
            properties.Remove("AutoScrollMinSize");
        }
    }
}
