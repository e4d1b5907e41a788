/*
 * Decides which data types a digital graph's DataSource property may bind to, and supplies its
 * default binding and control type. IsCompatibleBehaviorCore accepts digital waveforms and digital
 * tables outright. For arrays it removes one level, rejecting ranks above two and
 * multi-dimensional arrays of waveforms. For non-array types it first requires a buffer size
 * greater than one. The remaining element type then goes to CheckElementType. The dimension limit
 * is set once at construction, and the static factory passes 2.
 */
using System;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// Property type moderator for the NationalInstruments.Controls.DigitalGraph.
    /// </summary>
    public class DigitalGraphPropertyTypeModerator : PropertyTypeModerator
    {
        /// <summary>
        /// Upper bound on array rank. The rank test uses the smaller of this and 2, so any value
        /// above 2 has no further effect.
        /// </summary>
        private readonly int _maximumDimensionCount;

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalGraphPropertyTypeModerator"/> class.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalGraphPropertyTypeModerator"/> class.
        /// </summary>
        /// <param name="model">The <see cref="NationalInstruments.Controls.SourceModel.DigitalGraphModel"/> being moderated.</param>
        /// <returns>Instance of the property type moderator.</returns>
        public static DigitalGraphPropertyTypeModerator CreateDigitalGraphTypeModerator(NationalInstruments.Controls.SourceModel.DigitalGraphModel model)
        {
            // Passing 2 lets the rank check accept both 1D and 2D arrays.
            return new DigitalGraphPropertyTypeModerator(model, 2);
        }

        /// <inheritdoc/>
        public override string DefaultProperty => "DataSource";

        /// <inheritdoc/>
        protected override PropertyBindingBehavior DefaultPropertyBindingBehavior => new PropertyBindingBehavior(PFTypes.BooleanArray1D, hidden: true);

        /// <inheritdoc/>
        public override bool SupportsNativeDataWrapper(Type clrType) => NativeDataWrapperSupportHelper.IsScalarArray(clrType);

        /// <inheritdoc/>
        protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
        {
            // Only DataSource is moderated, and any other property gets Unknown rather than No.
            if (propertyName != "DataSource")
            {
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Unknown);
            }

            var newDataType = newBehavior.DataType;
            // A digital waveform or digital table is accepted whole, before any array unwrapping.
            if (IsWaveformDigital(newDataType))
            {
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Yes);
            }

            if (newDataType.IsArray())
            {
                var elementType = newDataType.GetElementTypeUsingEphemeral();
                var rank = newDataType.GetRank();
                // Example: with a limit of 2, a 3D Boolean array has rank 3 > min(2, 2) and is
                // rejected, while a 2D Boolean array passes this test.
                if (rank > Math.Min(2, _maximumDimensionCount))
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.No);
                }
                else if (rank > 1 && IsWaveformDigital(elementType))
                {
                    // A 2D array of digital waveforms is refused, although a 1D array of them
                    // continues on to the element check.
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.No);
                }

                // From here only the element type matters, so a 1D or 2D Boolean array is judged
                // the same as a single Boolean.
                newDataType = elementType;
            }
            else if (newBehavior.BufferSize <= 1)
            {
                // For everything else accept only if rank 0 data type is a buffer size > 1, which is not a Polymorphic
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.No);
            }

            // Reached by arrays after unwrapping and by scalars bound with a buffer size above 1.
            // For example, a Boolean scalar with buffer size 1024 is checked as a Boolean and
            // accepted.
            return new PropertyTypeCompatibilityResult(CheckElementType(newDataType));
        }

        /// <inheritdoc />
        public override Type GetControlTypeBasedOnDataType(ValriTor type) => typeof(NationalInstruments.Controls.DigitalGraph);

        /// <inheritdoc />
        public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
        {
            // Only the moderated name DataSource takes the new type, and every other name gets
            // Unset.
            if (moderatedName == "DataSource")
            {
                return newtype;
            }

            return ValriTor.Unset;
        }

        /// <summary>
        /// Private, so instances come only from CreateDigitalGraphTypeModerator.
        /// </summary>
        private DigitalGraphPropertyTypeModerator(NationalInstruments.Controls.SourceModel.DigitalGraphModel digitalGraphModel, int maximumDimensionCount)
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
            // Booleans and integers count as digital scalars here; enumerations are screened out
            // by the caller.
            return elementType.IsBoolean() || elementType.IsInteger();
        }

        private static PropertyTypeCompatibility CheckElementType(ValriTor elementType)
        {
            if (IsWaveformDigital(elementType))
            {
                return PropertyTypeCompatibility.Yes;
            }
            else if (IsScalarDigital(elementType) && !elementType.IsEnumeration())
            {
                // An enumeration is rejected even when IsScalarDigital accepts its type.
                return PropertyTypeCompatibility.Yes;
            }

            // Any element type that matches neither test is rejected.
            return PropertyTypeCompatibility.No;
        }
    }
}
