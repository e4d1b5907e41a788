using System.Windows;
using System.Reflection;
using System;
using NationalInstruments.DataInfrastructure.Descriptors;
using System.Collections.Concurrent;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Value-type wrapper over a WPF DependencyProperty. The Register helpers build the WPF
    /// metadata from platform-neutral callbacks and return the registered property wrapped.
    /// </summary>
    public struct PlatformDependencyProperty
    {
        private DependencyProperty _wrapped;

        /// <summary>
        /// Runs once before the first use of this type, and hands this assembly to
        /// DataTypeDescriptors.ExamineAssembly.
        /// </summary>
        static PlatformDependencyProperty()
        {
            DataTypeDescriptors.ExamineAssembly(typeof(PlatformDependencyProperty).Assembly);       
        }

        /// <summary>
        /// Gets the PlatformDependencyProperty's value when the property is not set and as certain cases in the dependency system.
        /// </summary>
        public static object UnsetValue
        {
            get
            {
                return DependencyProperty.UnsetValue;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the PlatformDependencyProperty structure.
        /// </summary>
        /// <param name="wrapped">The underlying platform-specific DependencyProperty.</param>
        public PlatformDependencyProperty(DependencyProperty wrapped) : this()
        {
            _wrapped = wrapped;
        }

        /// <summary>
        /// Gets the essential, platform-specific DependencyProperty that composes the PlatformDependencyProperty.
        /// </summary>
        public DependencyProperty Property
        {
            get
            {
                return _wrapped;
            }
            set
            {
                _wrapped = value;
            }
        }

        /// <summary>
        /// Registers a DependencyProperty and returns it inside a PlatformDependencyProperty.
        /// </summary>
        /// <param name="name">The name of the property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The resulting dependency property wrapped as a platform-agnostic PlatformDependencyProperty instance.</returns>
        public static PlatformDependencyProperty Register<T>(string name, Type ownerType, T defaultValue)
        {
            // The PropertyMetadata kind stores only the default value, with no change or coerce
            // callbacks.
            return Register<T>(name, ownerType, defaultValue, PlatformDependencyPropertyDefaultDataKind.PropertyMetadata);
        }

        /// <summary>
        /// Registers a DependencyProperty and returns it inside a PlatformDependencyProperty.
        /// </summary>
        /// <param name="name">The name of the property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <param name="changedCallback">The callback for handling changes to this property.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The resulting dependency property wrapped as a platform-agnostic PlatformDependencyProperty instance.</returns>
        public static PlatformDependencyProperty Register<T>(string name, Type ownerType, T defaultValue, PlatformPropertyChangedCallback changedCallback)
        {
            // Passing null for both coerce and validate makes the full overload take its simplest
            // branches.
            return Register<T>(name, ownerType, defaultValue, changedCallback, null, null);
        }

        /// <summary>
        /// Registers a DependencyProperty and returns it inside a PlatformDependencyProperty.
        /// </summary>
        /// <param name="name">The name of the property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <param name="defaultDataKind">The type of data in the defaultValue parameter.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The resulting dependency property wrapped as a platform-agnostic PlatformDependencyProperty instance.</returns>
        public static PlatformDependencyProperty Register<T>(string name, Type ownerType, T defaultValue, PlatformDependencyPropertyDefaultDataKind defaultDataKind)
        {
            // CreatePropertyMetadata returns null for the Default kind, in which case WPF
            // registers the property with its own default metadata.
            return (PlatformDependencyProperty)DependencyProperty.Register(name, typeof(T), ownerType, CreatePropertyMetadata(defaultValue, defaultDataKind, null, null));
        }

        /// <summary>
        /// Registers a DependencyProperty and returns it inside a PlatformDependencyProperty.
        /// </summary>
        /// <param name="name">The name of the property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <param name="changedCallback">The callback for handling changes to this property.</param>
        /// <param name="coerceValueCallback">The callback for handling value coercion changes to this property.</param>
        /// <param name="validateValueCallback">The callback for validating changes to this property.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The resulting dependency property wrapped as a platform-agnostic PlatformDependencyProperty instance.</returns>
        public static PlatformDependencyProperty Register<T>(string name, Type ownerType, T defaultValue, PlatformPropertyChangedCallback changedCallback, PlatformCoerceValueCallback coerceValueCallback, PlatformValidateValueCallback validateValueCallback)
        {
            // Builds FrameworkPropertyMetadata whether or not a changed callback is given.
            System.Windows.FrameworkPropertyMetadata meta = null;

            if(coerceValueCallback != null)
            {
                // Each lambda adapts the WPF callback signature to the platform delegate, which is
                // invoked with the same two arguments.
                meta =  new FrameworkPropertyMetadata(defaultValue,
                                (o, e) => changedCallback(o, e),
                                (o, e) => coerceValueCallback(o, e));
            }
            else
            {
                // changedCallback is captured here without a null check, so a null callback fails
                // only when the property value actually changes.
                meta = new FrameworkPropertyMetadata(defaultValue,
                                (o,e) => changedCallback(o, e));
            }

            // The validate callback is attached only when one is given, because WPF treats a null
            // validate callback as "accept every value".
            if(validateValueCallback != null)
            {
                return (PlatformDependencyProperty)(DependencyProperty.Register(name, typeof(T), ownerType, 
                                                         meta, 
                                                         (v) => validateValueCallback(v)));
            }

            return (PlatformDependencyProperty)(DependencyProperty.Register(name, typeof(T), ownerType, meta));
        }

        /// <summary>
        /// Registers a read-only DependencyProperty.
        /// </summary>
        /// <param name="name">The name of the read-only property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The dependency property key which can be used to focus read/write access to the underlying property to a subset of requesters.</returns>
        public static PlatformDependencyPropertyKey RegisterReadOnly<T>(string name, Type ownerType, T defaultValue)
        {
            // Same as Register, but the caller receives the key, which is needed to set the value,
            // while the public property is read through the key's Property member.
            return RegisterReadOnly<T>(name, ownerType, defaultValue, PlatformDependencyPropertyDefaultDataKind.PropertyMetadata);
        }

        /// <summary>
        /// Registers a read-only DependencyProperty.
        /// </summary>
        /// <param name="name">The name of the read-only property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <param name="changedCallback">The callback for handling changes to this property.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The dependency property key which can be used to focus read/write access to the underlying property to a subset of requesters.</returns>
        public static PlatformDependencyPropertyKey RegisterReadOnly<T>(string name, Type ownerType, T defaultValue, PlatformPropertyChangedCallback changedCallback)
        {
            return RegisterReadOnly<T>(name, ownerType, defaultValue, changedCallback, null, null);
        }

        /// <summary>
        /// Registers a read-only DependencyProperty.
        /// </summary>
        /// <param name="name">The name of the read-only property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <param name="defaultDataKind">The type of data in the defaultValue parameter.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The dependency property key which can be used to focus read/write access to the underlying property to a subset of requesters.</returns>
        public static PlatformDependencyPropertyKey RegisterReadOnly<T>(string name, Type ownerType, T defaultValue, PlatformDependencyPropertyDefaultDataKind defaultDataKind)
        {
            // For the Default kind the metadata is null, and WPF then applies its own defaults.
            return (PlatformDependencyPropertyKey)DependencyProperty.RegisterReadOnly(name, typeof(T), ownerType, CreatePropertyMetadata(defaultValue, defaultDataKind, null, null));
        }

        /// <summary>
        /// Registers a read-only DependencyProperty.
        /// </summary>
        /// <param name="name">The name of the read-only property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <param name="changedCallback">The callback for handling changes to this property.</param>
        /// <param name="coerceValueCallback">The callback for handling value coercion changes to this property.</param>
        /// <param name="validateValueCallback">The callback for validating changes to this property.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The dependency property key which can be used to focus read/write access to the underlying property to a subset of requesters.</returns>
        public static PlatformDependencyPropertyKey RegisterReadOnly<T>(string name, Type ownerType, T defaultValue, PlatformPropertyChangedCallback changedCallback, PlatformCoerceValueCallback coerceValueCallback, PlatformValidateValueCallback validateValueCallback)
        {
            // Mirrors the writable Register overload; only the WPF registration call differs.
            System.Windows.FrameworkPropertyMetadata meta = null;

            // A coerce callback is added only when one is given; changedCallback is wrapped in
            // either case.
            if(coerceValueCallback != null)
            {
                meta =  new FrameworkPropertyMetadata(defaultValue,
                                (o, e) => changedCallback(o, e),
                                (o, e) => coerceValueCallback(o, e));
            }
            else
            {
                meta = new FrameworkPropertyMetadata(defaultValue,
                                (o, e) => changedCallback(o, e));
            }

            if(validateValueCallback != null)
            {
                // WPF validates both the default value and every later value through this
                // callback.
                return (PlatformDependencyPropertyKey)(DependencyProperty.RegisterReadOnly(name, typeof(T), ownerType,
                                                                meta,
                                                                (v) => validateValueCallback(v)));
            }

            return (PlatformDependencyPropertyKey)(DependencyProperty.RegisterReadOnly(name, typeof(T), ownerType, meta));
        }

        /// <summary>
        /// Registers an attached DependencyProperty and returns it inside a PlatformDependencyProperty.
        /// </summary>
        /// <param name="name">The name of the property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The resulting attached dependency property wrapped as a platform-agnostic PlatformDependencyProperty instance.</returns>
        public static PlatformDependencyProperty RegisterAttached<T>(string name, Type ownerType)
        {
            // Null metadata leaves the default value to WPF, which uses default(T) for value types
            // and null for reference types.
            return (PlatformDependencyProperty)(DependencyProperty.RegisterAttached(name, typeof(T), ownerType, null));
        }

        /// <summary>
        /// Registers an attached DependencyProperty and returns it inside a PlatformDependencyProperty.
        /// </summary>
        /// <param name="name">The name of the property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The resulting attached dependency property wrapped as a platform-agnostic PlatformDependencyProperty instance.</returns>
        public static PlatformDependencyProperty RegisterAttached<T>(string name, Type ownerType, T defaultValue)
        {
            // Attached properties default to FrameworkPropertyMetadata with no options, whereas
            // Register and RegisterReadOnly default to plain PropertyMetadata.
            return RegisterAttached<T>(name, ownerType, defaultValue, PlatformDependencyPropertyDefaultDataKind.FrameworkPropertyMetadataNone);
        }

        /// <summary>
        /// Registers an attached DependencyProperty and returns it inside a PlatformDependencyProperty.
        /// </summary>
        /// <param name="name">The name of the property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <param name="changedCallback">The callback for handling changes to this property.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The resulting attached dependency property wrapped as a platform-agnostic PlatformDependencyProperty instance.</returns>
        public static PlatformDependencyProperty RegisterAttached<T>(string name, Type ownerType, T defaultValue, PlatformPropertyChangedCallback changedCallback)
        {
            return RegisterAttached<T>(name, ownerType, defaultValue, changedCallback, null, null);
        }

        /// <summary>
        /// Registers an attached DependencyProperty and returns it inside a PlatformDependencyProperty.
        /// </summary>
        /// <param name="name">The name of the property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <param name="changedCallback">The callback for handling changes to this property.</param>
        /// <param name="coerceValueCallback">The callback for handling value coercion changes to this property.</param>
        /// <param name="validateValueCallback">The callback for validating changes to this property.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The resulting attached dependency property wrapped as a platform-agnostic PlatformDependencyProperty instance.</returns>
        public static PlatformDependencyProperty RegisterAttached<T>(string name, Type ownerType, T defaultValue, PlatformPropertyChangedCallback changedCallback, PlatformCoerceValueCallback coerceValueCallback, PlatformValidateValueCallback validateValueCallback)
        {
            // Same construction as in Register; changedCallback is not null-checked here either.
            System.Windows.FrameworkPropertyMetadata meta = null;

            if(coerceValueCallback != null)
            {
                meta = new FrameworkPropertyMetadata(defaultValue,
                                (o, e) => changedCallback(o, e),
                                (o, e) => coerceValueCallback(o, e));
            }
            else
            {
                meta = new FrameworkPropertyMetadata(defaultValue,
                                (o, e) => changedCallback(o, e));
            }

            if(validateValueCallback != null)
            {
                return (PlatformDependencyProperty)(DependencyProperty.RegisterAttached(name, typeof(T), ownerType,
                                                                meta,
                                                                (v) => validateValueCallback(v)));
            }

            return (PlatformDependencyProperty)(DependencyProperty.RegisterAttached(name, typeof(T), ownerType, meta));
        }

        /// <summary>
        /// Registers an attached DependencyProperty and returns it inside a PlatformDependencyProperty.
        /// </summary>
        /// <param name="name">The name of the property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <param name="defaultDataKind">The type of data in the defaultValue parameter.</param>
        /// <param name="changedCallback">The callback for handling changes to this property.</param>
        /// <param name="coerceValueCallback">The callback for handling value coercion changes to this property.</param>
        /// <param name="validateValueCallback">The callback for validating changes to this property.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The resulting dependency property, wrapped as a platform-agnostic PlatformDependencyProperty.</returns>
        public static PlatformDependencyProperty RegisterAttached<T>(string name, Type ownerType, T defaultValue, PlatformDependencyPropertyDefaultDataKind defaultDataKind, PlatformPropertyChangedCallback changedCallback, PlatformCoerceValueCallback coerceValueCallback, PlatformValidateValueCallback validateValueCallback)
        {
            // Unlike the other full overloads, this path checks each callback for null, and with
            // the PropertyMetadata kind it drops both callbacks.
            PropertyMetadata meta = CreatePropertyMetadata(defaultValue, defaultDataKind, changedCallback, coerceValueCallback);

            if(validateValueCallback != null)
            {
                return (PlatformDependencyProperty)(DependencyProperty.RegisterAttached(name, typeof(T), ownerType,
                                                         meta,
                                                         (v) => validateValueCallback(v)));
            }

            return (PlatformDependencyProperty)(DependencyProperty.RegisterAttached(name, typeof(T), ownerType, meta));
        }

        /// <summary>
        /// Registers an attached DependencyProperty and returns it inside a PlatformDependencyProperty.
        /// </summary>
        /// <param name="name">The name of the property being registered.</param>
        /// <param name="ownerType">The class type that is registering this property.</param>
        /// <param name="defaultValue">The default value of this dependency property.</param>
        /// <param name="defaultDataKind">The type of data in the defaultValue parameter.</param>
        /// <typeparam name="T">The return type for this dependency property.</typeparam>
        /// <returns>The resulting dependency property, wrapped as a platform-agnostic PlatformDependencyProperty.</returns>
        public static PlatformDependencyProperty RegisterAttached<T>(string name, Type ownerType, T defaultValue, PlatformDependencyPropertyDefaultDataKind defaultDataKind)
        {
            return (PlatformDependencyProperty)(DependencyProperty.RegisterAttached(name, typeof(T), ownerType, CreatePropertyMetadata(defaultValue, defaultDataKind, null, null)));
        }

        /// <summary>
        /// Determines a hashcode for the PlatformDependencyProperty instance.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            // A default instance wraps no property and yields zero.
            return _wrapped != null ? _wrapped.GetHashCode() : 0;
        }

        /// <summary>
        /// Determines if another PlatformDependencyProperty is equal to the provided PlatformDependencyProperty.
        /// </summary>
        /// <param name="obj">The other PlatformDependencyProperty.</param>
        /// <returns>true if the PlatformDependencyProperty instances wrap the same dependency property instance; otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            // A boxed PlatformDependencyProperty is compared by its wrapped property; any other
            // object is compared against the wrapped property itself.
            if(obj is PlatformDependencyProperty)
            {
                return Object.Equals(_wrapped, ((PlatformDependencyProperty)obj)._wrapped);
            }
            return _wrapped.Equals(obj);
        }

        /// <summary>
        /// Determines if two PlatformDependencyProperty instances are equal.
        /// </summary>
        /// <param name="lhs">The first PlatformDependencyProperty.</param>
        /// <param name="rhs">The second PlatformDependencyProperty.</param>
        /// <returns>true if the wrapped dependency property instances are equal; otherwise false.</returns>
        public static bool operator ==(PlatformDependencyProperty lhs, PlatformDependencyProperty rhs)
        {
            // Compares the wrapped DependencyProperty instances; WPF creates exactly one instance
            // per registration.
            return lhs.Property == rhs.Property;
        }

        /// <summary>
        /// Determines if two PlatformDependencyProperty instances are not equal.
        /// </summary>
        /// <param name="lhs">The first PlatformDependencyProperty.</param>
        /// <param name="rhs">The second PlatformDependencyProperty.</param>
        /// <returns>true if the wrapped dependency property instances are not equal; otherwise false.</returns>
        public static bool operator !=(PlatformDependencyProperty lhs, PlatformDependencyProperty rhs)
        {
            return lhs.Property != rhs.Property;
        }

        /// <summary>
        /// Casts a platform-specific dependency property instance to its wrapped PlatformDependencyProperty instance.
        /// </summary>
        /// <returns>The PlatformDependencyProperty that wraps the platform-specific dependency property.</returns>
        public static implicit operator DependencyProperty(PlatformDependencyProperty property)
        {
            return property.Property;
        }

        /// <summary>
        /// Casts a PlatformDependencyProperty instance to its essential, "normal" platform-specific dependency property.
        /// </summary>
        /// <returns>The essential, "normal" platform-specific dependency property that's wrapped inside the provided PlatformDependencyProperty.</returns>
        public static implicit operator PlatformDependencyProperty(System.Windows.DependencyProperty property)
        {
            return new PlatformDependencyProperty(property);
        }

        /// <summary>
        /// Maps the neutral kind to WPF metadata. Only the FrameworkPropertyMetadata kinds keep the
        /// callbacks; PropertyMetadata keeps only the default value; Default returns null. Any
        /// undefined enum value throws.
        /// </summary>
        private static System.Windows.PropertyMetadata CreatePropertyMetadata(object defaultValue, PlatformDependencyPropertyDefaultDataKind kind, PlatformPropertyChangedCallback changedCallback, PlatformCoerceValueCallback coerceValueCallback)
        {
            System.Windows.PropertyMetadata meta = null;

            switch(kind)
            {
                case PlatformDependencyPropertyDefaultDataKind.PropertyMetadata:
                    meta = new PropertyMetadata(defaultValue);
                    break;
                case PlatformDependencyPropertyDefaultDataKind.FrameworkPropertyMetadataNone:
                    meta = CreateFrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.None, changedCallback, coerceValueCallback);
                    break;
                case PlatformDependencyPropertyDefaultDataKind.FrameworkPropertyMetadataInherited:
                    meta = CreateFrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.Inherits, changedCallback, coerceValueCallback);
                    break;
                // Null metadata makes WPF supply its own defaults at registration.
                case PlatformDependencyPropertyDefaultDataKind.Default:
                    break;
                default:
                    throw new System.InvalidOperationException();
            }

            return meta;
        }

        /// <summary>
        /// Picks the FrameworkPropertyMetadata constructor that fits whichever callbacks are
        /// non-null, so that no null callback is wrapped in a lambda.
        /// </summary>
        private static System.Windows.FrameworkPropertyMetadata CreateFrameworkPropertyMetadata(object defaultValue, FrameworkPropertyMetadataOptions kind, PlatformPropertyChangedCallback changedCallback, PlatformCoerceValueCallback coerceValueCallback)
        {
            System.Windows.FrameworkPropertyMetadata meta = null;

            if(coerceValueCallback != null && changedCallback != null )
            {
                meta = new FrameworkPropertyMetadata(defaultValue, kind, (o, e) => changedCallback(o, e), (o, e) => coerceValueCallback(o, e));
            }
            else if(changedCallback != null)
            {
                meta = new FrameworkPropertyMetadata(defaultValue, kind, (o, e) => changedCallback(o, e));
            }
            else if(coerceValueCallback != null)
            {
                // Passing null for the changed callback means no change notification is sent.
                meta = new FrameworkPropertyMetadata(defaultValue, kind, null, (o, e) => coerceValueCallback(o, e));
            }
            else
            {
                meta = new FrameworkPropertyMetadata(defaultValue, kind);
            }

            return meta;
        }
    }
}
