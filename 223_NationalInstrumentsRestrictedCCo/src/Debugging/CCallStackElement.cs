using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Specifies the call stack element.
    /// </summary>
    public class CCallStackElement : CallStackEditorElement
    {
        /// <summary>
        /// Gets and sets the call frame id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets and sets whether this is the current frame or not.
        /// </summary>
        public bool IsCurrent { get; set; }
    }
}
