using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the view element members the view models of later parts (351's tunnels, structures, nodes) override:
    // the background image, terminal configuration and the refresh of the render data.
    public partial class ViewElementViewModel
    {
        /// <summary>Gets the background image the designer draws for the element: none by default.</summary>
        protected virtual ResourceUri BackgroundUri => null;

        /// <summary>Gets whether the user can configure which of the element's terminals are shown: yes by default, as
        /// <see cref="TerminalOwnerViewModel.ConfigurableInputTerminals"/> offers every input terminal.</summary>
        public virtual bool SupportsTerminalConfiguration => true;

        /// <summary>Tells the view that the element's render data changed, so it draws the element again.</summary>
        public virtual void InvalidateRender()
        {
            NotifyPropertyChanged(nameof(RenderData));
        }
    }
}
