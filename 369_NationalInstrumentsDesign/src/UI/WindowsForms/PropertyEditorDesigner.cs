/*
 * Provides the Windows Forms designer for PropertyEditor. It offers an "Edit Source" verb, limits
 * resizing to the left and right edges, and hides the auto-scroll size properties. Initialize
 * subscribes to ComponentRemoved, so deleting the component the editor's Source points to resets
 * Source to Empty; Dispose removes that handler. The smart-tag list is built in Initialize and
 * again in InitializeNewComponent. GetService makes the designer itself the service provider that
 * list receives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
    /// <summary>
    /// Designer for the <see cref="PropertyEditor"/> control.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Design.ControlDesigner" />
    /// <seealso cref="System.IServiceProvider" />
    /// <seealso cref="System.ComponentModel.Design.IDesignerFilter" />
    internal class PropertyEditorDesigner : System.Windows.Forms.Design.ControlDesigner, IDesignerActionServiceProvider, IServiceProvider
    {
        /// <summary>
        /// The height cannot be changed by dragging, because top and bottom sizing are not
        /// included.
        /// </summary>
        private const SelectionRules PropertyEditorSelectionRules = SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;

        private const string PropertyNameSource = "Source";
        private const string PropertyAutoScrollMargin = "AutoScrollMargin";
        private const string PropertyAutoScrollMinSize = "AutoScrollMinSize";

        /// <summary>
        /// This array is built by InitializeDesignerActionList and returned by ActionLists through
        /// GetDesignerActionList.
        /// </summary>
        private DesignerActionList[] _actionList;

        public PropertyEditorDesigner()
        {
            // The verb is registered in the constructor, before any component is attached.
            Verbs.Add(new DesignerVerb("Edit Source ...", OnEditSource));
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // A designer host without IComponentChangeService gets no handler, so Source is then
            // not cleared on removal.
            if (GetService(typeof(IComponentChangeService)) is IComponentChangeService service)
            {
                service.ComponentRemoved += OnComponentRemoved;
            }

            // Create the DesignerActionList
            InitializeDesignerActionList();
        }

        protected override void Dispose(bool disposing)
        {
            // The handler added in Initialize is detached through the same service lookup before
            // base disposal.
            if (GetService(typeof(IComponentChangeService)) is IComponentChangeService service)
            {
                service.ComponentRemoved -= OnComponentRemoved;
            }
            base.Dispose(disposing);
        }


        public override SelectionRules SelectionRules => PropertyEditorSelectionRules;

        private void OnEditSource(object sender, EventArgs e)
        {
            // Opens the editor for the component's Source property.
            DesignUtility.LaunchEditor(Component, PropertyNameSource);
        }

        protected virtual void InitializeDesignerActionList() =>
            _actionList = new DesignerActionList[]
            {
                new PropertyEditorDesignerActionList<PropertyEditor, PropertyEditorDesigner>(Component as PropertyEditor, this),
            };

        /// <summary>
        /// The list is rebuilt before base initialization, so it exists for a newly created
        /// component.
        /// </summary>
        public sealed override void InitializeNewComponent(IDictionary defaultValues)
        {
            InitializeDesignerActionList();

            base.InitializeNewComponent(defaultValues);
        }

        /// <summary>
        /// A new collection is filled on every read from the current array.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Add the DesignerActionList
                var list = new DesignerActionListCollection();
                list.AddRange(GetDesignerActionList());
                return list;
            }
        }

        protected virtual DesignerActionList[] GetDesignerActionList() => _actionList;

        /// <summary>
        /// Services are looked up in this order: the designer itself if it is of the requested
        /// type, then the base designer, then the component if it is an IServiceProvider, then the
        /// component's site. A null type returns null.
        /// </summary>
        protected override object GetService(Type serviceType)
        {
            object service = null;
            if (serviceType != null)
            {
                // Ask the designer, then from the component (if it's an IServiceProvider, then  from the site.
                if (serviceType.IsInstanceOfType(this))
                {
                    service = this;
                }
                else
                {
                    service = base.GetService(serviceType);
                }

                if (service == null && Component is IServiceProvider serviceProvider)
                {
                    service = serviceProvider.GetService(serviceType);
                }

                if (service == null && Component != null && Component.Site != null)
                {
                    service = Component.Site.GetService(serviceType);
                }
            }

            return service;
        }

        /// <summary>
        /// The explicit interface implementation sends callers holding this designer as an
        /// IServiceProvider through the same lookup order.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType) => GetService(serviceType);

        private void OnComponentRemoved(object sender, ComponentEventArgs e)
        {
            // Only removal of the exact component referenced by Source.Object resets Source to
            // Empty.
            if (Component is PropertyEditor && e.Component == ((PropertyEditor)Component).Source.Object)
            {
                ((PropertyEditor)Component).Source = PropertyEditorSource.Empty;
            }
        }
        protected override void PostFilterProperties(IDictionary properties)
        {
            // These two entries are dropped from the designer's property list before base
            // filtering runs.
            properties.Remove(PropertyAutoScrollMargin);
            properties.Remove(PropertyAutoScrollMinSize);
            base.PostFilterProperties(properties);
        }
    }
}
