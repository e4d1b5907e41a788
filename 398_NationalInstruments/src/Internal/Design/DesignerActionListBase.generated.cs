using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Drawing.Design;

namespace NationalInstruments.Internal.Design
{
    /// <summary>
    /// Provides a common implementation of an IDesignerActionListProvider.
    /// </summary>
    internal abstract class DesignerActionListBase<TControl> :
        DesignerActionList, IServiceProvider, IDesignerActionContextService
        where TControl : class, IComponent
    {
        /// <summary>
        /// Typical Name of a category controlling appearance.
        /// </summary>
        protected const string CategoryAppearance = "Appearance";

        /// <summary>
        /// Typical Name of a category controlling behavior.
        /// </summary>
        protected const string CategoryBehavior = "Behavior";

        /// <summary>
        /// Typical Name of a category controlling components.
        /// </summary>
        protected const string CategoryControl = "Control";

        /// <summary>
        /// Name of the name member on the target object.
        /// </summary>
        protected const string MemberNameName = "Name";

        /// <summary>
        /// DisplayName of the name member on the target object.
        /// </summary>
        protected const string DisplayNameName = "Name";

        /// <summary>
        /// Name of the ID member on the target object.
        /// </summary>
        protected const string MemberNameID = "ID";

        /// <summary>
        /// DisplayName of the ID member on the target object.
        /// </summary>
        protected const string DisplayNameID = "ID";

        /// <summary>
        /// No special category.
        /// </summary>
        protected static readonly string CategoryDefault = string.Empty;

        /// <summary>
        /// The base class stores the same object as Component; this typed copy saves casting in
        /// subclasses.
        /// </summary>
        private TControl _target;
        private DesignerActionItemCollection _list;

        /// <summary>
        /// Initializes a new instance of the DesignerActionListBase class.
        /// </summary>
        /// <param name="target">Target object being watched.</param>
        public DesignerActionListBase(TControl target)
            : base(target)
        {
            // The constructor subscribes to IComponentChangeService.ComponentChanged through a weak
            // handler, so the service does not keep this list alive; the handler removes itself once
            // the list has been collected.
            _target = target;
            _list = new DesignerActionItemCollection();

            // By default, these tasks will not pop up.
            this.AutoShow = false;

            // Catch property changes from attached properties.
            IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (service != null)
            {
                service.ComponentChanged += new ComponentChangedEventHandler(new WeakChangeHandler(this, service).OnComponentChanged);
            }
        }

        #region Public properties

        /// <summary>
        /// Gets the Target object being watched.
        /// </summary>
        protected TControl Target
        {
            get { return _target; }
        }

        /// <summary>
        /// Return a collection of action items.
        /// </summary>
        public sealed override DesignerActionItemCollection GetSortedActionItems()
        {
            // The items are rebuilt from scratch on every call, so property items always show
            // current descriptions and the subclass may add different items each time.
            _list.Clear();

            // Default items are added first so that they appear at the top, above the subclass's
            // items.
            AddDefaultItems();
            AddActionItems();

            return _list;
        }

        #endregion

        #region Protected initializer methods used in the constructor for adding action items to the collection

        /// <summary>
        /// Inherit to add the basic properties that apply to all so that they appear at the top.
        /// </summary>
        protected virtual void AddDefaultItems()
        {
        }

        /// <summary>
        /// Should be implemented by subtypes to add
        /// action items to the action item collection.
        /// </summary>
        protected abstract void AddActionItems();

        #endregion

        #region Private member(s)

        private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            try
            {
                // The panel is refreshed only when the changed component is one of this list's
                // context objects, which by default is just the Target.
                foreach (object component in this.Context)
                {
                    if (e.Component == component)
                    {
                        this.Refresh();
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                // Preventing trouble when the host is closed, such as VB, but
                // the designer action panel is still open.
            }
        }

        private sealed class WeakChangeHandler
        {
            private readonly WeakReference _list;
            private readonly IComponentChangeService _service;

            public WeakChangeHandler(DesignerActionListBase<TControl> list, IComponentChangeService service)
            {
                _list = new WeakReference(list);
                _service = service;
            }

            public void OnComponentChanged(object sender, ComponentChangedEventArgs e)
            {
                DesignerActionListBase<TControl> list = _list.Target as DesignerActionListBase<TControl>;
                if (list == null)
                {
                    _service.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
                }
                else
                {
                    list.OnComponentChanged(sender, e);
                }
            }
        }

        #endregion

        #region Protected methods subtypes use to add their action items

        /// <summary>
        /// Add DesignerActionTextItem.
        /// </summary>
        /// <param name="displayName">Display name of the item.</param>
        /// <param name="category">Category of the item.</param>
        public void AddTextItem(
            string displayName,
            string category)
        {
            _list.Add(new DesignerActionTextItem(displayName, category));
        }

        /// <summary>
        /// Add DesignerActionHeaderItem.
        /// </summary>
        /// <param name="displayName">Display name of the item.</param>
        /// <param name="category">Category of the item.</param>
        public void AddHeaderItem(
            string displayName,
            string category)
        {
            _list.Add(new DesignerActionHeaderItem(displayName, category));
        }

        /// <summary>
        /// Add Appearance HeaderItem.
        /// </summary>
        public void AddAppearanceHeaderItem()
        {
            // The category name is also used as the header text, so items filed under "Appearance"
            // group under this header.
            this.AddHeaderItem(CategoryAppearance, CategoryAppearance);
        }

        /// <summary>
        /// Add Behavior HeaderItem.
        /// </summary>
        public void AddBehaviorHeaderItem()
        {
            this.AddHeaderItem(CategoryBehavior, CategoryBehavior);
        }

        /// <summary>
        /// Add MethodItem.
        /// </summary>
        /// <param name="memberName">Name of the item to add.</param>
        /// <param name="displayName">Display name of the item.</param>
        /// <param name="category">Category of the item.</param>
        /// <param name="description">Description of the item.</param>
        /// <param name="includeAsDesignerVerb">Become a designer menu item as well.</param>
        public void AddMethodItem(
            string memberName,
            string displayName,
            string category,
            string description,
            bool includeAsDesignerVerb)
        {
            _list.Add(new DesignerActionMethodItem(
                this, memberName, displayName, category, description, includeAsDesignerVerb));
        }

        /// <summary>
        /// Add property item using item name as property name, category as the empty string and the
        /// default description.
        /// </summary>
        /// <param name="memberName">Name of the item to add.</param>
        public void AddPropertyItem(string memberName)
        {
            // The member name doubles as the display name. The category is empty and the
            // description is read from the Target's property.
            this.AddPropertyItem(memberName, memberName);
        }

        /// <summary>
        /// Add property item using empty string as the category and the default description.
        /// </summary>
        /// <param name="memberName">Name of the item to add.</param>
        /// <param name="displayName">Display name of the item.</param>
        public void AddPropertyItem(string memberName, string displayName)
        {
            this.AddPropertyItem(memberName, displayName, CategoryDefault);
        }

        /// <summary>
        /// Add property item using the default description.
        /// </summary>
        /// <param name="memberName">Name of the item to add.</param>
        /// <param name="displayName">Display name of the item.</param>
        /// <param name="category">Category of the item.</param>
        public void AddPropertyItem(string memberName, string displayName, string category)
        {
            _list.Add(new DesignerActionPropertyItem(
                memberName, displayName, category, this.GetPropertyDescription(memberName)));
        }

        /// <summary>
        /// Add properties that are on other objects, inhibiting certain
        /// exceptions, such as "Collection was modified; e numeration
        /// m ight not execute".
        /// </summary>
        /// <param name="component">The component to get the member from.</param>
        /// <param name="memberName">The name of the member.</param>
        /// <param name="displayName">The name to display on the smart tag.</param>
        /// <param name="category">The category to display this under.</param>
        public void AddPropertyItem(
            object component,
            string memberName,
            string displayName,
            string category)
        {
            // The description is read from the given component rather than the Target, so
            // properties living on child objects still show their own DescriptionAttribute text.
            _list.Add(new DesignerActionPropertyItem(
                memberName, displayName, category, GetPropertyDescription(component, memberName)));
        }

        /// <summary>
        /// Add properties that are on other objects, inhibiting certain
        /// exceptions, such as "Collection was modified; e numeration
        /// m ight not execute". Passing in the description member allows you to
        /// get the description from somewhere else.
        /// </summary>
        /// <param name="component">The component to get the member from.</param>
        /// <param name="memberName">The name of the member.</param>
        /// <param name="displayName">The name to display on the smart tag.</param>
        /// <param name="descriptionMemberName">Member name for the description.</param>
        /// <param name="category">The category to display this under.</param>
        public void AddPropertyItem(
            object component,
            string memberName,
            string displayName,
            string descriptionMemberName,
            string category)
        {
            _list.Add(new DesignerActionPropertyItem(
                memberName, displayName, category, GetPropertyDescription(component, descriptionMemberName)));
        }

        /// <summary>
        /// Adds a member having a different description. See comments above for other example.
        /// </summary>
        /// <param name="memberName">Member name.</param>
        /// <param name="displayName">Display name.</param>
        /// <param name="descriptionMemberName">Member name for the description.</param>
        /// <param name="category">Category.</param>
        public void AddPropertyItem(string memberName, string displayName, string descriptionMemberName, string category)
        {
            // The description is read from a different member of the Target than the one being
            // edited.
            _list.Add(new DesignerActionPropertyItem(
                memberName, displayName, category, this.GetPropertyDescription(descriptionMemberName)));
        }
        #endregion

        #region Protected properties subtypes can use

        /// <summary>
        /// Exposes the list to subclasses.
        /// </summary>
        protected DesignerActionItemCollection Items
        {
            get { return _list; }
        }

        /// <summary>
        /// Gets or sets the Name property of the target object.
        /// Handy for things with IDs such as controls or templates.
        /// </summary>
        public string Name
        {
            get { return GetPropertyValue<string>(MemberNameName); }
            set { SetPropertyValue(MemberNameName, value); }
        }

        /// <summary>
        /// Gets or sets the ID property of the target object.
        /// Handy for things with IDs such as controls or templates.
        /// </summary>
        public string ID
        {
            get { return GetPropertyValue<string>(MemberNameID); }
            set { SetPropertyValue(MemberNameID, value); }
        }

        /// <summary>
        /// Retrieves the value of the specified property using
        /// the Target.
        /// </summary>
        /// <typeparam name="TProperty">
        /// Type of the property being retrieved.
        /// </typeparam>
        /// <param name="propertyName">Name of the property being retrieved.</param>
        /// <returns>Value of the property being retrieved.</returns>
        protected TProperty GetPropertyValue<TProperty>(string propertyName)
        {
            return GetPropertyValue<TProperty>(Target, propertyName);
        }

        /// <summary>
        /// Gets a property value on the specified component.
        /// </summary>
        /// <typeparam name="TProperty">
        /// Type of the property being retrieved.
        /// </typeparam>
        /// <param name="component">Object having the property.</param>
        /// <param name="propertyName">Name of the property being retrieved.</param>
        /// <returns>Property value.</returns>
        protected static TProperty GetPropertyValue<TProperty>(
            object component,
            string propertyName)
        {
            // An unknown property name, or a value of another type, gives default(TProperty), for
            // example null for string, instead of an exception.
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];
            object value = null;
            TProperty typedValue = default(TProperty);

            if (property != null)
            {
                value = property.GetValue(component);

                if (value is TProperty)
                {
                    typedValue = (TProperty)value;
                }
            }

            return typedValue;
        }

        /// <summary>
        /// Sets the value of the specified property,
        /// notifies the IComponentChangeService of
        /// property changes, and refreshes the
        /// designer action panel.
        /// </summary>
        /// <param name="propertyName">Name of the property being set.</param>
        /// <param name="value">Value of the property being set.</param>
        protected void SetPropertyValue(
            string propertyName,
            object value)
        {
            SetPropertyValue(Target, propertyName, value);
        }

        /// <summary>
        /// Sets the value of the specified property.
        /// </summary>
        /// <param name="component">Object having the property.</param>
        /// <param name="propertyName">Name of the property being set.</param>
        /// <param name="value">Value of the property being set.</param>
        protected void SetPropertyValue(
            object component,
            string propertyName,
            object value)
        {
            // Unlike the getter, an unknown property name leaves property null and the SetValue
            // call below throws NullReferenceException.
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];
            // Manual notification only fires for unsited components. Sited ones are expected to be
            // notified by SetValue itself, so a double event is avoided.
            OnPropertyValueChanging(component, property, value);
            property.SetValue(component, value);
            OnPropertyValueChanged(component, property, value);
            // Refresh runs after every set, so the panel redraws immediately with the new value.
            Refresh();
        }

        /// <summary>
        /// Sets the value of the specified component's property. Also sets the parent component's Changing and Changed.
        /// Should be used for setting properties where the component is the value of a property on another component.
        /// </summary>
        /// <param name="component">The component to set a value on.</param>
        /// <param name="propertyName">The name of the property to set.</param>
        /// <param name="value">The value to set.</param>
        /// <param name="parentComponent">Optional parent component. Meant for objects that are not templates.</param>
        /// <param name="parentPropertyName">The name of the parent property for notifications.</param>
        protected void SetPropertyValue(
            object component,
            string propertyName,
            object value,
            object parentComponent,
            string parentPropertyName)
        {
            // The child is set first, then the parent's changing and changed events are raised
            // together, and only when the child property is marked NotifyParentProperty.Yes.
            this.SetPropertyValue(component, propertyName, value);
            PropertyDescriptor parentProperty = TypeDescriptor.GetProperties(parentComponent)[parentPropertyName];

            this.OnPropertyValueChanging(component, propertyName, parentComponent, parentProperty);
            this.OnPropertyValueChanged(component, propertyName, parentComponent, parentProperty);
        }

        /// <summary>
        /// Tells DesignerActionUIService object to refresh the designer action panel.
        /// </summary>
        protected virtual void Refresh()
        {
            DesignerActionUIService service = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
            if (service != null)
            {
                // Refreshes by Component, the object this list was created for, not by the
                // component whose property changed.
                service.Refresh(this.Component);
            }
        }

        #endregion

        #region Internal, so that the DesignerActionListBase can be used with compiled objects as well

        /// <summary>
        /// Returns the ISite associated with the specified component.
        /// </summary>
        /// <param name="component">
        /// The component to return the site from.
        /// </param>
        /// <returns>
        /// ISite associated with the component, or null.
        /// </returns>
        protected static ISite GetSite(object component)
        {
            ISite site = null;
            IComponent comp = component as IComponent;
            if (comp != null)
            {
                site = comp.Site;
            }

            return site;
        }

        #endregion

        #region Notification methods

        /// <summary>
        /// Determines whether the specified component has a Site.
        /// If not, gets the component change service and notifies
        /// this component is changing.
        /// </summary>
        /// <param name="component">
        /// The component to check for a Site.
        /// </param>
        /// <param name="property">
        /// Descriptor for the specified component's property.
        /// </param>
        /// <param name="value">
        /// The new value of the changing property.
        /// </param>
        protected virtual void OnPropertyValueChanging(
            object component,
            PropertyDescriptor property,
            object value)
        {
            // For compiled components, we don't have sites. If this is a compiled component,
            // we need to notify the component change service manually.
            ISite site = GetSite(component);
            if (site == null)
            {
                IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (service != null)
                {
                    service.OnComponentChanging(component, property);
                }
            }
        }

        /// <summary>
        /// Determines whether the specified component has a Site,
        /// and, if not, gets the component change service and notifies
        /// this component has changed.
        /// </summary>
        /// <param name="component">
        /// The component to check for a Site.
        /// </param>
        /// <param name="property">
        /// Descriptor for the specified component's property.
        /// </param>
        /// <param name="value">
        /// The new value of the changed property.
        /// </param>
        protected virtual void OnPropertyValueChanged(
            object component,
            PropertyDescriptor property,
            object value)
        {
            // For compiled components, we don't have sites. If this is a compiled component,
            // we need to notify the component change service manually.
            ISite site = GetSite(component);
            if (site == null)
            {
                IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (service != null)
                {
                    service.OnComponentChanged(component, property, null, null);
                }
            }
        }

        /// <summary>
        /// Determines whether the specified property has the
        /// NotifyParentPropertyAttribute.Yes attribute and, if
        /// so, gets the component change service and notifies
        /// this component is changing.
        /// </summary>
        /// <param name="component">
        /// The component to check for a Site.
        /// </param>
        /// <param name="propertyName">
        /// Name of the property.
        /// </param>
        /// <param name="parentComponent">
        /// Component having the property.
        /// </param>
        /// <param name="parentProperty">
        /// Property on the specified parent component.
        /// </param>
        protected virtual void OnPropertyValueChanging(
            object component,
            string propertyName,
            object parentComponent,
            PropertyDescriptor parentProperty)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];
            // An unknown propertyName makes property null, and this line then throws.
            if (property.Attributes.Contains(NotifyParentPropertyAttribute.Yes))
            {
                IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (service != null)
                {
                    service.OnComponentChanging(parentComponent, parentProperty);
                }
            }
        }

        /// <summary>
        /// Determines whether the specified property has the
        /// NotifyParentPropertyAttribute.Yes attribute and,
        /// if so, gets the component change service and notifies
        /// this component has changed.
        /// </summary>
        /// <param name="component">
        /// The component to check for a Site.
        /// </param>
        /// <param name="propertyName">
        /// Name of the property.
        /// </param>
        /// <param name="parentComponent">
        /// Component having the property.
        /// </param>
        /// <param name="parentProperty">
        /// Property on the specified parent component.
        /// </param>
        protected virtual void OnPropertyValueChanged(
            object component,
            string propertyName,
            object parentComponent,
            PropertyDescriptor parentProperty)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];
            if (property.Attributes.Contains(NotifyParentPropertyAttribute.Yes))
            {
                IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (service != null)
                {
                    service.OnComponentChanged(parentComponent, parentProperty, null, null);
                }
            }
        }
        #endregion

        #region Static helper methods

        /// <summary>
        /// Gets the description for a member that has a description
        /// attribute. This overload gets the description attribute
        /// from the specified member name.
        /// </summary>
        /// <param name="propertyName">Member name.</param>
        /// <returns>Description value.</returns>
        protected string GetPropertyDescription(string propertyName)
        {
            return GetPropertyDescription(Target, propertyName);
        }

        /// <summary>
        /// Gets the description for a member that has a description
        /// attribute. This overload gets the description from the
        /// specified member on the specified component.
        /// </summary>
        /// <param name="component">
        /// Component having the property.
        /// </param>
        /// <param name="propertyName">
        /// Name of the property.
        /// </param>
        /// <returns>
        /// Description of the specified property, or empty string.
        /// </returns>
        protected static string GetPropertyDescription(
            object component,
            string propertyName)
        {
            // Returns string.Empty, never null, when the property or its DescriptionAttribute is
            // missing, so smart-tag items always receive a non-null description.
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];
            if (property != null)
            {
                DescriptionAttribute attr = property.Attributes[typeof(DescriptionAttribute)] as DescriptionAttribute;
                if (attr != null)
                {
                    return attr.Description;
                }
            }
            return string.Empty;
        }

        #endregion

        #region IServiceProvider / IDesignerActionContextService implementation

        /// <summary>
        /// Retrieves a service for the smart tag.
        /// </summary>
        /// <param name="serviceType">
        /// The type of service to retrieve.
        /// </param>
        /// <returns>
        /// A service instance of the specified type, or null.
        /// </returns>
        public virtual object GetService(Type serviceType)
        {
            // Returns this list as the context service so the panel asks it which objects its
            // items act on; every other type goes to the base lookup.
            if (serviceType == typeof(IDesignerActionContextService))
            {
                return this;
            }
            return base.GetService(serviceType);
        }

        /// <summary>
        /// Retrieves the current designer action context.
        /// </summary>
        public virtual object[] Context
        {
            // A new array is made on each read, so callers may change it without affecting this
            // list.
            get { return new object[] { Target }; }
        }
        #endregion
    }
}
