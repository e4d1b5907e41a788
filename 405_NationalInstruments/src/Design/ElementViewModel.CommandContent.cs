using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new: the commands a selected view model adds to the command presentation (the configuration pane), which
    // the menu item view models of part 318 override; the command content manager asks the selected view models for
    // them (IProvideCommandContent through QueryService).
    public partial class ElementViewModel : IProvideCommandContent
    {
        /// <summary>Adds the commands of the view model when it is selected; none by default.</summary>
        /// <param name="context">The command presentation.</param>
        public virtual void CreateCommandContent(ICommandPresentationContext context)
        {
        }
    }
}
