using System.Collections.Generic;
using System.Windows.Markup;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// A container for a list of animations.
    /// </summary>
    [ContentProperty("Animations")]
    public class AnimationsContainer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnimationsContainer"/> class.
        /// </summary>
        /// <remarks>This method is used internally.</remarks>
        public AnimationsContainer()
        {
            // The list starts empty so that XAML content, which Animations receives, can be added
            // without first assigning a list.
            this.Animations = new List<GenericAnimation>();
        }

        /// <summary>
        /// Gets or sets the animations.
        /// </summary>
        /// <value>The animations.</value>
        public List<GenericAnimation> Animations { get; set; }
    }
}
