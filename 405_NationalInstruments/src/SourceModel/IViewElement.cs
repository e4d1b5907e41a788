using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element with a place and size on a diagram or panel.
    /// </summary>
    public interface IViewElement
    {
        /// <summary>Gets or sets the bounds in its owner's coordinates.</summary>
        SMRect Bounds { get; set; }
    }
}
