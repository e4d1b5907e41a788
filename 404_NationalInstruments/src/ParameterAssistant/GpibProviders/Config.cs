/*
 * Constants for the GPIB providers: the assembly name they support and a format that wraps a value
 * in double quotes.
 */
using NationalInstruments.VSDesigner;

namespace NationalInstruments.ParameterAssistant.GpibProviders
{
	internal sealed class Config : NationalInstruments.VSDesigner.Config
	{
		public const string Assembly = "NationalInstruments.BRAROLIN";
		public const string ExpFormat = "\"{0}\"";
		
		private Config()
		{
		}
	}
}
