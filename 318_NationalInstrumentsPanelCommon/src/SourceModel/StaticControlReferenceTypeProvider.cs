using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.CommonModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Implements the behavior of <see cref="IControlReferenceTypeProvider"/> using a <see cref="RefNum"/> <see cref="ValriTor"/>.
    /// </summary>
    public class StaticControlReferenceTypeProvider : IControlReferenceTypeProvider
    {
        /// <summary>
        /// Constructs a StaticControlReferenceTypeProvider
        /// </summary>
        /// <param name="controlReferenceName">The control reference's name.</param>
        /// <param name="controlReferenceType">The control reference's ValriTor.</param>
        public StaticControlReferenceTypeProvider(string controlReferenceName, ValriTor controlReferenceType)
        {
            // The type is stored as given; nothing checks that it is a reference type.
            ControlReferenceName = controlReferenceName;
            _controlReferenceType = controlReferenceType;
        }

        /// <summary>
        /// The name of the control reference.
        /// </summary>
        public string ControlReferenceName { get; }

        private readonly ValriTor _controlReferenceType = ValriTor.Unset;

        /// <summary>
        /// Returns a <see cref="RefNum"/> of the current control reference when specified with the <paramref name="bindingBehavior"/>.
        /// </summary>
        /// <param name="bindingBehavior">The binding direction desired.</param>
        /// <returns>Returns a <see cref="RefNum"/> <see cref="ValriTor"/> instance describing the control reference.</returns>
        public ValriTor GetControlReferenceType(PropertyBindingBehavior bindingBehavior)
        {
            // The binding direction is ignored, so every direction gets the same type.
            return _controlReferenceType;
        }
    }
}
