using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Identifies a Xaml Type. Makes it possible to store info about types for reflection
    /// means at composition time. This class is not MEFed like the PropertyExpression types
    /// since they are implementation level and should not be customer customized.
    /// </summary>
    public sealed class PropertyIdentifier
    {
        #region Static Properties

        /// <summary>
        /// Id for the Empty Identifier.
        /// </summary>
        public static readonly PropertyIdentifier Empty = new PropertyIdentifier(String.Empty);

        /// <summary>
        /// Id for the Canvas.Left Identifier.
        /// </summary>
        public static readonly PropertyIdentifier CanvasLeft = new PropertyIdentifier("Left", typeof(Canvas));

        /// <summary>
        /// Id for the Canvas.Top Identifier.
        /// </summary>
        public static readonly PropertyIdentifier CanvasTop = new PropertyIdentifier("Top", typeof(Canvas));

        /// <summary>
        /// Id for the Width Identifier.
        /// </summary>
        public static readonly PropertyIdentifier Width = new PropertyIdentifier("Width");

        /// <summary>
        /// Id for the Height Identifier.
        /// </summary>
        public static readonly PropertyIdentifier Height = new PropertyIdentifier("Height");

        /// <summary>
        /// Id for the ActualWidth Identifier.
        /// </summary>
        public static readonly PropertyIdentifier ActualWidth = new PropertyIdentifier("ActualWidth");

        /// <summary>
        /// Id for the ActualHeight Identifier.
        /// </summary>
        public static readonly PropertyIdentifier ActualHeight = new PropertyIdentifier("ActualHeight");

        /// <summary>
        /// Id for the LayoutTransform Identifier.
        /// </summary>
        public static readonly PropertyIdentifier LayoutTransform = new PropertyIdentifier("LayoutTransform");

        /// <summary>
        /// Id for the RenderTransform Identifier.
        /// </summary>
        public static readonly PropertyIdentifier RenderTransform = new PropertyIdentifier("RenderTransform");

        /// <summary>
        /// Id for the CenterX Identifier.
        /// </summary>
        public static readonly PropertyIdentifier CenterX = new PropertyIdentifier("CenterX");

        /// <summary>
        /// Id for the CenterY Identifier.
        /// </summary>
        public static readonly PropertyIdentifier CenterY = new PropertyIdentifier("CenterY");

        /// <summary>
        /// Id for the MinWidth Identifier.
        /// </summary>
        public static readonly PropertyIdentifier MinWidth = new PropertyIdentifier("MinWidth");

        /// <summary>
        /// Id for the MinHeight Identifier.
        /// </summary>
        public static readonly PropertyIdentifier MinHeight = new PropertyIdentifier("MinHeight");

        /// <summary>
        /// Id for the MaxWidth Identifier.
        /// </summary>
        public static readonly PropertyIdentifier MaxWidth = new PropertyIdentifier("MaxWidth");

        /// <summary>
        /// Id for the MaxHeight Identifier.
        /// </summary>
        public static readonly PropertyIdentifier MaxHeight = new PropertyIdentifier("MaxHeight");

        /// <summary>
        /// Id for the Children Identifier.
        /// </summary>
        public static readonly PropertyIdentifier Children = new PropertyIdentifier("Children");

        /// <summary>
        /// Id for the Angle Identifier.
        /// </summary>
        public static readonly PropertyIdentifier Angle = new PropertyIdentifier("Angle");

        /// <summary>
        /// Id for the Background Identifier.
        /// </summary>
        public static readonly PropertyIdentifier Background = new PropertyIdentifier("Background");

        /// <summary>
        /// Id for the DataContext Identifier.
        /// </summary>
        public static readonly PropertyIdentifier DataContext = new PropertyIdentifier("DataContext");

        /// <summary>
        /// Id for the Name Identifier.
        /// </summary>
        public static readonly PropertyIdentifier NameIdentifier = new PropertyIdentifier("Name");

        /// <summary>
        /// Id for the Content Identifier.
        /// </summary>
        public static readonly PropertyIdentifier Content = new PropertyIdentifier("Content");

        /// <summary>
        /// Id for the SelectedItem Identifier.
        /// </summary>
        public static readonly PropertyIdentifier SelectedItem = new PropertyIdentifier("SelectedItem");

        /// <summary>
        /// Id for the Margin Identifier.
        /// </summary>
        public static readonly PropertyIdentifier Margin = new PropertyIdentifier("Margin");

        /// <summary>
        /// Id for the HorizontalAlignment Identifier.
        /// </summary>
        public static readonly PropertyIdentifier HorizontalAlignment = new PropertyIdentifier("HorizontalAlignment");

        /// <summary>
        /// Id for the VeriticalAlignment Identifier.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Veritcal", Justification = "TODO")]
        public static readonly PropertyIdentifier VeritcalAlignment = new PropertyIdentifier("VerticalAlignment");

        #endregion

        #region Naming

        private string _name;
        private Type _attachedType;
        private string _fullName;

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the name of the property including the attached type name if 
        /// this property is attached.
        /// </summary>
        public string FullName
        {
            get { return _fullName; }
        }

        /// <summary>
        /// Gets the type where this property was attached if this property is attached.
        /// If this property is not attached, then this property will return null.
        /// </summary>
        public Type AttachedType
        {
            get { return _attachedType; }
        }
        #endregion

        #region Type Info

        #region TypeWrapper
        /// <summary>
        /// This type is not used by the caches below. Its hash comes from the base struct and is
        /// not derived from WrappedType alone.
        /// </summary>
        private struct TypeWrapper
        {
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
            public Type WrappedType { get; private set; }

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
            public TypeWrapper(Type type) : this()
            {
                WrappedType = type;
            }

            public override bool Equals(object obj)
            {
                TypeWrapper? wrapper = obj as TypeWrapper?;
                return (wrapper != null) ? WrappedType == wrapper.Value.WrappedType : false;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }
        #endregion

        #region PropertyObjectEntry
        private class PropertyObjectEntry
        {
            public Type ObjectType { get; set; }
            public object PropertyObject { get; set; }
        }
        #endregion

        #region PropertyUsageEntry
        private class PropertyUsageEntry
        {
            public Type ObjectType { get; set; }
            public PropertyUsageAttribute Usage { get; set; }
        }
        #endregion

        /// <summary>
        /// There is one cache per favor flag, because the same type can resolve to a PropertyInfo
        /// in one mode and a DependencyProperty in the other. Each is a list searched linearly and
        /// is not thread-safe.
        /// </summary>
        private List<PropertyObjectEntry> _propertyObjects = new List<PropertyObjectEntry>();
        private List<PropertyObjectEntry> _favorDependencyPropertyObjects = new List<PropertyObjectEntry>();

        private List<PropertyUsageEntry> _propertyUsages = new List<PropertyUsageEntry>();
        private List<PropertyUsageEntry> _favorDependenctPropertyUsages = new List<PropertyUsageEntry>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyIdentifier"/> class.
        /// </summary>
        /// <param name="name">The name assoicated with the property.</param>
        /// <param name="attachedType">The attached type if the property is attached; 
        /// otherwise, null.</param>
        public PropertyIdentifier(string name, Type attachedType)
        {
            _name = name;
            _attachedType = attachedType;
            // An attached property gets its owner's short name as a prefix, for example "Left" on
            // Canvas gives "Canvas.Left".
            _fullName = (_attachedType != null ? _attachedType.Name + "." : string.Empty) + _name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyIdentifier" /> class.
        /// </summary>
        /// <param name="name">The name assoicated with the property.</param>
        public PropertyIdentifier(string name)
        {
            _name = name;
            _attachedType = null;
            _fullName = _name;
        }
        #endregion

        #region Property Reflection

        /// <summary>
        /// Obtains the proper reflected property object for the assoicated Xaml property.
        /// </summary>
        /// <param name="objectType">The type of object to reflect on to locate the Xaml property.</param>
        /// <param name="favorDependencyProperty">Flag indicating whether to favor retrieving the static Dependency Property
        /// associated with this Xaml property.</param>
        /// <returns>Returns either a PropertyInfo object or a DependencyProperty object.</returns>
        public object GetPropertyObject(Type objectType, bool favorDependencyProperty)
        {
            // retrieve the right list of property
            // cached objects
            var propertyObjects = _propertyObjects;
            if (favorDependencyProperty)
            {
                propertyObjects = _favorDependencyPropertyObjects;
            }

            // search for our answer in the cache
            object propertyObject = null;
            // A cached null result is also returned here, so a failed lookup is never retried for
            // that type.
            var entry = propertyObjects.Where(e => e.ObjectType == objectType).FirstOrDefault();
            if (entry != null)
            {
                return entry.PropertyObject;
            }

            // not in cache, find it
            if (objectType != null)
            {
                PropertyInfo normalPropertyInfo = ReflectionHelpers.GetPropertyForType(objectType, Name);
                // In the plain mode a CLR property wins. The DependencyProperty field is consulted
                // only when no CLR property exists on a DependencyObject type.
                if (!favorDependencyProperty)
                {
                    if (normalPropertyInfo != null)
                    {
                        propertyObject = normalPropertyInfo;
                    }
                    else if (typeof(DependencyObject).IsAssignableFrom(objectType))
                    {
                        // For an attached property the static field is looked up on the attaching
                        // type, for example Canvas, not on the element type.
                        propertyObject = GetAttachedPropertyObject(AttachedType ?? objectType);
                    }
                }
                else
                {
                    if (typeof(DependencyObject).IsAssignableFrom(objectType))
                    {
                        // In the favored mode the DependencyProperty wins, falling back to the CLR
                        // property if no "<Name>Property" field exists.
                        propertyObject = GetAttachedPropertyObject(AttachedType ?? objectType) ?? (object)normalPropertyInfo;
                    }
                    else if (normalPropertyInfo != null)
                    {
                        propertyObject = normalPropertyInfo;
                    }
                }
            }

            // cache the result
            entry = new PropertyObjectEntry
            {
                PropertyObject = propertyObject,
                ObjectType = objectType
            };
            // The result is cached even when it is null or objectType is null. A null type is
            // stored under a null key and answers later null queries.
            propertyObjects.Add(entry);

            return propertyObject;
        }

        /// <summary>
        /// Gets the type converter type associated with the property or field of the specified object type.
        /// </summary>
        /// <param name="objectType">The <see cref="Type"/> of the object whose property or field has a type converter associated with it.</param>
        /// <returns>The type of the type converter for the property or field, or null if no type converter is found.</returns>
        public Type GetTypeConverterType(Type objectType)
        {
            // Only the CLR property is consulted, so an attached property with no CLR wrapper
            // yields null.
            PropertyInfo propInfo = ReflectionHelpers.GetPropertyForType(objectType, this.Name);
            if(propInfo != null)
            {
                TypeConverterAttribute typeConverterAttribute = ReflectionHelpers.GetTypeConverterAttributeForProperty(propInfo);
                if(typeConverterAttribute == null)
                {
                    return null;
                }
                // Type.GetType resolves only names it can load from the type name. Otherwise it
                // returns null, the same as when no converter is found.
                return System.Type.GetType(typeConverterAttribute.ConverterTypeName);
            }
            return null;
        }

        /// <summary>
        /// Obtains the proper reflected PropertyUsage attribute for the assoicated
        /// Xaml property.
        /// </summary>
        /// <param name="objectType">The type of object to reflect on to locate the Xaml property and
        /// retrieve the proper PropertyUsageAttribute.</param>
        /// <param name="favorDependencyProperty">Flag indicating whether to favor retrieving the static Dependency Property
        /// associated with this Xaml property.</param>
        /// <returns>PropertyUsageAttribute if the attribute was found or null if not.</returns>
        public PropertyUsageAttribute GetPropertyUsage(Type objectType, bool favorDependencyProperty)
        {
            // retrieve the right list of property usage attribute
            // cached objects
            var propertyUsages = _propertyUsages;
            if (favorDependencyProperty)
            {
                propertyUsages = _favorDependenctPropertyUsages;
            }

            // search for our answer in the cache
            PropertyUsageAttribute usage = null;
            // As in GetPropertyObject, null answers are cached too.
            var entry = propertyUsages.Where(e => e.ObjectType == objectType).FirstOrDefault();
            if (entry != null)
            {
                return entry.Usage;
            }

            // not in cache, find it
            if (objectType != null)
            {
                MemberInfo field; // need MemberInfo here for GetCustomAttributes

                PropertyInfo normalPropertyInfo = ReflectionHelpers.GetPropertyForType(objectType, Name);
                if (!favorDependencyProperty)
                {
                    field = normalPropertyInfo;
                    if (field == null)
                    {
                        // In the plain mode, unlike GetPropertyObject, the field lookup runs even
                        // for types that are not DependencyObjects.
                        field = GetAttachedPropertyField(AttachedType ?? objectType);
                    }
                }
                else
                {
                    if (typeof(DependencyObject).IsAssignableFrom(objectType))
                    {
                        field = GetAttachedPropertyField(AttachedType ?? objectType);
                    }
                    else
                    {
                        field = normalPropertyInfo;
                    }
                }

                usage = field != null ? field.GetCustomAttributes(
                    typeof(PropertyUsageAttribute), false).FirstOrDefault() as PropertyUsageAttribute : null;
            }

            // cache the result
            entry = new PropertyUsageEntry()
            {
                Usage = usage,
                ObjectType = objectType
            };
            propertyUsages.Add(entry);

            return usage;
        }

        /// <summary>
        /// Locates the static DependencyProperty field for the associated DependencyProperty.
        /// </summary>
        /// <param name="objectType">The type that declares the static field.</param>
        /// <returns>The field if found; otherwise, null.</returns>
        private FieldInfo GetAttachedPropertyField(Type objectType)
        {
            return ReflectionHelpers.StaticDependencyPropertyFields(objectType)
                .FirstOrDefault(
                fieldInfo => fieldInfo.Name == Name + "Property");
        }

        /// <summary>
        /// Locates the DependencyProperty associated with the specified type.
        /// </summary>
        /// <param name="objectType">The type that declares the DependencyProperty.</param>
        /// <returns>The DependencyProperty if found; otherwise, null.</returns>
        private DependencyProperty GetAttachedPropertyObject(Type objectType)
        {
            // This returns null when no field matches, so callers can fall back to the CLR
            // property.
            return (DependencyProperty)GetAttachedPropertyField(objectType)?.GetValue(null);
        }

        #endregion

        #region Equality Semantics
        /// <summary>
        /// Override for Equals method. Necessary since the naming of a PropertyIdentifier
        /// refers to the content of the class. If left unimplemented, an ==
        /// comparison would use referential equality semantics
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if the object is a PropertyIdentifier with the same name and attached type; otherwise, false.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override bool Equals(object obj)
        {
            // Equality uses only Name and AttachedType. The caches are not compared, so two equal
            // identifiers can hold different cached lookups.
            return (obj is PropertyIdentifier && Name == ((PropertyIdentifier)obj).Name &&
                 AttachedType == ((PropertyIdentifier)obj).AttachedType);
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="lhs">The left-hand side.</param>
        /// <param name="rhs">The right-hand side.</param>
        /// <returns>Boolean indicating whether the two PropertyIdentifiers are the same.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs",
            Justification = "TODO")]
        public static bool operator ==(PropertyIdentifier lhs, PropertyIdentifier rhs)
        {
            // Both sides null count as equal. A null left side equals only a null right side,
            // which avoids calling Equals on null.
            if (!ReferenceEquals(lhs, null))
            {
                return lhs.Equals(rhs);
            }
            else
            {
                return ReferenceEquals(rhs, null);
            }
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="lhs">The left-hand side.</param>
        /// <param name="rhs">The right-hand side.</param>
        /// <returns>Boolean indicating whether the two PropertyIdentifiers are not the same.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs",
            Justification = "TODO")]
        public static bool operator !=(PropertyIdentifier lhs, PropertyIdentifier rhs)
        {
            if (!ReferenceEquals(lhs, null))
            {
                return !lhs.Equals(rhs);
            }
            else
            {
                return !ReferenceEquals(rhs, null);
            }
        }

        /// <summary>
        /// Override for the GetHashCode method. Necessary because PropertyIdentifier
        /// proffess equality by content and not by reference. If left unimplemented,
        /// code that relies on GetHashCode that creates two separate PropertyIdentifiers
        /// by filling in including a name reference will cause goofy behavior.
        /// </summary>
        /// <returns>The XOR value of the Name and AttachedType </returns>
        public override int GetHashCode()
        {
            // The hash stays consistent with Equals because it combines the same two fields, with
            // null counting as 0.
            return (Name != null ? Name.GetHashCode() : 0) ^
                (AttachedType != null ? AttachedType.GetHashCode() : 0);
        }

        #endregion

        /// <summary>
        /// Gets a String representation of this object.
        /// </summary>
        /// <returns>The String representation of this object.</returns>
        public override string ToString()
        {
            return _fullName;
        }
    }
}
