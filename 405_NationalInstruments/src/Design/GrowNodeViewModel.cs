using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the view model of a grow node (the VI model's Build Array, Bundle, property nodes, ...; 351's and
    // 238's view models derive from it): it holds the list-view members its subclasses override (header height,
    // reordering, background, terminal filter); like every element view model it is told once each outermost transaction
    // of its model completes (ElementViewModel.OutermostTransactionComplete).

    /// <summary>
    /// The view model of a node whose terminals grow in chunks.
    /// </summary>
    public class GrowNodeViewModel : NodeViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="GrowNodeViewModel"/> class.</summary>
        /// <param name="model">The grow node.</param>
        public GrowNodeViewModel(Node model)
            : base(model)
        {
        }

        /// <summary>Gets the height of the node's title row in the list view (the grow node's list-view header).</summary>
        public virtual double HeaderHeight => (Model as GrowNode)?.ListViewHeaderHeight ?? 0;

        /// <summary>Gets whether the user may move chunks within the list view; not by default.</summary>
        public virtual bool CanReorderListViewChunks => false;

        /// <summary>Gets the brush of the list view's background; the view's own by default.</summary>
        public virtual PlatformBrush ListViewBackgroundBrush => null;

        /// <summary>Gets the icons of the list view's title row; none by default.</summary>
        public virtual RenderDataCollection ListViewIconDataSource => null;

        /// <summary>Gets the image drawn under <see cref="ViewElementViewModel.ForegroundUri"/>; none by default.</summary>
        protected override ResourceUri BackgroundUri => null;

        /// <summary>Gets the terminals the list view shows, each of the node's terminals that
        /// <see cref="FilterTerminalForListView"/> keeps.</summary>
        public IEnumerable<Terminal> ListViewTerminals => Model.Terminals.Where(FilterTerminalForListView);

        /// <summary>Gets the adorners shown while the node is soft-selected; none by default.</summary>
        /// <returns>The adorners.</returns>
        public virtual IEnumerable<Adorner> GetSoftSelectAdorners()
        {
            return Enumerable.Empty<Adorner>();
        }

        /// <summary>Gets whether the list view shows a terminal; every terminal by default.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>Whether it is shown.</returns>
        protected virtual bool FilterTerminalForListView(Terminal terminal)
        {
            return true;
        }

    }
}
