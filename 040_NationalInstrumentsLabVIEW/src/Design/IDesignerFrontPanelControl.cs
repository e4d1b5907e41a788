using NationalInstruments.LabVIEW.Editor.Interfaces;

namespace NationalInstruments.LabVIEW.Design
{
	/// <summary>
	/// Interface to describe specific details of controls in the LabVIEW designer
	/// </summary>
	public interface IDesignerFrontPanelControl
	{
		/// <summary>
		/// Gets a value indicating whether the default binding editor should be shown when the terminal is at the border of the diagram.
		/// </summary>
		/// <value><see langword="true"/> if the default binding editor should be shown at the border; otherwise, <see langword="false"/>.</value>
		bool ShowDefaultBindingEditor { get; }

		/// <summary>
		/// Gets a value indicating whether the should show a dropped in terminal as the first choice (early) or the last choice (late).
		/// </summary>
		/// <value><see langword="true"/> if the terminal should be the first choice; otherwise, <see langword="false"/>.</value>
		bool DropDefaultTerminal { get; }

	}
}
