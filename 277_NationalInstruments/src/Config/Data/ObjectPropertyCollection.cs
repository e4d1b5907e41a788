namespace NationalInstruments.Config.Data
{
    /// <summary>
    /// A Collection of IBindableProperties whose values are based on the properties of an object.
    /// </summary>
    /// <remarks>
    /// This collection makes an IBindableProperty out of each public property of an object. The script model
    /// uses this to get a scriptable parameter for each public property on a script.
    /// If the object being wrapped is an INotifyPropertyChanged, ObjectPropertyCollection will
    /// check the attributes of the object and Update the IBindableProperty if it is an IUpdatable.
    /// Invisible properties can be excluded by adding the VisiblePropertiesAttribute showing the
    /// name of the properties that should be shown.
    /// </remarks>
    public class ObjectPropertyCollection : global::NationalInstruments.Config.Data.BindablePropertyCollectionBase<string>
    {
        private object _source;
        /// <summary>
        /// Constructs a new ObjectPropertyCollection
        /// </summary>
        /// <param name="source">The source to wrap</param>
        public ObjectPropertyCollection(object source)
            : base()
        {
            // _source must be set before DetermineVisibleProperties, which reads its type.
            _source = source;
            DetermineVisibleProperties();

            // The source's event holds a reference to this collection, so the collection stays
            // reachable while the source does.
            global::System.ComponentModel.INotifyPropertyChanged changeNotifier = source as global::System.ComponentModel.INotifyPropertyChanged;
            if (changeNotifier != null)
            {
                changeNotifier.PropertyChanged += Source_PropertyChanged;
            }
        }

        private void DetermineVisibleProperties()
        {
            // Inherited is true, so an attribute on a base class also applies to derived types.
            // AllowMultiple is false, so at most one instance is found. With none, ShowProperty is
            // not called.
            VisiblePropertiesAttribute[] visibleAttributes = (VisiblePropertiesAttribute[])_source.GetType().GetCustomAttributes(typeof(VisiblePropertiesAttribute), true);

            if (visibleAttributes.Length == 1)
            {
                ShowProperty(visibleAttributes[0].Properties);
            }
        }

        private void Source_PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only properties returned as IUpdatable refresh; PropertyWrapper is one, so its
            // ValueChanged fires for the matching property name.
            global::NationalInstruments.Config.Data.IUpdatable updatable = GetProperty(e.PropertyName) as global::NationalInstruments.Config.Data.IUpdatable;

            if (updatable != null)
            {
                updatable.Update();
            }
        }

        /// <summary>
        /// Creates a PropertyWrapper for the named property of the source object.
        /// </summary>
        /// <param name="propertyKey">The name of the property to wrap.</param>
        /// <returns>A PropertyWrapper, or null if the property is indexed.</returns>
        protected override global::NationalInstruments.Config.Data.IBindableProperty GenerateBindableProperty(string propertyKey)
        {
            // Indexers have index parameters and cannot be read with the null index array
            // PropertyWrapper uses, so they get no wrapper.
            global::System.Reflection.PropertyInfo info = _source.GetType().GetProperty(propertyKey);
            if (info.GetIndexParameters().Length == 0)
            {
                return new NationalInstruments.Config.Data.ObjectPropertyCollection.PropertyWrapper(_source, info);
            }
            return null;
        }

        /// <summary>
        /// Converts a property name into a key. The name is used as the key.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>The key for the property.</returns>
        protected override string ParseKey(string propertyName)
        {
            return propertyName;
        }

        /// <summary>
        /// Converts a key into a property name. The key is used as the name.
        /// </summary>
        /// <param name="propertyKey">The key of the property.</param>
        /// <returns>The name of the property.</returns>
        protected override string SerializeKey(string propertyKey)
        {
            return propertyKey;
        }

        /// <summary>
        /// A Class that implements IBindableProperty to wrap a property of an object.
        /// </summary>
        /// <remarks>
        /// This class is the value portion of the ObjectPropertyCollection above.
        /// </remarks>
        public class PropertyWrapper : global::NationalInstruments.Config.Data.IBindableProperty, global::NationalInstruments.Config.Data.IUpdatable
        {
            /// <summary>
            /// Reads and writes go straight to _source through reflection; nothing is cached, so
            /// Value reflects the source's current state.
            /// </summary>
            private object _source;
            private global::System.Reflection.PropertyInfo _info;
            private bool _forceReadonly;

            /// <summary>
            /// Constructs a new PropertyWrapper
            /// </summary>
            /// <param name="source">The object that is used as the source of the ScriptableParameter</param>
            /// <param name="info">The info from the PropertyInfo used as the ScriptableParameter</param>
            public PropertyWrapper(object source, global::System.Reflection.PropertyInfo info)
            {
                this._source = source;
                this._info = info;
                this._forceReadonly = false;
            }
            /// <summary>
            /// A property that wrap's the objects value
            /// </summary>
            public object Value
            {
                get
                {
                    return _info.GetValue(_source, null);
                }
                set
                {
                    // Writes are dropped without error when read-only, when a non-null value's runtime
                    // type is not exactly the property type, so a derived type, or an int for a
                    // long property, is ignored, or when null is given for a non-nullable value type.
                    if (!IsReadonly && (value == null
                        ? (!_info.PropertyType.IsValueType || global::System.Nullable.GetUnderlyingType(_info.PropertyType) != null)
                        : _info.PropertyType == value.GetType()))
                    {
                        try
                        {
                            // Unwrapping the TargetInvocationException lets callers catch the
                            // setter's own exception type.
                            _info.SetValue(_source, value, null);
                        }
                        catch (global::System.Reflection.TargetInvocationException e)
                        {
                            //TargetInvocation wraps every exception thrown. We want the original.
                            throw e.InnerException;
                        }
                    }
                }
            }
            /// <summary>
            /// The name of the property as it will be represented in the ConfigurationTreeView.
            /// </summary>
            public string Name
            {
                get
                {
                    return _info.Name;
                }
            }
            /// <summary>
            /// The Type of the Property
            /// </summary>
            public global::System.Type Type
            {
                get
                {
                    return _info.PropertyType;
                }
            }
            /// <summary>
            /// Determines whether the Property wrapper is read-only. A property wrapper will be readonly
            /// if the underlying property does not have a setter or if it has been turned readonly with IsReadonly
            /// </summary>
            public bool IsReadonly
            {
                get
                {
                    // _forceReadonly can only add restriction; setting IsReadonly to false never
                    // makes a property without a setter writable.
                    return !_info.CanWrite || _forceReadonly;
                }
                set
                {
                    _forceReadonly = value;
                }
            }

            /// <summary>
            /// An Event that will fire when the value is changed
            /// </summary>
            public event global::System.EventHandler ValueChanged;
            /// <summary>
            /// A Method to call the ValueChanged event. This method can be overridden for more complex events.
            /// </summary>
            protected void OnValueChanged()
            {
                if (ValueChanged != null)
                {
                    ValueChanged(this, new global::System.EventArgs());
                }
            }

            /// <summary>
            /// Through the IBindableProperty interface the flag can only be read and setting it
            /// throws; only code holding a PropertyWrapper can force it read-only.
            /// </summary>
            bool NationalInstruments.Config.Data.IBindableProperty.IsReadonly
            {
                get
                {
                    return IsReadonly;
                }
                set
                {
                    throw new global::System.InvalidOperationException("Cannot change the write permissions of this object");
                }
            }

            /// <summary>
            /// The list of choices for this ScriptableParameter. This is always null.
            /// </summary>
            public global::System.Collections.ICollection Choices
            {
                get
                {
                    return null;
                }
            }
            /// <summary>
            /// The Minimum Value of this property. This is always null.
            /// </summary>
            public object Minimum
            {
                get
                {
                    return null;
                }
            }
            /// <summary>
            /// The Maximum Value of this property. This is always null.
            /// </summary>
            public object Maximum
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// Triggers the OnValueChanged event.
            /// </summary>
            public void Update()
            {
                // Called from Source_PropertyChanged; it only raises ValueChanged and does not
                // reread the value.
                OnValueChanged();
            }

            /// <summary>
            /// Checks the type of the provided value to make sure its the right type
            /// </summary>
            /// <param name="value">the value to check</param>
            /// <exception cref="System.ArgumentException">Thrown if the value is the wrong type</exception>
            public void ValidateAndThrow(object value)
            {
                // Uses exact type equality, so values of a derived or otherwise assignable type
                // are rejected, as is null for a non-nullable value type, as in the Value setter.
                if (value == null
                    ? (this.Type.IsValueType && global::System.Nullable.GetUnderlyingType(this.Type) == null)
                    : value.GetType() != this.Type)
                {
                    throw new global::System.ArgumentException("The value is of the wrong type");
                }
            }
        }
    }
}
