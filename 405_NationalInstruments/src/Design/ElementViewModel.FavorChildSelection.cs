using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: whether a press on an element's view goes to its children before the element, which
    // DesignerNodeHelpers.GetFavorChildSelection reads (part 318's panel edit control places a free label only there)
    // and part 318's cluster view model overrides.
    public partial class ElementViewModel
    {
        /// <summary>Gets whether the designer looks at the element's children before the element: a diagram's are.</summary>
        public virtual bool FavorChildSelection => Element is Diagram;
    }

    /// <summary>The layout controls' choice of selection.</summary>
    public partial class LayoutControlViewModel
    {
        /// <summary>Gets whether the designer looks at the control's children before the control: a layout control
        /// (a panel, a canvas) holds them, so it does.</summary>
        public override bool FavorChildSelection => true;
    }
}
