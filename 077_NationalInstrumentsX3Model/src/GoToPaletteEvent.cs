using System;

namespace NationalInstruments.X3.Model
{
	/// <summary>
	/// Event arguments class containing the palette item name for goto palette event
	/// </summary>
	public class GoToPaletteEventArgs : EventArgs
	{
		/// <summary>
		/// Constructs a GoToPaletteEventArgs
		/// </summary>
		/// <param name="paletteItemName">The palette item the event is for</param>
		public GoToPaletteEventArgs(string paletteItemName)
		{
			// The name is stored exactly as passed, with no null or empty check.
			PaletteItemName = paletteItemName;
		}

		/// <summary>
		/// The palette item the event is for
		/// </summary>
		public string PaletteItemName { get; set; }
	}

	/// <summary>
	/// Event manager class for the GoToPalette event.
	/// </summary>
	public class GoToPaletteEventManager : WeakEventManagerBase<IGoToPalette, GoToPaletteEventManager>
	{
		/// <inheritdoc />
		protected override void StartListening(object source)
		{
			((IGoToPalette)source).GoToPalette += DeliverEvent;
		}

		/// <inheritdoc />
		protected override void StopListening(object source)
		{
			((IGoToPalette)source).GoToPalette -= DeliverEvent;
		}
	}
}
