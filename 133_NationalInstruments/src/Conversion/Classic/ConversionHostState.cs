using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.MocCommon.Components.Design;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Converter host state.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class ConversionHostState
    {
        /// <summary>
        /// Guards against composing the same writers into the host twice.
        /// </summary>
        bool _additionalExportsInitialized = false;
        [Import]
        public ICompositionHost Host { get; set; }
        [Import]
        public ConvertSettings Settings { get; set; }

        #region Methods

        /// <summary>
        /// Initializes the additional conversion exports.
        /// This method is called after the host is finished composing since the host must be 
        /// composed before additional logging paths can be determined using BasicLogFileProvider.EventLogFileDirectory.
        /// </summary>
        public void InitializeAdditionalConversionExports()
        {
            if (!_additionalExportsInitialized)
            {
                // A single batch adds all chosen writers in one composition.
                var batch = new CompositionBatch();

                // Add a specific reporter if necessary
                if (Settings.GenerateReportInCsvFormat)
                {
                    batch.AddPart(new CsvOutputWriter());
                }

                //Add a specific reporter if necessary
                if (Settings.GenerateReportInXmlFormat)
                {
                    batch.AddPart(new XmlOutputWriter());
                }

                // Add the usage data reporter if enabled
                if (ConversionUsageDataLoggerHelper.Enabled)
                {
                    batch.AddPart(new UsageDataOutputWriter());
                }

                // The flag is set only after a successful compose, so if Compose throws, a later
                // call tries again.
                Host.Compose(batch);
                _additionalExportsInitialized = true;
            }
        }
        #endregion
    }
}
