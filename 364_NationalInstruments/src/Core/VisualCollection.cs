using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
 
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A list of UI elements standing in for the visual child collection of a Silverlight UIElement.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = @"On purpose.")]
    public class VisualCollection : List<UIElement>
    {
        public VisualCollection()
        {
        }

        /// <summary>
        /// The element argument is ignored, so this constructor always yields an empty list, the
        /// same as the parameterless one.
        /// </summary>
        public VisualCollection(UIElement element)
        {
        }
    }
}
