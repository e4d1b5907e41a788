using System.Windows.Input;

// Written new: no part of this generation declares it. 309's debugging tool shows the probe cursor over a wire it can
// probe and the hand cursors while it pans; 212's compare tool pans with the hands too. The tree holds no cursor files,
// so the stock cursors of the same meaning stand in for them.
namespace NationalInstruments.Design
{
    /// <summary>The cursors of the designer's tools.</summary>
    public static class CustomCursors
    {
        /// <summary>Gets the cursor over a wire a probe can be put on.</summary>
        public static Cursor ProbeCursor => Cursors.Cross;

        /// <summary>Gets the open hand shown while the view can be panned.</summary>
        public static Cursor PanHand => Cursors.Hand;

        /// <summary>Gets the closed hand shown while the view is being panned.</summary>
        public static Cursor GrabHand => Cursors.SizeAll;
    }
}
