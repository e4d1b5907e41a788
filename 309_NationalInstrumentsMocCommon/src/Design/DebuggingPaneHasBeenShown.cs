using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Export to keep track of whether or not the debugging pane has been shown yet this session.
    /// </summary>
    [Export(typeof(DebuggingPaneHasBeenShown))]
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DebuggingPaneHasBeenShown
    {
        /// <summary>
        /// Indicates whether or not the debugging pane has been shown yet this session.
        /// </summary>
        public bool HasBeenShown
        {
            // One shared instance, so the flag holds for the whole composition container.
            get;
            set;
        }
    }
}
