using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
namespace NationalInstruments.LabVIEW.Design
{
    /// <summary>
    /// Contains information on how to create a specific control.
    /// </summary>
    public class ControlCreationInfo
    {
        /// <summary>
        /// Specifies the object that is used to create the control.
        /// </summary>
        public ICreateControls ControlCreator
        {
            // This is a plain holder with no validation. Unset members stay null, and Indicator
            // stays false.
            get;
            set;
        }
        /// <summary>
        /// Specifies the palette element that was bound to this control.
        /// </summary>
        public PaletteElementLeaf PaletteElement
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies whether or not to create an indicator control
        /// </summary>
        public bool Indicator
        {
            get;
            set;
        }
    }
}
