using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Defines a collection of base type InputData.
    /// </summary>
    public class InputDataCollection : NotifyingCollection<InputData>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InputDataCollection"/> class.
        /// </summary>
        public InputDataCollection()
        {
        }

        /// <summary>
        /// When implemented in a derived class, creates a new instance of the
        /// <see cref="T:System.Windows.Freezable"/> derived class.
        /// </summary>
        /// <returns>
        /// The new instance.
        /// </returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning calls this to create the empty target before copying items, so it
            // must return this same derived type, not the base collection.
            return new InputDataCollection();
        }
    }
}
