using System.ComponentModel;

namespace NationalInstruments.MeasurementStudio.ComponentModel
{
    /// <summary>
    /// Extends a PropertyDescriptor by attaching a friendly name. Ironically, this class
    /// itself is not a friendly programming experience.
    /// </summary>
    public class FriendlyPropertyNameDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// The wrapped descriptor; every override forwards to it, and the constructor rejects null
        /// so the later null checks guard only against a field reset.
        /// </summary>
        PropertyDescriptor _basePropertyDescriptor = null;
        string _friendlyName;

        /// <summary>
        /// Initializes a new instance of the <see cref="FriendlyPropertyNameDescriptor"/> class.
        /// </summary>
        /// <param name="basePropertyDescriptor">Specifies the property to assign a friendly name.</param>
        public FriendlyPropertyNameDescriptor(PropertyDescriptor basePropertyDescriptor) :
            base(basePropertyDescriptor)
        {
            // The base constructor runs before this check, so a null argument may already fail
            // inside base(...) before this line is reached.
            ParameterCheck.ValidateNotNull(basePropertyDescriptor, "basePropertyDescriptor");
            _basePropertyDescriptor = basePropertyDescriptor;
            // Empty marks the name as not yet resolved; DisplayName fills it on first read.
            _friendlyName = string.Empty;
        }

        #region PropertyDescriptor implementation

        /// <summary>
        /// Indicates whether reset causes the value to change.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            if (_basePropertyDescriptor == null)
                throw new System.Exception();
            return _basePropertyDescriptor.CanResetValue(component);
        }

        /// <summary>
        /// Indicates the type of component this property has.
        /// </summary>
        public override System.Type ComponentType
        {
            get
            {
                if (_basePropertyDescriptor == null)
                    throw new System.Exception();
                return _basePropertyDescriptor.ComponentType;
            }
        }

        /// <summary>
        /// Returns the localized name of the property.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                if (_basePropertyDescriptor == null)
                    throw new System.Exception();

                // Search for the attribute.
                if (string.IsNullOrEmpty(_friendlyName))
                {
                    // Only the first FriendlyPropertyNameAttribute found is used; a localizable
                    // subclass matches too because it derives from that type.
                    foreach (System.Attribute attribute in _basePropertyDescriptor.Attributes)
                    {
                        FriendlyPropertyNameAttribute friendlyNameAttribute = attribute as FriendlyPropertyNameAttribute;
                        if (friendlyNameAttribute != null)
                        {
                            // For a localizable attribute this reads the resource at this moment,
                            // so the cached name stays in the culture of the first read.
                            _friendlyName = friendlyNameAttribute.Name;
                            break;
                        }
                    }

                    // If no friendly name was specified, just assign the DisplayName that was already
                    // determined by the base property descriptor.
                    if (string.IsNullOrEmpty(_friendlyName))
                        _friendlyName = _basePropertyDescriptor.DisplayName;
                }
                // An empty result is not cached, so the attribute search repeats on every read
                // until a non-empty name turns up.
                if (string.IsNullOrEmpty(_friendlyName))
                    return string.Empty;
                else
                    return _friendlyName;
            }
        }

        /// <summary>
        /// Returns the value of the property on the component.
        /// </summary>
        public override object GetValue(object component)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            if (_basePropertyDescriptor == null)
                throw new System.Exception();
            return _basePropertyDescriptor.GetValue(component);
        }

        /// <summary>
        /// Indicates whether the property is read-only.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (_basePropertyDescriptor == null)
                    throw new System.Exception();
                return _basePropertyDescriptor.IsReadOnly;
            }
        }

        /// <summary>
        /// Indicates the name of the property.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_basePropertyDescriptor == null)
                    throw new System.Exception();
                return _basePropertyDescriptor.Name;
            }
        }

        /// <summary>
        /// Indicates the type of property.
        /// </summary>
        public override System.Type PropertyType
        {
            get
            {
                if (_basePropertyDescriptor == null)
                    throw new System.Exception();
                return _basePropertyDescriptor.PropertyType;
            }
        }

        /// <summary>
        /// Causes the value to be reset.
        /// </summary>
        public override void ResetValue(object component)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            if (_basePropertyDescriptor == null)
                throw new System.Exception();
            _basePropertyDescriptor.ResetValue(component);
        }

        /// <summary>
        /// Sets the value of the component to a different value.
        /// </summary>
        public override void SetValue(object component, object val)
        {
            ParameterCheck.ValidateNotNull(component, "component");

            // Validation depends on the property type: enums must hold a defined value, other
            // value types pass unchecked, and reference types must be non-null.
            System.Type propType = PropertyType;
            if (propType.IsEnum)
            {
                ParameterCheck.ValidateEnum(val, "val");
            }
            else if (propType.IsValueType)
                ParameterCheck.NoValidation(val, "value");
            else
                ParameterCheck.ValidateNotNull(val, "val");
            if (_basePropertyDescriptor == null)
                throw new System.Exception();
            _basePropertyDescriptor.SetValue(component, val);
        }

        /// <summary>
        /// Indicates that the property should be serialized.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            if (_basePropertyDescriptor == null)
                throw new System.Exception();
            return _basePropertyDescriptor.ShouldSerializeValue(component);
        }

        #endregion
    }
}
