namespace NationalInstruments.VSDesigner.Attributes
{
#region Using Directives

using System;
using System.ComponentModel;
using System.Reflection;

#endregion
    // Summary:
    //     Specifies a name for a property that will be displayed in the property
    //     browser.
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class FriendlyPropertyNameAttribute : Attribute
    {
        // Summary:
        //     Initializes a new instance of the NationalInstruments.VSDesigner.Attributes.FriendlyPropertyNameAttribute
        //     class.
        //
        // Parameters:
        //   name:
        //     The friendly property name of a class member.
        public FriendlyPropertyNameAttribute(string name)
        {
            this.name = name;
        }

        // Summary:
        //     Gets or sets the friendly name for your property.
        //
        // Returns:
        //     The friendly name for your property.
        public virtual string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private string name;
    }

    // Summary:
    //     Wraps a design time property to override the display name property.
    public class FriendlyPropertyNameDescriptor : PropertyDescriptor
    {
        // Summary:
        //     Initializes a new instance of the NationalInstruments.VSDesigner.Attributes.FriendlyPropertyNameDescriptor
        //     class.
        //
        // Parameters:
        //   basePropertyDescriptor:
        //     The property descriptor that will be wrapped.
        public FriendlyPropertyNameDescriptor(PropertyDescriptor basePropertyDescriptor)
            : base(basePropertyDescriptor)
        {
            this.baseProperty = basePropertyDescriptor;
            this.nameDisplay = String.Empty;
        }

        // Summary:
        //     Determines a value indicating if the value for the specified component
        //     can be reset to its default value.
        //
        // Parameters:
        //   component:
        //     The component with the property of this type.
        //
        // Returns:
        //     True if the value of the component can be changed; otherwise false.
        public override bool CanResetValue(object component)
        {
            return this.baseProperty.CanResetValue(component);
        }

        // Summary:
        //     Gets the component that is represented by this descriptor.
        //
        // Returns:
        //     Component type;
        public override Type ComponentType
        {
            get { return this.baseProperty.ComponentType; }
        }

        // Summary:
        //     Gets the friendly name specified by the FriendlyPropertyNameAttribute.
        //
        // Returns:
        //     The friendly name or, if not specified, the base property display name.
        public override string DisplayName
        {
            get
            {
                if (this.nameDisplay == String.Empty)
                {
                    foreach (Attribute attribute in this.baseProperty.Attributes)
                    {
                        if (attribute is FriendlyPropertyNameAttribute)
                        {
                            this.nameDisplay = ((FriendlyPropertyNameAttribute)attribute).Name;
                            break;
                        }
                    }
                    if (this.nameDisplay == String.Empty)
                    {
                        this.nameDisplay = this.baseProperty.DisplayName;
                    }
                }
                return this.nameDisplay;
            }
        }

        // Summary:
        //     Gets a value from the type defined component.
        //
        // Parameters:
        //   component:
        //     The component with the property of this type.
        //
        // Returns:
        //     The value of the property from the specified component.
        public override object GetValue(object component)
        {
            return this.baseProperty.GetValue(component);
        }

        // Summary:
        //     Gets a value indicating whether the property is read only. (Overrides
        //     System.ComponentModel.PropertyDescriptor.IsReadOnly.)
        //
        // Returns:
        //     True if the property is read only; otherwise false.
        public override bool IsReadOnly
        {
            get { return this.baseProperty.IsReadOnly; }
        }

        // Summary:
        //     Gets the name of the owner type.
        //
        // Returns:
        //     The name of the owner type.
        public override string Name
        {
            get { return this.baseProperty.Name; }
        }

        // Summary:
        //     Gets the property type that this property describes.
        //
        // Returns:
        //     A System.Type that represents the type of this property.
        public override Type PropertyType
        {
            get { return this.baseProperty.PropertyType; }
        }

        // Summary:
        //     Resets the default value for the defined component.
        //
        // Parameters:
        //   component:
        //     The component to reset.
        public override void ResetValue(object component)
        {
            this.baseProperty.ResetValue(component);
        }

        // Summary:
        //     Sets the value for the defined component.
        //
        // Parameters:
        //   component:
        //     The component with the property of this type to set.
        //
        //   value:
        //     The component's new value.
        public override void SetValue(object component, object val)
        {
            this.baseProperty.SetValue(component, val);
        }

        // Summary:
        //     Determines a value indicating whether the property's value should be
        //     persisted.
        //
        // Parameters:
        //   component:
        //     The component with the property to be examined for persistence.
        //
        // Returns:
        //     True if it is OK to persist the value; otherwise false.
        public override bool ShouldSerializeValue(object component)
        {
            return this.baseProperty.ShouldSerializeValue(component);
        }

        private PropertyDescriptor baseProperty;
        private String nameDisplay;
    }


    // Summary:
    //     Specifies a localizable category for a property. This class cannot be
    //     inherited.
    public class LocalizableCategoryAttribute : CategoryAttribute
    {
        // Summary:
        //     Initializes a new instance of the System.ComponentModel.CategoryAttribute
        //     class using the category name and a resource type from which to retrieve
        //     category names.
        //
        // Parameters:
        //   category:
        //     The name of the category.
        //   resourceType:
        //     A resource type from which to retrieve localized category names.
        public LocalizableCategoryAttribute(string category, Type resourceType)
        {
            this.basicCategory = category;
            this.type = resourceType;
        }

        // Summary:
        //     Looks up the localized name of the specified category.
        //
        // Parameters:
        //   value:
        //     The identifer for the category to look up.
        //
        // Returns:
        //     The localized name of the category, or a null reference (Nothing in
        //     Visual Basic) if a localized name does not exist.
        protected override string GetLocalizedString(string value)
        {
            PropertyInfo property = this.type.GetProperty(this.basicCategory);
            return (property.GetValue(null, BindingFlags.Static, null, null, null) as string);
        }

        private string basicCategory;
        private Type type;
    }

    // Summary:
    //     Specifies a localizable descriptive text for a property.
    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        // Summary:
        //     Initializes a new instance of the NationalInstruments.VSDesigner.Attributes.LocalizableDescriptionAttribute
        //     class.
        //
        // Parameters:
        //   description:
        //     The localized description text. This text will be searched for within
        //     the resources derived from the resourceType.
        //
        //   resourceType:
        //     The type of the resource block within the resource set (resx) that will
        //     be searched for the specified description text.
        public LocalizableDescriptionAttribute(string description, Type resourceType)
        {
            this.basicDescription = description;
            this.type = resourceType;
        }

        // Summary:
        //     Gets the localized description.
        //
        // Returns:
        //     The localized description of the member.
        public override string Description
        {
            get
            {
                PropertyInfo property = this.type.GetProperty(this.basicDescription);
                return (property.GetValue(null, BindingFlags.Static, null, null, null) as string);
            }
        }

        private string basicDescription;
        private Type type;
    }

    // Summary:
    //     Specifies a localizable friendly property name.
    public class LocalizableFriendlyPropertyNameAttribute : FriendlyPropertyNameAttribute
    {
        // Summary:
        //     Initializes a new instance of the NationalInstruments.VSDesigner.Attributes.LocalizableFriendlyPropertyNameAttribute
        //     class.
        //
        // Parameters:
        //   name:
        //     The localized friendly name. This text will be searched for within the
        //     resources derived from the resourceType.
        //
        //   resourceType:
        //     The type of the resource block within the resource set (resx) that will
        //     be searched for the specified friendly name text.
        public LocalizableFriendlyPropertyNameAttribute(string name, Type resourceType)
            : base(name)
        {
            this.type = resourceType;
        }
        
        // Summary:
        //     Gets or sets the friendly name for your property.
        //
        // Returns:
        //     The friendly name for your property.
        public override string Name
        {
            get
            {
                PropertyInfo property = this.type.GetProperty(base.Name);
                return (property.GetValue(null, BindingFlags.Static, null, null, null) as string);
            }
            set
            {
                base.Name = value;
            }
        }
        
        private Type type;
    }

    // Summary:
    //     Implements System.ComponentModel.ICustomTypeDescriptor thereby enabling
    //     the use of the PropertyBrowserFriendlyAttribute on the class.
    //     Specifies a friendly name for a property that will be displayed in
    //     the property browser.
    public class PropertyBrowserFriendlyObject : ICustomTypeDescriptor
    {
        #region ICustomTypeDescriptor Members

        /// <summary>
        /// Returns a type converter for this component instance.
        /// </summary>
        /// <returns>
        ///     A System.ComponentModel.TypeConverter that is the converter
        ///     for this object, or a null reference (Nothing in Visual Basic)
        ///     if there is no type converter for this object.
        /// </returns>
        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        /// <summary>
        /// Returns a collection of custom attributes for the component
        /// instance.
        /// </summary>
        /// <param name="attributes">
        ///     An array of type System.Attribute that is used as a filter.
        /// </param>
        /// <returns>
        ///     An System.ComponentModel.EventDescriptorCollection that
        ///     provides the events for this object.
        /// </returns>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        /// <summary>
        /// Returns a collection of custom attributes for this component
        /// instance.
        /// </summary>
        /// <returns>
        ///     An System.ComponentModel.EventDescriptorCollection that
        ///     provides the events for this object.
        /// </returns>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Returns the name of this component instance.
        /// </summary>
        /// <returns>
        /// The name of the object, or a null reference (Nothing in Visual Basic)
        /// if there is no component name.
        /// </returns>
        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        /// <summary>
        /// Returns an object that represents a property on this component
        /// instance.
        /// </summary>
        /// <param name="pd">
        /// A System.ComponentModel.PropertyDescriptor that represents
        /// the property for which to retrieve the owner object.
        /// </param>
        /// <returns>
        /// An object that represents the owner of the property descriptor
        /// specified in pd.
        /// </returns>
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>
        /// Returns a collection of custom attributes for this component
        /// instance.
        /// </summary>
        /// <returns>
        /// An System.ComponentModel.AttributeCollection with the attributes
        /// for this object.
        /// </returns>
        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        { 
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>
        /// Returns the properties for this instance of a component.
        /// </summary>
        /// <param name="attributes">
        ///     An array of type System.Attribute that is used as a filter.
        /// </param>
        /// <returns>
        ///     A System.ComponentModel.PropertyDescriptorCollection
        ///     that represents the properties for this component instance.
        /// </returns>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection filteredProperties = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this, attributes, true))
            {
                filteredProperties.Add(new FriendlyPropertyNameDescriptor(property));
            }
            return filteredProperties;
        }

        /// <summary>
        /// Returns the properties for this instance of a component.
        /// </summary>
        /// <returns>
        /// A System.ComponentModel.PropertyDescriptorCollection that
        /// represents the properties for this component instance.
        /// </returns>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            if (this.propertyDescriptorCollection == null)
            {
                this.propertyDescriptorCollection = new PropertyDescriptorCollection(null);
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this, true))
                {
                    this.propertyDescriptorCollection.Add(new FriendlyPropertyNameDescriptor(property));
                }
            }
            return this.propertyDescriptorCollection;
        }

        /// <summary>
        /// Returns an editor of the specified type for this instance of a
        /// component.
        /// </summary>
        /// <param name="editorBaseType">
        /// A System.Type that represents the editor for this object.
        /// </param>
        /// <returns>
        /// An System.Object of the specified type that is the editor for
        /// this object, or a null reference (Nothing in Visual Basic)
        /// if the editor cannot be found.
        /// </returns>
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        /// <summary>
        /// Returns the default property for this instance of a component.
        /// </summary>
        /// <returns>
        /// A System.ComponentModel.PropertyDescriptor that represents
        /// the default property for this object, or a null reference
        /// (Nothing in Visual Basic) if this object does not have
        /// properties.
        /// </returns>
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        /// <summary>
        /// Returns the default event for this instance of a component.
        /// </summary>
        /// <returns>
        /// An System.ComponentModel.EventDescriptor that represents
        /// the default event for this object, or a null reference
        /// (Nothing in Visual Basic) if this object does not have
        /// events.
        /// </returns>
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        /// <summary>
        /// Returns the class name of this instance of a component.
        /// </summary>
        /// <returns>
        /// The class name of the object, or a null reference (Nothing
        /// in Visual Basic) if the class does not have a name.
        /// </returns>
        string ICustomTypeDescriptor.GetClassName()
        {
           return TypeDescriptor.GetClassName(this, true);
        }
        #endregion

        private PropertyDescriptorCollection propertyDescriptorCollection;
}
}
