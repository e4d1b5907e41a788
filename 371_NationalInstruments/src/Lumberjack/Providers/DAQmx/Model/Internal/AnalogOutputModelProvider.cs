/*
 * Base for analog output model providers. A provider accepts a request only when the requested
 * physical generation equals the subclass's own, the datasheet is an analog output datasheet, and
 * the subclass's narrower check also passes.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal abstract class AnalogOutputModelProvider : IOutputModelProvider
    {
        protected abstract PhysicalGeneration PhysicalGeneration { get; }

        protected abstract bool IsSupported(IAnalogOutputDatasheet datasheet);

        /// <summary>
        /// The &amp;&amp; chain short-circuits, so the subclass check runs only on a datasheet that
        /// is already typed. A null datasheet fails the type test and gives false.
        /// </summary>
        public bool IsSupported(PhysicalGeneration physicalGeneration, IDatasheet datasheet)
        {
            return physicalGeneration == PhysicalGeneration
                   && datasheet is IAnalogOutputDatasheet analogOutputDatasheet
                   && IsSupported(analogOutputDatasheet);
        }

        public abstract OutputModel CreateModel(IElementCreateInfo info);
    }
}
