using NationalInstruments.MocCommon.Execution;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Exposes the <see cref="ClonePath"/> of a debuggable clone <see cref="DocumentEditSite"/>.
    /// </summary>
    public interface ICloneDocumentEditControl
    {
        /// <summary>
        /// Gets or sets the <see cref="ClonePath"/> of the debuggable clone <see cref="DocumentEditSite"/>.
        /// </summary>
        ClonePath ClonePath { get; set; }
    }
}
