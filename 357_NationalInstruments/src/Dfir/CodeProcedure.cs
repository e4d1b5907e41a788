using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Indicates the procedure kind of the Dfir diagram.
    /// </summary>
    public enum CodeProcedure
    {
        /// <summary>
        /// Default -- only procedure for normal VIs.
        /// </summary>
        Default,

        /// <summary>No particular procedure: the frame's code runs as ordinary code (another name of <see cref="Default"/>).</summary>
        None = Default,

        /// <summary>
        /// The abstract reference reserve/capture procedure.
        /// </summary>
        Reserve,

        /// <summary>
        /// The abstract reference unreserve/release procedure.
        /// </summary>
        Unreserve,
        
        /// <summary>
        /// Method Over Load -- the initialize procedure.
        /// </summary>
        Initialize,

        /// <summary>
        /// Method Over Load -- the Dispose procedure.
        /// </summary>
        Dispose,
    }
}
