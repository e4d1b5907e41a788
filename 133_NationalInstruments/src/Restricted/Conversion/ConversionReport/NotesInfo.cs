/*
 * One message's note text and its status, saved as "complete" or "open".
 */
namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
	internal class NotesInfo
	{
		public string Value { get; set; }

		public string Status { get; set; }
	}
}
