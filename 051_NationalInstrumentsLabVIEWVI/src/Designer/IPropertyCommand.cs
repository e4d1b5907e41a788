using System.Windows.Input;

namespace NationalInstruments.LabVIEW.VI.Designer
{
    /// <summary>
    ///  Represents the Control's context menu command to get and set properties via schema.
    ///  These Commands will be required to evaluate the current property values from schema to
    ///  correctly display the current state of the control's property. 
    /// </summary>
    public interface IPropertyCommand : ICommand
    {
        /// <summary>
        /// Set the target of the command to the Control element.
        /// </summary>
        /// <param name="target">Control item got selected.</param>
        void SetTarget(PropertyCommandTarget target);
    }
}
