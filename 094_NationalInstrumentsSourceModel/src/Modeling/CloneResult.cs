using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// An object that represents the result of a clone operation.
    /// </summary>
    public class CloneResult
    {
        internal CloneResult(Element element, IEnumerable<WireDescription> wireDescriptions)
        {
            // This is built only inside this assembly, from the cloned element and the wires
            // attached to it.
            this.Element = element;
            this.WireDescriptions = wireDescriptions;
        }

        /// <summary>
        /// Gets the newly cloned element.
        /// </summary>
        public Element Element { get; private set; }

        /// <summary>
        /// Gets the wires that are attached to the cloned element.
        /// </summary>
        public IEnumerable<WireDescription> WireDescriptions { get; private set; }
    }
}
