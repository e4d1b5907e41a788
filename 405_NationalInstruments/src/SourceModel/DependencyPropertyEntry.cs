using System;
using System.Reflection;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A property entry for a DependencyProperty.
    /// </summary>
    public class DependencyPropertyEntry : ReflectionPropertyEntryBase
    {
        private readonly Type _propertyType;
        private readonly bool _isReadOnly;
        private readonly string _baseName;
        private readonly FieldInfo _fieldInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="DependencyPropertyEntry" /> class.
        /// </summary>
        /// <param name="f">Field info for the Dependency property.</param>
        /// <param name="metadata">Metadata provider for the property.</param>
        public DependencyPropertyEntry(FieldInfo f, IPropertyMetadataProvider metadata) : base(metadata)
        {
            // Only fields registered as attached properties are accepted.
            if (!DependencyPropertyHelper.IsAttachedPropertyMemo[f])
            {
                throw new ArgumentException("Not an attached property");
            }
            _fieldInfo = f;
            var flags = BindingFlags.Static | BindingFlags.Public;
            // "FooProperty" gives the base name "Foo"; a field without "Property" makes
            // LastIndexOf return -1 and Substring throw.
            var baseNameLength = f.Name.LastIndexOf("Property", StringComparison.Ordinal);
            _baseName = f.Name.Substring(0, baseNameLength);
            string setterName = "Set" + _baseName;
            var setterMethod = f.DeclaringType.GetMethod(setterName, flags);
            // With no public static SetFoo the property is shown read-only.
            _isReadOnly = setterMethod == null;
            string getterName = "Get" + _baseName;
            var getterMethod = f.DeclaringType.GetMethod(getterName, flags);
            // The type comes from the public static GetFoo; without one this throws.
            _propertyType = getterMethod.ReturnType;
        }

        /// <inheritdoc />
        public override string DisplayName
        {
            get { return _baseName; }
        }

        /// <inheritdoc />
        public override string PropertyName
        {
            // Qualified with the declaring type, e.g. "Grid.Row", so attached properties of
            // different owners don't collide.
            get { return AttachedType.Name + "." + _baseName; }
        }

        /// <summary>
        /// The name of the property from DependencyProperty.Register minus "Property"
        /// and without the Attached Type.
        /// </summary>
        public string BasicPropertyName
        {
            get { return _baseName; }
        }

        /// <inheritdoc />
        public override Type PropertyType
        {
            get { return _propertyType; }
        }

        /// <inheritdoc />
        public override bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        /// <summary>
        /// The Attached Type for this Dependency Property.
        /// </summary>
        public Type AttachedType
        {
            get { return MemberInfo.DeclaringType; }
        }

        /// <inheritdoc />
        protected override MemberInfo MemberInfo
        {
            get { return _fieldInfo; }
        }
    }
}
