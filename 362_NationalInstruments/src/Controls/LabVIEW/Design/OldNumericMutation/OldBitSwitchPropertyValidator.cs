namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    using NationalInstruments.SourceModel.Modeling.Proxy;

    /// <summary>
    /// For updating the old XNumeric Class names over to XNumeric2
    /// </summary>
    [ExportPropertyValidator("BitSwitchNumeric", "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class OldBitSwitchPropertyValidator : OldNumericsSimpleNameChangePropertyValidator
    {
        /// <summary>
        /// Gets the class that we migrate to please see <see cref="OldNumericsSimpleNameChangePropertyValidator"/> 
        /// </summary>
        protected override string NewClassName
        {
            get
            {
                return "BitSwitchNumeric";
            }
        }

        /// <summary>
        /// Gets the default representation for this class. see <see cref="OldNumericsSimpleNameChangePropertyValidator"/> please.
        /// </summary>
        protected override string OldDefaultRepresentation
        {
            get
            {
                return "I32";
            }
        }
    }       
}
