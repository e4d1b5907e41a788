using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{

    /// <summary>
    /// A Intensity Graph property type moderator.
    /// </summary>
    public class IntensityGraphPropertyTypeModerator : PropertyTypeModerator
    {
        /// <summary>
        /// Creates a new instance of <see cref="IntensityGraphPropertyTypeModerator"/>.
        /// </summary>
        public IntensityGraphPropertyTypeModerator(IntensityGraphModel intensityGraphModel) : base(intensityGraphModel)
        {

        }

        /// <summary>
        /// The default property of the control.
        /// </summary>
        public override string DefaultProperty
        {
            get { return nameof(IntensityGraphModel.DataSource); }
        }

        /// <summary>
        /// The <see cref="PropertyBindingBehavior"/> for the default property on the IntensityGraph
        /// </summary>
        protected override PropertyBindingBehavior DefaultPropertyBindingBehavior
            => new PropertyBindingBehavior(PFTypes.DoubleArray2D, true, 1);

        /// <inheritdoc />
        public override bool SupportsNativeDataWrapper(Type clrType) => NativeDataWrapperSupportHelper.IsScalarArray(clrType);

        /// <inheritdoc />
        public override Type GetControlTypeBasedOnDataType(NationalInstruments.DataTypes.ValriTor type)
        {
            // The intensity graph is always rendered the same way, whatever the bound data type.
            return typeof(IntensityGraph);
        }

        public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
        {
            // Only the data source follows the type of the new binding; every other property
            // reports Unset.
            if (moderatedName == nameof(IntensityGraphModel.DataSource))
            {
                return newtype;
            }

            return ValriTor.Unset;
        }

        /// <inheritdoc />
        protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName,
            PropertyBindingBehavior newBehavior)
        {
            if (propertyName == nameof(IntensityGraphModel.DataSource))
            {
                var newType = newBehavior.DataType;
                // Only a two-dimensional array with a buffer size of at most one can feed the data
                // source; a 1D array or a buffered binding is rejected here.
                var isArray = newBehavior.BufferSize <= 1 && newType.IsArray() && newType.GetRank() == 2;
                if (isArray == false)
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                }

                // The rank check above has already passed, so only the element type is left to
                // decide compatibility.
                newType = PFTypes.GetElementTypeUsingEphemeral(newType);

                // An accepted element type still forces the CLR type to change, so the binding
                // never reports plain Compatible for the data source.
                return new PropertyTypeCompatibilityResult(CheckElementType(newType)
                    ? PropertyTypeCompatibility.ForcesClrTypeChange
                    : PropertyTypeCompatibility.Incompatible);
            }

            // Properties other than the data source are not constrained by this moderator.
            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
        }

        private bool CheckElementType(NationalInstruments.DataTypes.ValriTor elementType)
        {
            // A void element type has no runtime type to test, so it is rejected before the
            // conversion check.
            if (elementType.IsVoid())
            {
                return false;
            }

            //"ValriTorToRuntimeType" returns null if the type can't be matched, but that fact isn't reflected in the signature yet.
            var clrType = PFTypes.ValriTorToRuntimeType(elementType);
            // Only value types are tried, because the check converts a default instance created
            // with Activator.CreateInstance; for example, the default of int is 0, which converts
            // to double.
            if (clrType != null && clrType.IsValueType
                && DataConverter.CanConvert(Activator.CreateInstance(clrType), typeof(double))
            )
            {
                return true;
            }

            //For all other types (reference types, structs that cannot convert to double) we return false to signify
            //that they are not compatible.
            return false;
        }
    }
}
