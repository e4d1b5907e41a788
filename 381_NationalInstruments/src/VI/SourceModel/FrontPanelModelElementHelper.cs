using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using Enumerable = System.Linq.Enumerable;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A helper class for accessing persistence properties on <see cref="UIModel"/>'s.
    /// </summary>
    public static class FrontPanelModelElementHelper
    {
        /// <summary>
        /// Placeholder for adding an animation to a front panel property; does nothing.
        /// </summary>
        /// <param name="fp">The front panel ui model.</param>
        /// <param name="animation">The <see cref="GenericAnimation"/>.</param>
        public static void AddAnimation(UIModel fp, GenericAnimation animation)
        {
        }

        /// <summary>
        /// Gets the <see cref="GenericAnimation"/>s of a front panel property. Always returns an empty set.
        /// </summary>
        /// <param name="fp">The front panel ui model to get the animations from.</param>
        /// <returns>An empty set of <see cref="GenericAnimation"/>s.</returns>
        public static IEnumerable<GenericAnimation> GetAnimations(UIModel fp)
        {
            // Callers always get an empty sequence rather than null, so they can enumerate it
            // without checks.
            return Enumerable.Empty<GenericAnimation>();
        }

        /// <summary>
        /// Placeholder for creating an event properties property; always returns null.
        /// </summary>
        /// <param name="fp">The UI model.</param>
        /// <returns>Always null.</returns>
        public static UIModel CreateEventPropertiesProperty(UIModel fp)
        {
            // Callers must handle the null result.
            return null;
        }

        /// <summary>
        /// Placeholder for setting the label animations on a control; does nothing.
        /// </summary>
        /// <param name="labelOwner">The control.</param>
        /// <param name="label">The label.</param>
        public static void SetLabelAnimations(UIModel labelOwner, UIModel label)
        {
        }

        /// <summary>
        /// Placeholder for clearing the label animations on a control; does nothing.
        /// </summary>
        /// <param name="label">The label of the control.</param>
        public static void ClearLabelAnimations(UIModel label)
        {
        }
    }
}
