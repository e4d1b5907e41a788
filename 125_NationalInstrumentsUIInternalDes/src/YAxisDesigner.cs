using System.ComponentModel;
using System.Windows.Forms.Design;

using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Designer used for y-axis.
	/// </summary>
	internal class YAxisDesigner : AxisDesigner
	{

		#region Protected Methods
		/// <summary>
		/// Generates all of the leaf properties for the YAxis object
		/// </summary>
		protected override void GenerateAutoFormatProperties()
		{
			// Inherited axis properties are added first; Position is appended for the y-axis.
			base.GenerateAutoFormatProperties();

			this.GenerateAutoFormatAppearanceProperties(typeof(YAxis));

			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(Component);

			this._autoFormatProperties.Add(new PropertyDescriptorTargetAggregate(
				ComponentBaseDesigner.GetPropertyDescriptor(props, "Position"), Component));


		}

		#endregion
	}
}
