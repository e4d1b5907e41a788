/*
 * Exported as an IOutputModelProvider, this provider accepts only the digital line generation
 * kind. It also requires the datasheet to be a digital output datasheet that reports at least one
 * physical line. When both hold, CreateModel builds a DigitalLineOutputModel.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output
{
    [Export(typeof(IOutputModelProvider))]
    internal sealed class DigitalLineOutputModelProvider : IOutputModelProvider
    {
        /// <inheritdoc />
        public bool IsSupported(PhysicalGeneration physicalGeneration, IDatasheet datasheet)
        {
            //non DO guys don't support this.

            if (physicalGeneration != PhysicalGeneration.DigitalLine)
            {
                return false;
            }

            IDigitalOutputDatasheet datasheetToUse = datasheet as IDigitalOutputDatasheet;

            // Datasheets of other kinds fail the as cast and are rejected here instead of
            // throwing.
            if (datasheetToUse == null)
            {
                return false;
            }

            // A digital output datasheet with an empty line list still gives false.
            return datasheetToUse.GetSupportedPhysicalLines().Any();
        }

        /// <inheritdoc />
        public OutputModel CreateModel(IElementCreateInfo info)
        {
            return DigitalLineOutputModel.Create(info);
        }
    }
}
