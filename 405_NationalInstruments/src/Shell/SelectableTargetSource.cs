using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new: the targets a target selector offers (part 259's add-new-component dialog and distribution document,
    /// part 123's hierarchy viewer): a subclass lists the target envoys and says whether the selector shows at all.
    /// </summary>
    public abstract class SelectableTargetSource
    {
        /// <summary>
        /// Gets or sets the envoy whose target is being chosen (the document's envoy), or null.
        /// </summary>
        public Envoy TargetedEnvoy { get; set; }

        /// <summary>
        /// Gets the envoys of the targets to choose from.
        /// </summary>
        /// <returns>The target envoys.</returns>
        public abstract IEnumerable<Envoy> GetTargetEnvoys();

        /// <summary>
        /// Gets whether the selector is shown for this many targets; by default only when there is a choice.
        /// </summary>
        /// <param name="numberOfTargets">The number of targets.</param>
        /// <returns>True to show the selector.</returns>
        public virtual bool ShouldShowTargetSelector(int numberOfTargets)
        {
            return numberOfTargets > 1;
        }
    }
}
