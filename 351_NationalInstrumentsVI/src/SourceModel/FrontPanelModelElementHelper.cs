using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class for accessing FrontPanel specific properties in a UIModel.
    /// </summary>
    public static class FrontPanelModelElementHelper
    {
        /// <summary>
        /// Adds the animation to diagram.
        /// </summary>
        public static void AddAnimation(UIModel frontPanel, NationalInstruments.PanelRuntime.GenericAnimation animation)
        {
        }

        /// <summary>
        /// Gets the animations.
        /// </summary>
        public static IEnumerable<NationalInstruments.PanelRuntime.GenericAnimation> GetAnimations(UIModel frontPanel)
        {
            // This always returns an empty sequence. No animations are stored by AddAnimation.
            return Enumerable.Empty<NationalInstruments.PanelRuntime.GenericAnimation>();
        }

        /// <summary>
        /// Creates a property to store event metadata
        /// </summary>
        public static UIModel CreateEventPropertiesProperty(UIModel frontPanel)
        {
            // This always returns null. Callers have to handle a missing event properties model.
            return null;
        }

        /// <summary>
        /// Sets the label animations.
        /// </summary>
        public static void SetLabelAnimations(UIModel labelOwner, UIModel label)
        {
        }

        /// <summary>
        /// Clears the label animations.
        /// </summary>
        public static void ClearLabelAnimations(UIModel label)
        {
        }
    }
}
