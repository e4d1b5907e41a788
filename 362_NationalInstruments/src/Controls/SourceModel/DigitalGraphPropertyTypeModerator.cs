using System;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Moderates behavior for a digital graph control.
    /// </summary>
    public class DigitalGraphPropertyTypeModerator : PropertyTypeModerator
    {
        private readonly int _maximumDimensionCount;

        /// <summary>
        /// Creates a <see cref="DigitalGraphPropertyTypeModerator"/>.
        /// </summary>
        /// <param name="model">The backing model.</param>
        public static DigitalGraphPropertyTypeModerator CreateDigitalGraphTypeModerator(DigitalGraphModel model)
        {
            // The digital graph accepts arrays of at most two dimensions.
            return new DigitalGraphPropertyTypeModerator(model, 2);
        }

        #region PropertyTypeModerator Members
        /// <summary>
        /// Returns the name of the default property on the digital graph control.
        /// </summary>
        public override string DefaultProperty => "DataSource";

        /// <summary>
        /// Returns the default property binding behavior for this control.
        /// </summary>
        protected override PropertyBindingBehavior DefaultPropertyBindingBehavior => new PropertyBindingBehavior(PFTypes.BooleanArray1D, true, 1);

        /// <inheritdoc />
        public override bool SupportsNativeDataWrapper(Type clrType)
        {
            // Only scalar arrays can be wrapped in a native data wrapper.
            return NativeDataWrapperSupportHelper.IsScalarArray(clrType);
        }

        /// <inheritdoc />
        protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
        {
            // Only DataSource is type checked. Every other property accepts any type.
            if (propertyName != "DataSource")
            {
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
            }

            ValriTor elementType = newBehavior.DataType;
            // A digital waveform or digital table is accepted whole, before any array checks.
            if (IsWaveformDigital(elementType))
            {
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.CanCompile);
            }

            if (elementType.IsArray())
            {
                ValriTor subElementType = elementType.GetElementTypeUsingEphemeral();
                int nDims = elementType.GetRank();
                // Rank is capped at 2 even if the limit is larger. With the limit of 2, a 3D array
                // is rejected.
                if (nDims > Math.Min(2, _maximumDimensionCount))
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                }
                else if (nDims > 1 && IsWaveformDigital(subElementType))
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                }

                // After the rank checks pass, it is the element type that decides compatibility.
                elementType = subElementType;
            }
            else if (newBehavior.BufferSize <= 1)
            {
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            }

            return new PropertyTypeCompatibilityResult(CheckElementType(elementType));
        }

        /// <summary>
        /// Cache of control types based on the data type of the element in the collection
        /// </summary>
        /// <param name="type">The data type of the element in the collection</param>
        /// <returns>The digital graph control type</returns>
        public override Type GetControlTypeBasedOnDataType(ValriTor type)
        {
            return typeof(DigitalGraph);
        }

        /// <summary>
        /// Returns the property data type for a given moderated property name
        /// </summary>
        /// <param name="propertyName">The control property name</param>
        /// <param name="moderatedName">The moderated property name</param>
        /// <param name="newtype">The new data type for the moderated property name</param>
        /// <returns>ValriTor for the property, if we have handled the action</returns>
        public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
        {
            // Only DataSource takes the bound type. Unset leaves every other property to the base
            // handling.
            if (moderatedName == "DataSource")
                return newtype;
            return ValriTor.Unset;
        }
        #endregion

        /// <summary>
        /// The limit is fixed at construction, and the factory always passes 2.
        /// </summary>
        private DigitalGraphPropertyTypeModerator(DigitalGraphModel digitalGraphModel, int maximumDimensionCount)
            : base(digitalGraphModel)
        {
            _maximumDimensionCount = maximumDimensionCount;
        }

        private static bool IsWaveformDigital(ValriTor typeToCheck)
        {
            return typeToCheck.IsDigitalWaveform() || typeToCheck.IsDigitalTable();
        }

        private static bool IsScalarDigital(ValriTor elementType)
        {
            return elementType.IsBoolean() || elementType.IsInteger();
        }

        private static PropertyTypeCompatibility CheckElementType(ValriTor elementType)
        {
            if (IsWaveformDigital(elementType))
            {
                return PropertyTypeCompatibility.CanCompile;
            }
            else if (IsScalarDigital(elementType) && !elementType.IsEnumeration())
            {
                return PropertyTypeCompatibility.CanCompile;
            }
            else
            {
                return PropertyTypeCompatibility.Incompatible;
            }
        }
    }
}
