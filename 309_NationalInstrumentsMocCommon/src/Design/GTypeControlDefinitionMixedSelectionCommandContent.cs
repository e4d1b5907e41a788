using System.ComponentModel.Composition;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Command content for the cluster control definition element editor.
    /// </summary>
    /// <seealso cref="NationalInstruments.Shell.IProvideCommandContent" />
    public class GTypeControlDefinitionMixedSelectionCommandContent : IProvideCommandContent, IChainedService, IWeightedService
    {
        /// <summary>
        /// Gets the editing context.
        /// </summary>
        /// <value>
        /// The editing context.
        /// </value>
        public string EditingContext
        {
            // The context is the full type name, so it is unique to this class.
            get { return GetType().FullName; }
        }

        /// <summary>
        /// Provides command content for the given context.
        /// </summary>
        /// <param name="context">The context to write to.</param>
        public void CreateCommandContent(ICommandPresentationContext context)
        {
            PanelCommonCommands.AddHeader(context);
        }

        /// <summary>
        /// Gets the weight of this service.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The weight.</returns>
        public double GetWeight<T>()
        {
            // Fixed low weight for every service type.
            return 0.1;
        }

        /// <summary>
        /// Gets whether this service handles the request.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>Always true.</returns>
        public bool GetHandled<T>()
        {
            // Always reports handled, for every service type.
            return true;
        }
    }
}
