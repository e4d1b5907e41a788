using System.Linq;

namespace NationalInstruments.Design
{
    // Written new (309's control definition editors and 351/381's test panel call it when their designer is shown
    // again after another editor hid it).
    public partial class DesignerEditControl
    {
        /// <summary>Gets whether the designer is shown (its view model's edit panel is visible); false before it is initialized.</summary>
        public bool IsActivated => ViewModel?.IsActivated == true;

        /// <summary>
        /// Activates the designer again: its tool, and the tools of an automatic tool, work on its view model. Nothing is
        /// done before the designer is initialized.
        /// </summary>
        public void Activate()
        {
            if (ViewModel == null)
            {
                return;
            }
            (ActiveTool as DesignerToolViewModel)?.Activate(ViewModel, false);
            (ActiveTool as AutoToolViewModel)?.Tools.OfType<DesignerToolViewModel>().ToList().ForEach(tool => tool.Activate(ViewModel, true));
        }
    }
}
