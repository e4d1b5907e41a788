using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model behind the <see cref="CallParentMethod"/> node's UI in the diagram.
    /// </summary>
    public class CallParentMethodViewModel : MethodCallViewModel
    {
        /// <summary>
        /// Creates a new <see cref="CallParentMethodViewModel"/>
        /// </summary>
        /// <param name="element">The <see cref="CallParentMethod"/> this SourceModel is connected to</param>
        public CallParentMethodViewModel(CallParentMethod element)
            : base(element)
        {
        }
        
        /// <summary>
        /// Gets the <see cref="CallParentMethod"/> model.
        /// </summary>
        public CallParentMethod Model { get { return (CallParentMethod)Element; } }

        /// <summary>
        /// The uri for the foreground of the node in the diagram.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Resolved against the assembly of MocCommonResource; the path must match an embedded
            // image there.
            get { return new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/CallParentMethod"); }
        }

    }
}
