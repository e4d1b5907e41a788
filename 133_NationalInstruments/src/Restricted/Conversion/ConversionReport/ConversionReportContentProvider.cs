/*
 * Holds the composition host and the trigger controller factory taken from it; the conversion
 * messages view model builds one and hands it to the messages table.
 */
using NationalInstruments.Composition;
using NationalInstruments.HelpServer.Triggers;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
	/// <summary>
	/// Global object for the Conversion Report.
	/// </summary>
	internal class ConversionReportContentProvider
	{
		internal ConversionReportContentProvider(ICompositionHost host)
		{
			Host = host;
			// Looked up once here, so every later read returns this same instance.
			TriggerControllerFactory = host.GetSharedExportedValue<TriggerControllerFactory>();
		}

		internal ICompositionHost Host { get; private set; }

		internal TriggerControllerFactory TriggerControllerFactory { get; private set; }

	}
}
