using System;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts a DDO declared in a builder file, that is not a declared primitive or plugin DDO used to create an IO Node.
    /// </summary>
    public abstract class PluginDDOTransformer : SingleTypeConversionTransformer<PluginDDO>
    {
        /// <summary>
        /// Creates a next gen model for the PluginDDO input.
        /// </summary>
        protected abstract Task<VisualModel> CreateModel(PluginDDO pluginDDO, IControlContext controlContext);

        /// <summary>
        /// Configures the given next gen DDO using the DDO and converted next gen model
        /// </summary>
        protected abstract Task ConfigureDDO(BasicObjectConversionContext context, PluginDDO pluginDDO, VisualModel model);

        /// <inheritdoc />
        protected sealed override async Task TransformOfTAsync(PluginDDO obj, BasicObjectConversionContext context)
        {
            // Order matters: the control context is needed to create the model, and the model must
            // be configured before the subclass configures the DDO. The method is sealed so
            // subclasses cannot change this order.
            var controlContext = obj.CreateControlContextForPluginDDO(context);
            var nextGenModel = await CreateModel(obj, controlContext);
            await obj.ConfigurePluginVisualModelAsync(context, nextGenModel, controlContext);
            await ConfigureDDO(context, obj, nextGenModel);
        }
    }
}
