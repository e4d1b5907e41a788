using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Design.Internal.MarkerGutter
{
	/// <summary>
	/// Contains information about a marker.
	/// </summary>
	internal interface ITextCodeMarkerInfo
	{
		/// <summary> The type of the marker.</summary>
		TextCodeMarkerType TextCodeMarkerType{ get; }
	
		///<summary>The range from where to where the marker should be drawn.</summary>
		ITextOffsetRange TextOffsetRange{ get; }

		/// <summary>The message of the marker.</summary>
		string MessageText{ get; }
	
		/// <summary>The line the marker exists on.</summary>
		int Line{ get; }
	}
}
