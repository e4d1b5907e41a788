using System;
using System.Reflection;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A property entry that represents a CLR property.
    /// </summary>
    public sealed class CLRPropertyEntry : ReflectionPropertyEntryBase
    {
        private readonly PropertyInfo _propertyInfo;

        /// <inheritdoc />
        public override string PropertyName
        {
            get { return _propertyInfo.Name; }
        }

        /// <inheritdoc />
        public override string DisplayName
        {
            get { return _propertyInfo.Name; }
        }

        /// <inheritdoc />
        public override Type PropertyType
        {
            get { return _propertyInfo.PropertyType; }
        }

        /// <inheritdoc />
        public override bool IsReadOnly
        {
            // Read-only when there is no setter or the setter is not public.
            get { return (_propertyInfo.CanWrite == false || _propertyInfo.GetSetMethod(false) == null); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CLRPropertyEntry" /> class.
        /// </summary>
        /// <param name="propertyInfo">The CLR property that this property entry represents.</param>
        /// <param name="metadata">Any metadata for the CLR property.</param>
        public CLRPropertyEntry(PropertyInfo propertyInfo, IPropertyMetadataProvider metadata) : base(metadata)
        {
            _propertyInfo = propertyInfo;
        }

        /// <inheritdoc />
        protected override MemberInfo MemberInfo
        {
            get { return _propertyInfo; }
        }
    }
}
