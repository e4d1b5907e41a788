using System;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using NationalInstruments.Design;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Provides a framework for building and displaying designer verbs.
    /// </summary>
    /// <typeparam name="TControl">The type of control.</typeparam>
    internal abstract class DesignerActionListBase<TControl> : DesignerActionList, IServiceProvider, IDesignerActionContextService where TControl : class, IComponent
    {
        /// <summary>
        /// Appearance category.
        /// </summary>
        protected const string CategoryAppearance = "Appearance";

        /// <summary>
        /// Default category name.
        /// </summary>
        protected static readonly string CategoryDefault = string.Empty;

        /// <summary>
        /// Behavior category.
        /// </summary>
        protected const string CategoryBehavior = "Behavior";

        /// <summary>
        /// Control category.
        /// </summary>
        protected const string CategoryControl = "Control";

        private TControl _target;
        private DesignerActionItemCollection _list;

        /// <summary>
        /// The member name for the name property.
        /// </summary>
        protected const string MemberNameName = "Name";

        /// <summary>
        /// Display name for the name property.
        /// </summary>
        protected const string DisplayNameName = "Name";

        /// <summary>
        /// Describes the name property for a WindowsForms control.
        /// </summary>
        private static readonly string MemberNameDescriptionWindowsForms = "Indicates the name used in code to identify the object.";

        /// <summary>
        /// Describes the name property for a WebForms control.
        /// </summary>
        private static readonly string MemberNameDescriptionWebForms = "Programmatic name of the control.";

        /// <summary>
        /// The member name for the id property.
        /// </summary>
        protected const string MemberNameID = "ID";

        /// <summary>
        /// Display name for the id property.
        /// </summary>
        protected const string DisplayNameID = "ID";

        /// <summary>
        /// Adds action items.
        /// </summary>
        protected abstract void AddActionItems();

        /// <summary>
        /// Initializes a new instance of the DesignerActionListBase class.
        /// </summary>
        /// <param name="target">The control.</param>
        public DesignerActionListBase(TControl target) : base(target)
        {
            // The target is kept separately because every property helper reads and writes it
            // through its type descriptor rather than through a typed call.
            _target = target;
            _list = new DesignerActionItemCollection();
            AutoShow = false;

            // The subscription only happens when the service is available at construction time; a
            // list built without a host never refreshes on outside changes.
            IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (service != null)
            {
                service.ComponentChanged += OnComponentChanged;
            }
        }

        /// <summary>
        /// The target control.
        /// </summary>
        protected TControl Target
        {
            get { return _target; }
        }

        /// <summary>
        /// Add items to the designer action item collection and return it.
        /// </summary>
        /// <returns>The collection.</returns>
        public sealed override DesignerActionItemCollection GetSortedActionItems()
        {
            // The collection is rebuilt from scratch on every request, so items can depend on
            // current property values; default items always come before the derived list's items.
            _list.Clear();
            AddDefaultItems();
            AddActionItems();

            return _list;
        }
        
        /// <summary>
        /// Any change to one of the context objects, including edits made outside the panel, forces
        /// the panel to rebuild so it reflects the new values.
        /// </summary>
        private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            // The panel may already be torn down when the change event arrives, so a disposed
            // object is ignored rather than surfaced to the designer.
            try
            {
                foreach (object contextObject in Context)
                {
                    if (e.Component == (contextObject))
                    {
                        Refresh();
                    }
                }
            }
            catch(ObjectDisposedException)
            { }
        }
        
        /// <summary>
        /// Adds a text item to the designer action item collection.
        /// </summary>
        /// <param name="displayName">The display name.</param>
        /// <param name="category">The category.</param>
        public void AddTextItem(string displayName, string category)
        {
            _list.Add(new DesignerActionTextItem(displayName, category));
        }

        /// <summary>
        /// Adds a header item to the collection.
        /// </summary>
        /// <param name="displayName">The display name.</param>
        /// <param name="category">The category.</param>
        public void AddHeaderItem(string displayName, string category)
        {
            _list.Add(new DesignerActionHeaderItem(displayName, category));
        }

        /// <summary>
        /// Adds the Appearance header item to the collection.
        /// </summary>
        public void AddAppearanceHeaderItem()
        {
            AddHeaderItem(CategoryAppearance, CategoryAppearance);
        }

        /// <summary>
        /// Adds the Behavior header item to the collection.
        /// </summary>
        public void AddBehaviorHeaderItem()
        {
            AddHeaderItem(CategoryBehavior, CategoryBehavior);
        }

        /// <summary>
        /// Adds a method item to the collection.
        /// </summary>
        /// <param name="memberName">The method name.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="category">The category.</param>
        /// <param name="description">The description.</param>
        /// <param name="includeAsDesignerVerb">Whether or not to include it as a designer verb.</param>
        public void AddMethodItem(string memberName, string displayName, string category, string description, bool includeAsDesignerVerb)
        {
            _list.Add(new DesignerActionMethodItem(
                this,
                memberName,
                displayName,
                category,
                description,
                includeAsDesignerVerb));
        }

        /// <summary>
        /// Adds a property item to the collection.
        /// </summary>
        /// <param name="memberName">The property and display name.</param>
        public void AddPropertyItem(string memberName)
        {
            AddPropertyItem(memberName, memberName);
        }

        /// <summary>
        /// Adds a property item to the collection.
        /// </summary>
        /// <param name="memberName">The property.</param>
        /// <param name="displayName">The display name.</param>
        public void AddPropertyItem(string memberName, string displayName)
        {
            AddPropertyItem(memberName, displayName, CategoryDefault);
        }

        /// <summary>
        /// Adds a property item to the collection.
        /// </summary>
        /// <param name="memberName">The property.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="category">The category.</param>
        public void AddPropertyItem(string memberName, string displayName, string category)
        {
            _list.Add(new DesignerActionPropertyItem(
                memberName,
                displayName,
                category,
                GetPropertyDescription(memberName)));
        }

        /// <summary>
        /// Adds a property item to the collection.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="memberName">The property.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="category">The category.</param>
        public void AddPropertyItem(object component, string memberName, string displayName, string category)
        {
            _list.Add(new DesignerActionPropertyItem(
                memberName,
                displayName,
                category,
                GetPropertyDescription(component, memberName)));
        }

        /// <summary>
        /// Adds a property item to the collection.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="memberName">The property.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="descriptionMemberName">The description property.</param>
        /// <param name="category">The category.</param>
        public void AddPropertyItem(object component, string memberName, string displayName, string descriptionMemberName, string category)
        {
            _list.Add(new DesignerActionPropertyItem(
                memberName,
                displayName,
                category,
                GetPropertyDescription(component, descriptionMemberName)));
        }

        /// <summary>
        /// Adds a property item to the collection.
        /// </summary>
        /// <param name="memberName">The property.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="descriptionMemberName">The description property.</param>
        /// <param name="category">The category.</param>
        public void AddPropertyItem(string memberName, string displayName, string descriptionMemberName, string category)
        {
            _list.Add(new DesignerActionPropertyItem(
                memberName,
                displayName,
                category,
                GetPropertyDescription(descriptionMemberName)));
        }

        /// <summary>
        /// The collection of items.
        /// </summary>
        protected DesignerActionItemCollection Items
        {
            get { return _list; }
        }

        /// <summary>
        /// Adds the default items.
        /// </summary>
        protected virtual void AddDefaultItems()
        {
            // Only one identity item is added: Name for Windows Forms controls, ID for Web Forms
            // controls, and nothing for any other component.
            if (Target is System.Windows.Forms.Control)
            {
                _list.Add(new DesignerActionPropertyItem(MemberNameName, DisplayNameName, CategoryControl, MemberNameDescriptionWindowsForms));
            }
            else if (ControlBroker.IsWebForms(Target))
            {
                _list.Add(new DesignerActionPropertyItem(MemberNameID, DisplayNameID, CategoryControl, MemberNameDescriptionWebForms));
            }
        }

        /// <summary>
        /// The control name.
        /// </summary>
        public string Name
        {
            get { return GetPropertyValue<string>(MemberNameName); }
            set { SetPropertyValue(MemberNameName, value); }
        }

        /// <summary>
        /// The control ID.
        /// </summary>
        public string ID
        {
            get { return GetPropertyValue<string>(MemberNameID); }
            set { SetPropertyValue(MemberNameID, value); }
        }

        /// <summary>
        /// Get the description for a property.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <returns>The property description.</returns>
        protected string GetPropertyDescription(string propertyName)
        {
            return GetPropertyDescription(Target, propertyName);
        }

        /// <summary>
        /// Get the description for a property.
        /// </summary>
        /// <param name="component">The object.</param>
        /// <param name="propertyName">The property name.</param>
        /// <returns>The property description.</returns>
        protected string GetPropertyDescription(object component, string propertyName)
        {
            // When the property does not exist or has no Description attribute, an empty
            // description is returned instead of failing.
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];
            if (property != null)
            {
                DescriptionAttribute attribute = property.Attributes[typeof(DescriptionAttribute)] as DescriptionAttribute;
                if (attribute != null)
                {
                    return attribute.Description;
                }
            }
            
            return string.Empty;
        }

        /// <summary>
        /// Gets the value of a property.
        /// </summary>
        /// <typeparam name="TProperty">The property type.</typeparam>
        /// <param name="propertyName">The property.</param>
        /// <returns>The propery value.</returns>
        protected TProperty GetPropertyValue<TProperty>(string propertyName)
        {
            return GetPropertyValue<TProperty>(Target, propertyName);
        }

        /// <summary>
        /// Gets the value of a property.
        /// </summary>
        /// <typeparam name="TProperty">The property type.</typeparam>
        /// <param name="component">The object.</param>
        /// <param name="propertyName">The property.</param>
        /// <returns>The propery value.</returns>
        protected TProperty GetPropertyValue<TProperty>(object component, string propertyName)
        {
            // A missing property or a value of another type yields default(TProperty), for example
            // 0 for double or null for string, rather than an exception.
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];

            object value = null;
            TProperty returnValue = default(TProperty);
            if (property != null)
            {
                value = property.GetValue(component);
                if (value is TProperty)
                {
                    returnValue = (TProperty)value;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="propertyName">The property.</param>
        /// <param name="value">The value.</param>
        protected void SetPropertyValue(string propertyName, object value)
        {
            SetPropertyValue(Target, propertyName, value);
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="component">The object.</param>
        /// <param name="propertyName">The property.</param>
        /// <param name="value">The value.</param>
        protected void SetPropertyValue(object component, string propertyName, object value)
        {
            // The property must exist on the component; an unknown name leaves the descriptor null
            // and SetValue then throws.
            PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];
            // The changing notification, the write and the changed notification are kept in this
            // order so that subclasses can bracket the write.
            OnPropertyValueChanging(component, property, value);
            property.SetValue(component, value);
            OnPropertyValueChanged(component, property, value);
            // The panel is refreshed after every write so dependent items, such as the coercion
            // fields, appear or disappear at once.
            Refresh();
        }

        /// <summary>
        /// Refreshes the designer and repaints.
        /// </summary>
        protected virtual void Refresh()
        {
            DesignerActionUIService service = GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
            if (service != null)
            {
                service.Refresh(Component);
            }
        }

        /// <summary>
        /// Gets the site for a component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>The site.</returns>
        protected ISite GetSite(object component)
        {
            ISite site = null;
            if (component is IComponent)
            {
                site = ((IComponent)component).Site;
            }
            return site;
        }

        /// <summary>
        /// Called before changing a property value.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        protected virtual void OnPropertyValueChanging(object component, PropertyDescriptor property, object value)
        {
            // Change notifications are raised by hand only for unsited objects; for sited
            // components the descriptor's SetValue is relied on to raise them.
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
        /// Called after changing a property value.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        protected virtual void OnPropertyValueChanged(object component, PropertyDescriptor property, object value)
        {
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
        /// Gets the specified service object.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <returns>The service object.</returns>
        public virtual object GetService(Type serviceType)
        {
            // This list serves itself as the context service so that editors can reach the objects
            // in Context.
            if (serviceType == typeof(IDesignerActionContextService))
            {
                return this;
            }

            return base.GetService(serviceType);
        }

        /// <summary>
        /// The context objects.
        /// </summary>
        public virtual object[] Context
        {
            get
            {
                return new object[] { Target };
            }
        }
    }
}
