/*
 * Exposes one reflected CLR property as a property-grid entry. Name, display name and type come
 * straight from the stored PropertyInfo, while the base class reads category, browsability and
 * custom-editor attributes through the MemberInfo override.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// CLR based <see cref="PropertyEntry"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CLR", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT015:TypeNamesDoNotUseMfcConventions", Justification = "TODO")]
    public sealed class CLRPropertyEntry : ReflectionPropertyEntryBase
    {
        private readonly PropertyInfo _propertyInfo;

        #region PropertyEntry Members

        /// <inheritdoc/>
        public override string PropertyName
        {
            get { return _propertyInfo.Name; }
        }

        /// <inheritdoc/>
        public override string DisplayName
        {
            // The display name is the raw member name, identical to PropertyName; no display-name
            // attribute is consulted.
            get { return _propertyInfo.Name; }
        }

        /// <inheritdoc/>
        public override System.Type PropertyType
        {
            get { return _propertyInfo.PropertyType; }
        }

        /// <inheritdoc/>
        public override bool IsReadOnly
        {
            get
            {
                if (!_propertyInfo.CanWrite)
                {
                    return true;
                }

                // CanWrite is also true for a private or internal setter, but GetSetMethod(false)
                // returns only a public one, so a property declared with "private set" reports
                // read-only.
                return _propertyInfo.GetSetMethod(false) == null;
            }
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="propertyInfo">The <see cref="PropertyInfo"/> part of this instance's description.</param>
        /// <param name="metadata">The source of property metadata.</param>
        public CLRPropertyEntry(PropertyInfo propertyInfo, IPropertyMetadataProvider metadata) : base(metadata)
        {
            _propertyInfo = propertyInfo;
        }

        /// <inheritdoc/>
        protected override MemberInfo MemberInfo
        {
            // Base-class attribute lookups for category, browsability and editor all read from
            // this member.
            get { return _propertyInfo; }
        }
    }
}
