using NationalInstruments.SourceModel;
using System.Windows.Controls;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// IHaveGlassSheet SHOULD really be IKnowIfMyGlassSheetIsShowing. But there are archaeological issues around the background
    /// color of the panel. I don't feel like dealing with them. There are also spinning issues if we don't update...
    /// </summary>
    public interface IHaveGlassSheet
    {
        /// <summary>
        /// Is Glass Shown (yes if shown, no if not shown). "Shown" means currently hiding when locked. Used to upate the view into sync.
        /// </summary>
        bool IsGlassShown { get; }
    }
}
