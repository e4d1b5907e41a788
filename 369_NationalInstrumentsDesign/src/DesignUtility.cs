/*
 * Static helpers for design-time support of controls and components. They run an auto-format
 * dialog and apply the chosen format, and they resolve preview bounds and context objects. They
 * also classify collections by item type, open a property's modal UITypeEditor, find an object of
 * a wanted type through services or designer-action context, and place a newly created strip
 * beside a control. LaunchEditor depends on the nested TypeDescriptorContextProxy, which serves as
 * both the editor's context and its IWindowsFormsEditorService. CreateSiteProxy returns the nested
 * DynamicComponentSiteProxy. Nothing is shared between calls except each context proxy's cached
 * change service.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Design.UI;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Microsoft.Win32;
namespace NationalInstruments.Design
{
    /// <summary>
    /// Sealed with a private constructor, so it is used only through its static members.
    /// </summary>
    internal sealed class DesignUtility
    {
        /// <summary>
        /// Subkey under the current user's registry hive that AutomaticallyUpdateAspProjects opens
        /// read-only; the next constant is the value name read inside it.
        /// </summary>
        const string AutomaticallyUpdateAspProjectsPath = @"Software\Microsoft\VisualStudio\8.0\Measurement Studio\.NET Tools";
        const string AutomaticallyUpdateAspProjectsValue = @"Automatically Update ASP.NET Projects";
        private DesignUtility() {}

        /// <summary>
        /// Does nothing if the provider returns no editor. The editor is disposed on every path by
        /// the using block. The format is applied only when the dialog returns OK and a format is
        /// selected, and then to the provider's component and its associated components.
        /// </summary>
        public static void AutoFormatControl(
            IAutoFormatProvider provider,
            IUIService service)
        {
            using (AutoFormatEditor editor = provider.CreateAutoFormatEditor())
            {
                if (editor != null)
                {
                    IWin32Window window = null;
                    if (service != null)
                    {
                        // Without a UI service the owner stays null and the dialog is shown with
                        // no explicit owner window.
                        window = service.GetDialogOwnerWindow();
                    }
                    DialogResult result = editor.ShowDialog(window);

                    if (result == DialogResult.OK)
                    {
                        ComponentAutoFormat format = editor.SelectedAutoFormat;
                        if (format != null)
                        {
                            // Properties in this collection are passed to Format so that applying
                            // the format leaves them as they are.
                            PropertyDescriptorCollection excludedResets = provider.GetExcludedResetProperties();
                            format.Format(
                                provider.Component,
                                provider.AssociatedComponents,
                                excludedResets);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Allows control's bounds to be adjusted at design-time.
        /// </summary>
        public static Rectangle GetDesignModePreviewBounds(object source, Rectangle bounds)
        {
            // Returns the incoming bounds unchanged unless source is a service provider that
            // supplies an IDesignModeInfoProvider.
            Rectangle designBounds = bounds;
            IServiceProvider p = source as IServiceProvider;
            if (p != null)
            {
                IDesignModeInfoProvider designModeInfoService = 
                    p.GetService(typeof(IDesignModeInfoProvider)) as IDesignModeInfoProvider;
                if (designModeInfoService != null)
                {
                    designBounds = designModeInfoService.GetDesignModePreviewBounds(bounds);
                }
            }
            return designBounds;
        }

        /// <summary>
        /// When a multi-selection arrives as an array, the first element is the context. An empty
        /// array and any non-array value are returned unchanged.
        /// </summary>
        public static object GetContextObject(object value)
        {
            object context = value;
            if (context is Array)
            {
                Array valueArray = (Array)context;
                if (valueArray.Length > 0)
                {
                    // Always return the first item.
                    context = valueArray.GetValue(0);
                }
            }
            return context;
        }

        /// <summary>
        /// Creates a site instance to be used by a TypeDescriptionContextProxy.
        /// </summary>
        public static ISite CreateSiteProxy(IComponent component, ISite site)
        {
            return new DynamicComponentSiteProxy(component, site);
        }

        public static Type GetCollectionItemType(IList collection)
        {
            Type collectionType = typeof(object);
            // The "Item" property is the indexer, so a typed collection whose indexer returns a
            // ControlEntity subclass reports that subclass. A collection with no such property
            // reports object.
            PropertyInfo pi = collection.GetType().GetProperty("Item");
            if (pi != null)
            {
                collectionType = pi.PropertyType;
            }
            return collectionType;
        }

        public static bool IsSubObject(Type type)
        {
            // A type counts as a sub-object when it is ControlEntity or derives from it.
            return typeof(ControlEntity).IsAssignableFrom(type);
        }

        public static bool IsSubObjectCollection(IList collection)
        {
            return IsSubObject(GetCollectionItemType(collection));
        }

        /// <summary>
        /// Collections that are not IList always report false.
        /// </summary>
        public static bool IsSubObjectCollection(ICollection collection)
        {
            bool isSubObjectCollection = false;
            IList list = collection as IList;
            if (list != null)
            {
                isSubObjectCollection = IsSubObjectCollection(list);
            }
            return isSubObjectCollection;
        }

        /// <summary>
        /// Launches either the visual or dialog box editors for designer actions
        /// </summary>
        public static void LaunchEditor(IComponent component, string propertyName)
        {
            // An unknown property name, or a property with no UITypeEditor, ends the call
            // silently.
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(component)[propertyName];
            if (descriptor == null)
            {
                return;
            }
            
            UITypeEditor editor = 
                descriptor.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
            if (editor == null) 
            {
                return;    
            }

            // The proxy is passed twice to EditValue, once as the ITypeDescriptorContext and once
            // as the IServiceProvider. This lets the editor reach IWindowsFormsEditorService
            // through it.
            TypeDescriptorContextProxy context = new TypeDescriptorContextProxy(component, descriptor);

            // Only modal editors are launched, because the proxy's DropDownControl does nothing.
            UITypeEditorEditStyle editStyle = editor.GetEditStyle(context);
            if (editStyle != UITypeEditorEditStyle.Modal)
            {
                return;
            }

            object value = descriptor.GetValue(component);
            object newValue = editor.EditValue(
                context,
                context,
                value);

            // Cannot Reset the property on a collection, since all the items will be lost, too.
            if (!descriptor.IsReadOnly && !(typeof(ICollection).IsAssignableFrom(descriptor.PropertyType)))
            {
                // Collection-typed properties are not reassigned, so their editors must change the
                // existing collection in place.
                descriptor.SetValue(component, newValue);
            }
        }

        /// <summary>
        /// Search order: the instance itself, then a service of the wanted type, then the objects
        /// in the designer-action context. A null instance gives null.
        /// </summary>
        public static object GetInstanceOfType(object instance, Type type)
        {
            object targetInstance = null;
            
            if (instance != null)
            {
                if (type.IsInstanceOfType(instance))
                {
                    targetInstance = instance;
                }
                else if (instance is IServiceProvider)
                {
                    IServiceProvider serviceProvider = instance as IServiceProvider;
                    if (serviceProvider != null)
                    {
                        targetInstance = serviceProvider.GetService(type);
                        if (targetInstance == null)
                        {
                            IDesignerActionContextService contextService = serviceProvider.GetService(typeof(IDesignerActionContextService)) as IDesignerActionContextService;
                            if (contextService != null)
                            {
                                object[] context = contextService.Context;
                                if (context != null && context.Length > 0)
                                {
                                    // The loop does not break, so when several context objects
                                    // match, the last one is returned.
                                    foreach (object obj in context)
                                    {
                                        if (type.IsInstanceOfType(obj))
                                        {
                                            targetInstance = obj;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return targetInstance;
        }

        /// <summary>
        /// Adds an InstrumerenreVotrip next to the provider's control; it returns without adding
        /// the strip if there is no host, the strip cannot be created or the root component is not
        /// a Control.
        /// </summary>
        public static void CreateToolStrip(IToolStripProvider provider, IDesignerHost host)
        {
            if (host == null)
            {
                return;
            }
            
            // CreateComponent adds the new strip to the host's container before it is positioned.
            InstrumerenreVotrip toolStrip = 
                host.CreateComponent(typeof(InstrumerenreVotrip)) as InstrumerenreVotrip;
            if (toolStrip == null)
            {
                return;
            }

            Control root = host.RootComponent as Control;
            if (root == null)
            {
                return;
            }

            // AutoSize is turned off and Dock set to None so the explicit Location and Width set
            // below take effect.
            toolStrip.AutoSize = false;
            toolStrip.Dock = DockStyle.None;
            
            // Dock this tool strip to the bottom, if possible.
            // If not, dock it to the top.
            // If neither is possible, still dock it to the bottom.
            if (CanDockToolStripBottom(toolStrip, provider.Control, root))
            {
                DockToolStripBottom(toolStrip, provider.Control);
            }
            else if (CanDockToolStripTop(toolStrip, provider.Control, root))
            {
                DockToolStripTop(toolStrip, provider.Control);
            }
            else
            {
                DockToolStripBottom(toolStrip, provider.Control);
            }

            // The provider fills the strip first. Then each item is added to the host's container,
            // so the loop must come after AddToolStripItems.
            provider.AddToolStripItems(host, toolStrip);
            foreach (ToolStripItem item in toolStrip.Items)
            {
                host.Container.Add(item);
            }

            // The strip joins the root's controls only after it has been positioned and filled.
            root.Controls.Add(toolStrip);
        }
        
        /// <summary>
        /// Example: a control with Bottom 300 and a 25-high strip fits below a root whose client
        /// height is 330, since 325 &lt; 330. At client height 320 it does not fit, and the top is
        /// tried. The control's parent-relative Bounds are compared with the root's client height.
        /// </summary>
        static bool CanDockToolStripBottom(InstrumerenreVotrip toolStrip, Control control, Control root)
        {
            Rectangle controlBounds = control.Bounds;
            return (controlBounds.Bottom + toolStrip.Height) < root.ClientRectangle.Height;
        }

        static void DockToolStripBottom(InstrumerenreVotrip toolStrip, Control control)
        {
            toolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            // Places the strip directly under the control, left-aligned and as wide as the
            // control.
            toolStrip.Location = new Point(control.Bounds.Left, control.Bounds.Bottom);
            toolStrip.Width = control.Width;
        }

        static bool CanDockToolStripTop(InstrumerenreVotrip toolStrip, Control control, Control root)
        {
            // Needs strictly positive room. Example: a control at Top 40 with a 25-high strip
            // passes (15 > 0), while Top 25 fails (0).
            return control.Bounds.Top - toolStrip.Height > 0;
        }

        static void DockToolStripTop(InstrumerenreVotrip toolStrip, Control control)
        {
            toolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            // The strip's bottom edge meets the control's top edge. Example: Top 40 and height 25
            // put the strip at y 15.
            toolStrip.Location = new Point(control.Bounds.Left, control.Bounds.Top - toolStrip.Height);
            toolStrip.Width = control.Width;
        }

        /// <summary>
        /// Returns true when the key is missing, the value is missing or not a string, or
        /// bool.TryParse rejects it. TryParse accepts "True" or "False" in any letter case.
        /// </summary>
        public static bool AutomaticallyUpdateAspProjects
        {
            get
            {
                // Default behavior is to automatically update projects
                bool automaticallyUpdate = true;
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(AutomaticallyUpdateAspProjectsPath, false))
                {
                    if (rk != null)
                    {
                        string val = rk.GetValue(AutomaticallyUpdateAspProjectsValue) as string;
                        bool tempResult;
                        if (val != null && bool.TryParse(val, out tempResult))
                        {
                            automaticallyUpdate = tempResult;
                        }
                    }
                }
                return automaticallyUpdate;
            }
        }

        /// <summary>
        /// Provides an ISite implementation for use with DynamicComponent instances.
        /// </summary>
        class DynamicComponentSiteProxy : ISite
        {
            private IComponent _component;
            private ISite _site;
            /// <summary>
            /// Generated once per proxy in the constructor and never changed afterwards.
            /// </summary>
            private string _name;

            public DynamicComponentSiteProxy(IComponent component, ISite site)
            {
                _component = component;
                _site = site;

                // Create a unique name beginning with '__'.
                _name = string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "__{0}",
                    Guid.NewGuid().ToString("N"));
            }

            #region ISite Members

            public IComponent Component
            {
                get { return _component; }
            }

            public IContainer Container
            {
                get 
                {
                    // With no underlying site the proxy reports no container.
                    if (_site == null)
                    {
                        return null;
                    }
                    return _site.Container; 
                }
            }

            public bool DesignMode
            {
                // Reports design mode whether or not the wrapped site exists.
                get { return true; }
            }

            public string Name
            {
                get { return _name; }
                // Assignments are discarded, so the generated name is the only name the proxy
                // reports.
                set { }
            }

            #endregion

            #region IServiceProvider Members

            public object GetService(Type serviceType)
            {
                // Every service request is forwarded to the wrapped site.
                return _site.GetService(serviceType);
            }

            #endregion
        }

        /// <summary>
        /// Stands in for a property grid row when LaunchEditor runs an editor. It supplies the
        /// component and property as context and handles the editor's ShowDialog itself. It
        /// resolves every other service through the component's current site.
        /// </summary>
        class TypeDescriptorContextProxy : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            private IComponent _component;
            private PropertyDescriptor _propertyDescriptor;
            private IComponentChangeService _componentChangeService;

            public TypeDescriptorContextProxy(IComponent component, PropertyDescriptor propertyDescriptor)
            {
                _component = component;
                _propertyDescriptor = propertyDescriptor;
            }

            #region IServiceProvider Members
            /// <summary>
            /// Returns itself for IWindowsFormsEditorService so editors route their dialogs to
            /// ShowDialog below. It returns null for other services when the component has no site.
            /// </summary>
            public object GetService(Type serviceType)
            {
                object serviceInstance = null;
                if (serviceType == typeof(IWindowsFormsEditorService))
                {
                    serviceInstance = this;
                }
                else if (_component.Site != null)
                {
                    serviceInstance = _component.Site.GetService(serviceType);
                }
                return serviceInstance;
            }
            #endregion

            #region ITypeDescriptorContext Members
            public IContainer Container
            {
                get 
                {
                    IContainer container = null;
                    if (_component.Site != null)
                    {
                        container = _component.Site.Container;
                    }
                    return container;
                }
            }

            public object Instance
            {
                get { return _component; }
            }

            public PropertyDescriptor PropertyDescriptor
            {
                get { return _propertyDescriptor; }
            }

            /// <summary>
            /// Returns false only when the checkout is cancelled. Any other CheckoutException
            /// propagates to the caller.
            /// </summary>
            public bool OnComponentChanging()
            {
                bool changing = true;
                try
                {
                    ComponentChangeService.OnComponentChanging(Instance, PropertyDescriptor);
                }
                catch(CheckoutException ex)
                {
                    if (ex == CheckoutException.Canceled)
                    {
                        changing = false;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                return changing;
            }

            public void OnComponentChanged()
            {
                ComponentChangeService.OnComponentChanged(Instance, PropertyDescriptor, null, null);
            }

            /// <summary>
            /// Looked up on first use and cached for the proxy's lifetime.
            /// </summary>
            private IComponentChangeService ComponentChangeService
            {
                get
                {
                    if (_componentChangeService == null)
                    {
                        _componentChangeService = GetService(typeof(IComponentChangeService)) 
                            as IComponentChangeService;
                    }
                    return _componentChangeService;
                }
            }
            #endregion

            #region IWindowsFormsEditorService Members

            public void CloseDropDown()
            {
                // We will never drop a dropdown.
            }

            public void DropDownControl(Control control)
            {
                // We will never drop a dropdown.
            }

            /// <summary>
            /// A null dialog throws. The dialog goes through IUIService when one is available and
            /// otherwise is shown directly. The window focused before the dialog regains focus
            /// afterwards, when there was one.
            /// </summary>
            public DialogResult ShowDialog(Form dialog)
            {
                if (dialog == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("dialog");
                }
                DialogResult result = DialogResult.OK;
                IUIService uiService = GetService(typeof(IUIService)) as IUIService;
                IntPtr focusHandle = Win32.GetFocus();
                if(uiService != null)
                {
                    result = uiService.ShowDialog(dialog);
                }
                else
                {
                    result = dialog.ShowDialog();
                }
                if (focusHandle != IntPtr.Zero)
                {
                    Win32.SetFocus(new HandleRef(this, focusHandle));
                }
                return result;
            }

            #endregion
        }
    }
}
