using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// View model of the panel's <see cref="TreeControlModel"/> (written new: no part held it). 219's HTML tree control
    /// names its assembly for the tree control's icon; no desktop panel of this generation places a tree control.
    /// </summary>
    public class TreeControlViewModel : PanelControlViewModel
    {
        /// <summary>
        /// Initializes a new <see cref="TreeControlViewModel"/>.
        /// </summary>
        /// <param name="model">The tree control.</param>
        public TreeControlViewModel(TreeControlModel model)
            : base(model)
        {
        }
    }
}
