using NationalInstruments;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Represents a binding specified in a binding file under the 
    /// "bindings" element.
    /// </summary>
    class Binding
    {
        /// <summary>
        /// The name of the item the binding is targeted at top.
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// The XSelect query string for the binding.
        /// </summary>
        public string SysExpert { get; set; }

        /// <summary>
        /// The logic structure that specifies when the binding
        /// should apply.
        /// </summary>
        public LogicElement Filter { get; set; }
    }
}
