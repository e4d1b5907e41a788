using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.CommonModel
{
    /// <summary>
    /// Gives the type of the reference to the control (or panel, or window) that a control's event data carries.
    /// </summary>
    public interface IControlReferenceTypeProvider
    {
        /// <summary>Gets the name of the event data's reference field.</summary>
        string ControlReferenceName { get; }

        /// <summary>
        /// Gets the reference type for the control bound with <paramref name="bindingBehavior"/>, or
        /// <see cref="ValriTor.Unset"/> when the event carries no reference.
        /// </summary>
        ValriTor GetControlReferenceType(PropertyBindingBehavior bindingBehavior);
    }
}
