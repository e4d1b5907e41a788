using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// Allows certain compile error messages to be filtered out from the Build Error viewer.
    /// This can be useful if you are consuming DFIR Compile Messages that are assigned to an envoy
    /// that is not being linked in the build, but still want to have a way to inform the user about the problem.
    /// </summary>
    public interface ICompileNodeFilter
    {
        /// <summary>
        /// Gets the node compile messages that should be reported for the given node.
        /// </summary>
        IEnumerable<DfirMessage> GetNodeErrorMessages(NationalInstruments.SourceModel.Node node);
    }
}
