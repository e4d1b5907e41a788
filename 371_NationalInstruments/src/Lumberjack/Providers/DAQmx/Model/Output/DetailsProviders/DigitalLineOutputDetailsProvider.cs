/*
 * Supplies the details text for digital line outputs, which is the localized label alone, without
 * any range. One shared object is exposed through Instance.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output.DetailsProviders
{
    internal class DigitalLineOutputDetailsProvider : OutputDetailsProvider<DigitalLineOutputModel>
    {
        public static IDetailsProvider Instance { get; } = new DigitalLineOutputDetailsProvider();

        /// <summary>
        /// The constructor is private, so Instance is the only object of this class.
        /// </summary>
        private DigitalLineOutputDetailsProvider()
        {
        }

        public override string GetDetails(DigitalLineOutputModel model)
        {
            return LocalizedStrings.DigitalLineOutput;
        }
    }
}
