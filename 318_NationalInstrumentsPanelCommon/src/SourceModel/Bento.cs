using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Describes a rectangular region of a <see cref="GuidelinePanelModel"/> that is bounded by four guidelines.
    /// </summary>
    public sealed class Bento
    {
        /// <summary>
        /// Supplies the width and height that the guidelines resolve against.
        /// </summary>
        private readonly GuidelinePanelModel _panel;

        /// <summary>
        /// Initializes a new instance of the <see cref="Bento"/> class.
        /// </summary>
        /// <param name="panel">The guideline panel, this model is attached to.</param>
        public Bento(GuidelinePanelModel panel)
        {
            _panel = panel;
            // Every new bento starts inset by 5 on all sides from its guidelines.
            AutoFillMargin = new SMThickness(5);
        }

        /// <summary>
        /// Gets or sets the left position.
        /// </summary>
        /// <value>The left position.</value>
        public GuidelineModel LeftPosition { get; set; }

        /// <summary>
        /// Gets or sets the top position.
        /// </summary>
        /// <value>The top position.</value>
        public GuidelineModel TopPosition { get; set; }

        /// <summary>
        /// Gets or sets the right position.
        /// </summary>
        /// <value>The right position.</value>
        public GuidelineModel RightPosition { get; set; }

        /// <summary>
        /// Gets or sets the bottom position.
        /// </summary>
        /// <value>The bottom position.</value>
        public GuidelineModel BottomPosition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is auto fill.
        /// </summary>
        /// <value><c>true</c> if this instance is auto fill; otherwise, <c>false</c>.</value>
        public bool IsAutoFill { get; set; }

        /// <summary>
        /// How far the rectangle of this bento is inset from its guidelines.
        /// </summary>
        public SMThickness AutoFillMargin { get; set; }

        /// <summary>
        /// Name of the Bento.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Id of the Bento
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets the rectangle of this bento.
        /// </summary>
        /// <value>the rectangle of this bento.</value>
        public SMRect BentoRect
        {
            get
            {
                // Margins move the left and top edges inward. For example, a guideline at 100 with
                // a margin of 5 gives left = 105.
                double left = LeftPosition.GetResolvedPosition(_panel.Width) + AutoFillMargin.Left;
                double top = TopPosition.GetResolvedPosition(_panel.Height) + AutoFillMargin.Top;
                // Right and bottom margins are subtracted, so the rect shrinks from both sides.
                // For a left guideline at 100 and a right guideline at 300 with margins of 5, the
                // width is 295 - 105 = 190.
                double right = RightPosition.GetResolvedPosition(_panel.Width) - AutoFillMargin.Right;
                double bottom = BottomPosition.GetResolvedPosition(_panel.Height) - AutoFillMargin.Bottom;
                // If the margins exceed the gap between guidelines, the width or height comes out
                // negative. All four guidelines must be set, or this getter throws.
                return new SMRect(left, top, right - left, bottom - top);
            }
        }
    }
}
