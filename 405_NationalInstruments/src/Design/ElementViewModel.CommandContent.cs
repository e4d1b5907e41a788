using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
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

        /// <summary>Gets the command bindings the element's view handles: none by default (moved up from
        /// ViewElementViewModel: 267's text-code document view model, an element view model, adds its own to the base's).</summary>
        protected virtual IEnumerable<CommandBinding> CommandBindings => Enumerable.Empty<CommandBinding>();

        /// <summary>Adds the view model's command bindings to a view that shows it (309's array element views call it
        /// when they bind); none by default: a view model whose views bind commands of their own overrides it.</summary>
        /// <param name="element">The view.</param>
        public virtual void AddCommandBindings(System.Windows.UIElement element)
        {
        }
    }
}
