using System.ComponentModel.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// ScaleDesigner can be used for all IScale UI components.
	/// </summary>
	internal class ScaleDesigner : ControlEntityDesigner
	{
		/// <summary>
		/// Initializes a new instance of <see cref="ScaleDesigner"/> class.
		/// </summary>
        public ScaleDesigner() { }
	}

}
