using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Property entry representing a <see cref="DependencyProperty"/>.
    /// </summary>
    public class DependencyPropertyEntry : ReflectionPropertyEntryBase
    {
        #region Private Members

        private readonly FieldInfo _fieldInfo;
        private readonly string _baseName;
        private readonly bool _isReadOnly;
        private readonly Type _propertyType;
        
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="f">The info for the field defining the <see cref="DependencyProperty"/></param>
        /// <param name="metadata">The source of property metadata.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "f", Justification = "TODO")]
        public DependencyPropertyEntry(FieldInfo f, IPropertyMetadataProvider metadata)
            : base(metadata)
        {
            // This throws before any field is assigned, so every instance describes a field that
            // passed the attached-property test. That test also requires "Property" in the name,
            // so cutoff below is never -1.
            if (!DependencyPropertyHelper.IsAttachedPropertyMemo[f])
            {
                throw new ArgumentException("Not an attached property");
            }

            _fieldInfo = f;

            var bindingFlags = BindingFlags.Static | BindingFlags.Public;

            // attached DPs must have public accessors, and those accessors         
            var cutoff = f.Name.LastIndexOf("Property", StringComparison.Ordinal);
            // Example: the field "IsPinnedProperty" gives the base name "IsPinned".
            _baseName = f.Name.Substring(0, cutoff);

            // get the setter
            var setter = "Set" + _baseName;
            var setterInfo = f.DeclaringType.GetMethod(setter, bindingFlags);
            _isReadOnly = (setterInfo == null);

            // get the getter
            var getter = "Get" + _baseName;
            var getterInfo = f.DeclaringType.GetMethod(getter, bindingFlags);
            // The guard above requires the Get accessor to exist, so getterInfo is not null. The
            // property type is its return type.
            _propertyType = getterInfo.ReturnType;
        }

        #region Overloaded PropertyEntry Methods

        /// <inheritdoc/>
        public override string DisplayName
        {
            get { return _baseName; }
        }

        /// <inheritdoc/>
        public override string PropertyName
        {
            // Qualified by the declaring type's simple name, e.g. "Owner.IsPinned". Types with the
            // same name in different namespaces produce the same string.
            get { return AttachedType.Name + "." + _baseName; }
        }

        /// <summary>
        /// The basic name of the property for XML persistence.
        /// </summary>
        public string BasicPropertyName
        {
            get { return _baseName; }
        }

        /// <inheritdoc/>
        public override System.Type PropertyType
        {
            get { return _propertyType; }
        }

        /// <inheritdoc/>
        public override bool IsReadOnly
        {
            get { return _isReadOnly; }
        }

        #endregion

        #region Misc Properties

        /// <summary>
        /// Gets the type of the object to which the property belongs.
        /// </summary>
        public Type AttachedType
        {
            get { return MemberInfo.DeclaringType; }
        }
        #endregion

        /// <inheritdoc/>
        protected override MemberInfo MemberInfo
        {
            get { return _fieldInfo; }
        }
    }
}
