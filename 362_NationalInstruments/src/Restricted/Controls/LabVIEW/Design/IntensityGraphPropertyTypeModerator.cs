/*
 * Decides whether a binding for an intensity graph's DataSource is acceptable, and supplies its 2D
 * double default binding and control type. IsCompatibleBehaviorCore accepts only an unbuffered 2D
 * array. It then unwraps the element and asks CheckElementType whether a default value of that
 * element's runtime type converts to double. Properties other than DataSource get Unknown.
 */
using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// Handles the property type moderation for <see cref="NationalInstruments.Controls.IntensityGraph"/>.
    /// </summary>
    public class IntensityGraphPropertyTypeModerator : PropertyTypeModerator
    {
        /// <overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityGraphPropertyTypeModerator"/> class.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityGraphPropertyTypeModerator"/> class.
        /// </summary>
        /// <param name="intensityGraphModel">The intensity graph to be moderated.</param>
        public IntensityGraphPropertyTypeModerator(NationalInstruments.Controls.SourceModel.IntensityGraphModel intensityGraphModel)
        : base(intensityGraphModel)
        {
        }

        /// <inheritdoc/>
        public override string DefaultProperty => "DataSource";

        /// <inheritdoc/>
        protected override PropertyBindingBehavior DefaultPropertyBindingBehavior => new PropertyBindingBehavior(PFTypes.DoubleArray2D, hidden: true);

        /// <inheritdoc/>
        public override bool SupportsNativeDataWrapper(Type clrType) => NativeDataWrapperSupportHelper.IsScalarArray(clrType);

        /// <inheritdoc />
        public override Type GetControlTypeBasedOnDataType(ValriTor type) => typeof(NationalInstruments.Controls.IntensityGraph);

        /// <inheritdoc />
        public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
        {
            // Only DataSource takes the new type, and every other name gets Unset.
            if (moderatedName == "DataSource")
            {
                return newtype;
            }

            return ValriTor.Unset;
        }

        /// <inheritdoc/>
        protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
        {
            // Only DataSource is checked, and other properties fall to Unknown.
            if (propertyName == "DataSource")
            {
                var newDataType = newBehavior.DataType;
                // All three conditions must hold. A 2D array with buffer size 1024 is rejected,
                // and so is a 1D double array with no buffer.
                if ((newBehavior.BufferSize > 1) || !newDataType.IsArray() || (newDataType.GetRank() != 2))
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.No);
                }

                // One array level is removed, so the check sees the element type.
                newDataType = newDataType.GetElementTypeUsingEphemeral();
                return new PropertyTypeCompatibilityResult(CheckElementType(newDataType) ? PropertyTypeCompatibility.Yes : PropertyTypeCompatibility.No);
            }
            else
            {
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Unknown);
            }
        }

        private bool CheckElementType(ValriTor elementType)
        {
            // Void is rejected before any mapping to a runtime type.
            if (elementType.IsVoid())
            {
                return false;
            }

            // The mapping may yield null, and the next line guards against that.
            var valueType = PFTypes.ValriTorToRuntimeType(elementType);
            // The probe is the type's default instance. Reference types and unmapped types are
            // rejected, and for value types the result depends on whether DataConverter can
            // convert that value to double.
            if (valueType != null && valueType.IsValueType && DataConverter.CanConvert(Activator.CreateInstance(valueType), typeof(double)))
            {
                return true;
            }

            return false;
        }
    }
}
