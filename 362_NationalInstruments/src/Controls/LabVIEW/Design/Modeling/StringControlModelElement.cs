using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Software;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
	/// <summary>
	/// Represents a model element for an StringControl.
	/// </summary>
	[ExportXamlElement("NationalInstruments.Controls.StringControl")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "No reason for this overly-simple class to be broken up just yet.")]
    public class StringControlModelElement : FrontPanelModelElement
	{
	    private static readonly PropertyIdentifier _isReadOnlyId = new PropertyIdentifier("IsReadOnly");

        /// <summary>
        /// Determines whether the control is a control or indicator.
        /// </summary>
        /// <returns>True if it is a control, false if it is an indicator, null if unknown.</returns>
        public override bool? IsControl()
        {
            // An unset IsReadOnly means a control. A set value is inverted, so IsReadOnly true
            // reports an indicator. The cast assumes the stored value is a bool.
            if (IsValuePropertySet(_isReadOnlyId))
            {
                return !(bool)GetValueProperty(_isReadOnlyId);
            }

            // Otherwise control.
            return true;
        }

        /// <summary>
        /// Switches a control to an indicator.
        /// </summary>
        /// <param name="toIndicator">Direction of switch.</param>
        /// <returns>True if successful, false otherwise (can't support that control/indicator type).</returns>
        public override bool SwitchControlAndIndicator(bool toIndicator)
        {
            // toIndicator maps straight onto IsReadOnly, and the switch always reports success.
            SetValueProperty(_isReadOnlyId, toIndicator);
            return true;
        }
    }
}
