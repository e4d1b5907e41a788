using System.Diagnostics.CodeAnalysis;

namespace System.Windows.Markup
{
	/// <summary>
	/// Connects the named elements and events of compiled markup.
	/// </summary>
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
	public interface IComponentConnector
	{
		/// <summary>
		/// Loads the compiled markup of the component.
		/// </summary>
		void InitializeComponent();

		/// <summary>
		/// Attaches events and names to the compiled content.
		/// </summary>
		/// <param name="connectionId">Identifier of the connection.</param>
		/// <param name="target">Target to connect.</param>
		void Connect(int connectionId, object target);
	}

	/// <summary>
	/// Connects the styles of compiled markup.
	/// </summary>
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
	public interface IStyleConnector
	{
		/// <summary>
		/// Attaches events to the compiled style content.
		/// </summary>
		/// <param name="connectionId">Identifier of the connection.</param>
		/// <param name="target">Target to connect.</param>
		void Connect(int connectionId, object target);
	}
}
