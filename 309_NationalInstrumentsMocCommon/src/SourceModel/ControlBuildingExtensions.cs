using NationalInstruments.Composition;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides control building extensions for MoC-model elements
    /// </summary>
    public static class ControlBuildingExtensions
    {
        /// <summary>
        /// Generate a merge script for the <see cref="Terminal"/> namespace node control creator.
        /// </summary>
        /// <param name="controlCreator">Control creator to use when generating the control.</param>
        /// <param name="directionality">Directionality modifier to use when generating the control.</param>
        public static Task<MergeScriptBuildResult> CreateControlMergeScriptAsync(this Terminal terminal, ICreateControls controlCreator, Directionality directionality)
        {
            Verifier.VerifyArgumentIsNotNull(terminal, nameof(terminal));
            Verifier.VerifyValueIsNotNull(terminal.Host, nameof(terminal.Host));

            ICreateControls localControlCreator = controlCreator;
            if (localControlCreator == null)
            {
                // The connectable is read under the model read lock to avoid reading it while the
                // model changes.
                using (terminal.AcquireModelReadLock())
                {
                    // The connectable is preferred as the control creator; the terminal itself is
                    // the fallback.
                    localControlCreator = terminal.Connectable as ICreateControls ?? terminal as ICreateControls;
                }
            }

            var context = new CreateControlContext(terminal.Host, terminal.GetPanelPaletteIdentifier(), terminal?.ParentScope, terminal.DataType, directionality);
            // The terminal is registered on the context so control creators can look it up.
            context.SetService<Terminal>(terminal);

            return CreateControlMergeScriptAsync(terminal.Host, localControlCreator, context);
        }

        /// <summary>
        /// Generate a merge script for the <see cref="DataItem"/> namespace node control creator.
        /// </summary>
        /// <param name="controlCreator">Control creator to use when generating the control.</param>
        /// <param name="directionality">Directionality modifier to use when generating the control.</param>
        public static Task<MergeScriptBuildResult> CreateControlMergeScriptAsync(this DataItem dataItem, ICreateControls controlCreator, Directionality directionality)
        {
            Verifier.VerifyArgumentIsNotNull(dataItem, nameof(dataItem));
            Verifier.VerifyValueIsNotNull(dataItem.Host, nameof(dataItem.Host));

            var localControlCreator = controlCreator ?? dataItem.GetControlCreator();
            // Only data items pass the buffered flag; terminal contexts use the constructor
            // default.
            var context = new CreateControlContext(dataItem.Host, dataItem.GetPanelPaletteIdentifier(), dataItem.ParentScope, dataItem.DataType, directionality, dataItem.IsBuffered);

            return CreateControlMergeScriptAsync(dataItem.Host, localControlCreator, context);
        }

        private static async Task<MergeScriptBuildResult> CreateControlMergeScriptAsync(ICompositionHost host, ICreateControls controlCreator, ICreateControlContext context)
        {
            var results = Enumerable.Empty<MergeScriptBuildResult>();

            if (controlCreator != null)
            {
                results = await controlCreator.CreateControlAsync(context);
            }

            // A null creator, or one that yields no results, falls back to the host's general
            // control builder.
            if (!results.Any())
            {
                results = await ControlBuilder.GetControlBuilder(host).CreateControlAsync(context);
            }

            // Only the first result is used; null when even the fallback builds nothing.
            return results.FirstOrDefault();
        }
    }
}
