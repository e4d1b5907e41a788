/*
 * Builds the smart-tag action list for one target component. Each call to GetSortedActionItems
 * empties one shared item collection, then lets AddDefaultItems and the derived AddActionItems
 * fill it again through the Add helpers. Property values are read and written through
 * TypeDescriptor; each write raises change notifications where needed and then calls Refresh. The
 * constructor subscribes to ComponentChanged, so a change to any object in Context repaints the
 * panel. The class also answers requests for IDesignerActionContextService with itself, which is
 * how other code reaches Context.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.Internal.Design
{
    /// <summary>
    /// Base designer action list.
    /// </summary>
    /// <typeparam name="TControl">The type of control in this DesignerActionList.</typeparam>
    internal abstract class DesignerActionListBase<TControl> : DesignerActionList, IServiceProvider, IDesignerActionContextService
        where TControl : class, IComponent
    {
        #region Fields and constants

        protected const string CategoryAppearance = "Appearance";
        protected const string CategoryBehavior = "Behavior";
        protected const string CategoryControl = "Control";
        protected static readonly string CategoryDefault = string.Empty;
        /// <summary>
        /// Used by the Name property below to reach the target's "Name" property through its
        /// descriptor.
        /// </summary>
        protected const string MemberNameName = "Name";
        protected const string DisplayNameName = "Name";
        protected const string MemberNameID = "ID";
        protected const string DisplayNameID = "ID";
        /// <summary>
        /// Set once in the constructor; every single-component helper below works on this object.
        /// </summary>
        private TControl _target;
        /// <summary>
        /// One collection reused for the life of the list. It is emptied and refilled on each
        /// GetSortedActionItems call, so an earlier returned reference changes under its holder.
        /// </summary>
        private DesignerActionItemCollection _list;

        #endregion

        #region Constructor & abstract methods

        /// <summary>
        /// The base constructor stores target as Component, which Refresh and base.GetService
        /// depend on. GetService is virtual and is called here, so an override in a derived class
        /// runs before that class's constructor body has run.
        /// </summary>
        public DesignerActionListBase(TControl target)
            : base(target)
        {
            _target = target;
            _list = new DesignerActionItemCollection();

            // Keeps the panel from opening on its own when the component is added.
            AutoShow = false;

            IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (changeService != null)
            {
                // Added only when the service can be found through the component's site. An
                // unsited target gets no automatic refresh.
                changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
            }
        }
        #endregion

        #region Properties & methods

        protected TControl Target
        {
            get
            {
                return _target;
            }
        }

        /// <summary>
        /// Sealed so every list is built in the same order: default items first, then derived
        /// items. Items keep the order in which they were added; nothing here sorts them.
        /// </summary>
        public sealed override DesignerActionItemCollection GetSortedActionItems()
        {
            _list.Clear();
            AddDefaultItems();
            AddActionItems();
            return _list;
        }

        protected abstract void AddActionItems();

        /// <summary>
        /// Add default items.  This method is invoked before <see cref="AddActionItems()"/>.
        /// </summary>
        protected virtual void AddDefaultItems()
        {
        }

        /// <summary>
        /// Compares by reference against each object in Context. For example, with the default
        /// Context of just Target, only a change to the target itself calls Refresh.
        /// </summary>
        private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            try
            {
                foreach (object o in Context)
                {
                    if (e.Component == o)
                    {
                        Refresh();
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                //# May occur in Managed Support.  This event is not unhooked by design as it is being used to work around design time problems with D&D.  Catching this exception is not ideal but no way around it.
            }
        }
        #endregion

        #region Methods for adding items and GetService

        public void AddTextItem(string displayName, string category)
        {
            _list.Add(new DesignerActionTextItem(displayName, category));
        }

        public void AddHeaderItem(string displayName, string category)
        {
            _list.Add(new DesignerActionHeaderItem(displayName, category));
        }

        public void AddAppearanceHeaderItem()
        {
            AddHeaderItem(CategoryAppearance, CategoryAppearance);
        }

        public void AddBehaviorHeaderItem()
        {
            AddHeaderItem(CategoryBehavior, CategoryBehavior);
        }

        /// <summary>
        /// memberName names a method on this action list, not on the target. When
        /// includeAsDesignerVerb is true, the item also shows up among the designer's verbs.
        /// </summary>
        public void AddMethodItem(string memberName, string displayName, string category, string description, bool includeAsDesignerVerb)
        {
            _list.Add(new DesignerActionMethodItem(this, memberName, displayName, category, description, includeAsDesignerVerb));
        }

        /// <summary>
        /// Chains to the three-argument overload, using memberName as the display name and
        /// CategoryDefault as the category. memberName must name a property of this list, such as
        /// Name or ID, while its description is read from the target's property of the same name.
        /// </summary>
        public void AddPropertyItem(string memberName)
        {
            AddPropertyItem(memberName, memberName);
        }

        public void AddPropertyItem(string memberName, string displayName)
        {
            AddPropertyItem(memberName, displayName, CategoryDefault);
        }

        public void AddPropertyItem(string memberName, string displayName, string category)
        {
            _list.Add(new DesignerActionPropertyItem(memberName, displayName, category, GetPropertyDescription(memberName)));
        }

        /// <summary>
        /// Takes the description from another component's property, such as a child object, while
        /// the item still binds to memberName on this list.
        /// </summary>
        public void AddPropertyItem(object component, string memberName, string displayName, string category)
        {
            _list.Add(new DesignerActionPropertyItem(memberName, displayName, category, GetPropertyDescription(component, memberName)));
        }

        /// <summary>
        /// Separates the property the item binds to from the property that supplies its
        /// description, which is read on the given component.
        /// </summary>
        public void AddPropertyItem(object component, string memberName, string displayName, string descriptionMemberName, string category)
        {
            _list.Add(new DesignerActionPropertyItem(memberName, displayName, category, GetPropertyDescription(component, descriptionMemberName)));
        }

        /// <summary>
        /// As above, but the description comes from the target.
        /// </summary>
        public void AddPropertyItem(string memberName, string displayName, string descriptionMemberName, string category)
        {
            _list.Add(new DesignerActionPropertyItem(memberName, displayName, category, GetPropertyDescription(descriptionMemberName)));
        }

        protected DesignerActionItemCollection Items
        {
            get
            {
                return _list;
            }
        }
        #endregion

        #region Name and ID properties

        /// <summary>
        /// Exposed on the list itself so AddPropertyItem("Name") has a property to bind to. Reads
        /// and writes go to the target's Name property, so a write notifies and refreshes like any
        /// other SetPropertyValue.
        /// </summary>
        public string Name
        {
            get
            {
                return GetPropertyValue<string>(MemberNameName);
            }

            set
            {
                SetPropertyValue(MemberNameName, value);
            }
        }

        /// <summary>
        /// Same forwarding as Name, for the target's ID property.
        /// </summary>
        public string ID
        {
            get
            {
                return GetPropertyValue<string>(MemberNameID);
            }

            set
            {
                SetPropertyValue(MemberNameID, value);
            }
        }
        #endregion

        #region Get and set property values using reflection

        protected string GetPropertyDescription(string propertyName)
        {
            return GetPropertyDescription(Target, propertyName);
        }

        /// <summary>
        /// Returns an empty string when the component has no property by that name or the property
        /// carries no DescriptionAttribute.
        /// </summary>
        protected static string GetPropertyDescription(object component, string propertyName)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];
            if (property != null)
            {
                DescriptionAttribute descriptionAttribute = property.Attributes[typeof(DescriptionAttribute)] as DescriptionAttribute;
                if (descriptionAttribute != null)
                {
                    return descriptionAttribute.Description;
                }
            }
            return string.Empty;
        }

        protected TProperty GetPropertyValue<TProperty>(string propertyName)
        {
            return GetPropertyValue<TProperty>(Target, propertyName);
        }

        /// <summary>
        /// Returns default(TProperty) when the property is missing, its value is null, or the value
        /// is of another type. For example, with TProperty int? and a boxed 5, the is-test succeeds
        /// and 5 is returned. With TProperty string and a boxed int, the result is null.
        /// </summary>
        protected static TProperty GetPropertyValue<TProperty>(object component, string propertyName)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];
            object propertyValue = null;
            TProperty propertyValueTyped = default(TProperty);
            if (property != null)
            {
                propertyValue = property.GetValue(component);

                // Desired type may be TProperty or may be nullable TProperty
                if (propertyValue is TProperty)
                {
                    propertyValueTyped = (TProperty)propertyValue;
                }
            }
            return propertyValueTyped;
        }

        protected void SetPropertyValue(string propertyName, object value)
        {
            SetPropertyValue(Target, propertyName, value);
        }

        /// <summary>
        /// The steps run in this order: changing hook, SetValue, changed hook, and then Refresh so
        /// the panel shows the new value.
        /// </summary>
        protected void SetPropertyValue(object component, string propertyName, object value)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];
            OnPropertyValueChanging(component, property, value);
            property.SetValue(component, value);
            OnPropertyValueChanged(component, property, value);
            Refresh();
        }

        /// <summary>
        /// Both parent notifications are raised only after the child value is already set, and back
        /// to back. They are skipped unless the child property is marked
        /// NotifyParentProperty(true).
        /// </summary>
        protected void SetPropertyValue(object component, string propertyName, object value, object parentComponent, string parentPropertyName)
        {
            SetPropertyValue(component, propertyName, value);
            PropertyDescriptor parentProperty = TypeDescriptor.GetProperties(parentComponent)[parentPropertyName];
            OnPropertyValueChanging(component, propertyName, parentComponent, parentProperty);
            OnPropertyValueChanged(component, propertyName, parentComponent, parentProperty);
        }
        #endregion

        #region Refresh and property change events

        /// <summary>
        /// Repaints the panel for Component. Nothing happens when DesignerActionUIService is
        /// unavailable.
        /// </summary>
        protected virtual void Refresh()
        {
            DesignerActionUIService designerActionUIService = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
            if (designerActionUIService != null)
            {
                designerActionUIService.Refresh(Component);
            }
        }

        /// <summary>
        /// Returns null for objects that are not IComponent and for components that have no site.
        /// </summary>
        protected static ISite GetSite(object component)
        {
            ISite site = null;
            IComponent componentDesigner = component as IComponent;
            if (componentDesigner != null)
            {
                site = componentDesigner.Site;
            }
            return site;
        }

        /// <summary>
        /// Raises ComponentChanging only for components with no site, and only when the change
        /// service can be found through this list's own GetService.
        /// </summary>
        protected virtual void OnPropertyValueChanging(object component, PropertyDescriptor property, object value)
        {
            ISite componentSite = GetSite(component);
            if (componentSite == null)
            {
                IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (changeService != null)
                {
                    changeService.OnComponentChanging(component, property);
                }
            }
        }

        protected virtual void OnPropertyValueChanged(object component, PropertyDescriptor property, object value)
        {
            ISite componentSite = GetSite(component);
            if (componentSite == null)
            {
                IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (changeService != null)
                {
                    // Passes null for both the old and the new value, so listeners learn which
                    // member changed but not the values.
                    changeService.OnComponentChanged(component, property, null, null);
                }
            }
        }

        protected virtual void OnPropertyValueChanging(object component, string propertyName, object parentComponent, PropertyDescriptor parentProperty)
        {
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(component)[propertyName];
            if (propertyDescriptor.Attributes.Contains(NotifyParentPropertyAttribute.Yes))
            {
                IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (changeService != null)
                {
                    changeService.OnComponentChanging(parentComponent, parentProperty);
                }
            }
        }

        protected virtual void OnPropertyValueChanged(object component, string propertyName, object parentComponent, PropertyDescriptor parentProperty)
        {
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(component)[propertyName];
            if (propertyDescriptor.Attributes.Contains(NotifyParentPropertyAttribute.Yes))
            {
                IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (changeService != null)
                {
                    changeService.OnComponentChanged(parentComponent, parentProperty, null, null);
                }
            }
        }
        #endregion

        #region IServiceProvider and IDesignerActionContextService implementation

        /// <summary>
        /// Returns this list for IDesignerActionContextService. Every other request goes to the
        /// base, which resolves it through the component's site.
        /// </summary>
        public virtual object GetService(System.Type serviceType)
        {
            if (serviceType == typeof(IDesignerActionContextService))
            {
                return this;
            }
            return base.GetService(serviceType);
        }

        /// <summary>
        /// Builds a new one-element array on each call. Overriding it widens the set of objects
        /// whose changes make OnComponentChanged refresh the panel.
        /// </summary>
        public virtual object[] Context
        {
            get
            {
                return new object[]{Target};
            }
        }
        #endregion
    }
}
