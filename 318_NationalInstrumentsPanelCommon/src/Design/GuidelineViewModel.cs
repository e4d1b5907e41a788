using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part; the guideline view model provider makes it): a panel's guideline in the
    // designer. A guideline has no visual of its own: the guideline tool's adorner draws the panel's guidelines.

    /// <summary>
    /// The view model of a guideline (<see cref="GuidelineModel"/>).
    /// </summary>
    public class GuidelineViewModel : ElementViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="GuidelineViewModel"/> class.</summary>
        /// <param name="model">The guideline.</param>
        public GuidelineViewModel(GuidelineModel model)
            : base(model)
        {
        }
    }
}
