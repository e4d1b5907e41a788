using System.Collections.Generic;
#if SILVERLIGHT
using System.Windows.Input;
#else //WPF
using System.Windows.Input;
#endif

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public interface IToolContext
    {
        int CursorX { get; }
        int CursorY { get; }
        int PanX { get; set; }
        int PanY { get; set; }
        PixelGrid PreviewGrid { get; }
        IReadOnlyPixelGrid<PixelState> RealGridReadOnly { get; }

        PixelGrid BeginEdit();
        void CompleteEdit();

        PixelState SelectedColor { get; }

        PenSize PenSize { get; }

        TextSize TextSize { get; }

        IEnumerable<PointInt> Selection { get; set; }

        Cursor OverrideCursor { get; set; }
    }
}
