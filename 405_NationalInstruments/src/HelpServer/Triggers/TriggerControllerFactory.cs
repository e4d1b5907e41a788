using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// Finds the exported <see cref="ITriggerController"/> that runs a trigger, by the trigger names of its "Triggers"
    /// metadata (written new from the composition cache's export and 133's conversion report, which asks it for the
    /// controller of a trigger).
    /// </summary>
    [Export(typeof(TriggerControllerFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TriggerControllerFactory
    {
        /// <summary>Gets or sets the exported trigger controllers with their metadata.</summary>
        [ImportMany]
        public IEnumerable<Lazy<ITriggerController, IDictionary<string, object>>> TriggerControllers { get; set; }
            = Enumerable.Empty<Lazy<ITriggerController, IDictionary<string, object>>>();

        /// <summary>Gets the controller whose "Triggers" metadata names <paramref name="triggerName"/>, or null.</summary>
        /// <param name="triggerName">The trigger's name.</param>
        /// <returns>The controller, or null when none runs the trigger.</returns>
        public ITriggerController GetTriggerController(string triggerName)
        {
            return TriggerControllers.FirstOrDefault(controller =>
                controller.Metadata.TryGetValue("Triggers", out var names)
                && (names as IEnumerable<string> ?? new[] { names as string }).Contains(triggerName))?.Value;
        }
    }
}
