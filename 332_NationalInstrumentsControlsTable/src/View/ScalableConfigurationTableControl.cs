using System.Windows;

namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>
	/// Represents a Scalable Configuration Table.
	/// </summary>
	public class ScalableConfigurationTableControl : ScalableConfigurationTable
	{
        /// <summary>
        /// Gets the style used for the control.
        /// </summary>
        protected override Style SctStyle => (Style)Resources[typeof(ScalableConfigurationTableControl)];
    }
}
