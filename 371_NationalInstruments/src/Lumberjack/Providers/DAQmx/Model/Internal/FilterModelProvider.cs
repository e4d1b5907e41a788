/*
 * Gives filter model providers a default support check: a filter counts as supported exactly when
 * it appears in the provider's SupportedFilterTypes. Each derived provider still supplies its own
 * CreateModel.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Base of the filter model providers: a provider serves the filter types it lists.
    /// </summary>
    internal abstract class FilterModelProvider : IFilterModelProvider
    {
        protected abstract IEnumerable<Filter> SupportedFilterTypes { get; }

        /// <summary>
        /// The default looks only at the filter type and ignores the datasheet and input model, so
        /// a provider that depends on device capabilities must override this.
        /// </summary>
        public virtual bool IsSupported(Filter filter, IAnalogFilterCapabilities datasheet, AnalogFilteredInputModel inputModel)
        {
            return SupportedFilterTypes.Contains(filter);
        }

        public abstract FilterModel CreateModel(IElementCreateInfo info);
    }
}
