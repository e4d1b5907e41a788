using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the options of a node's view model that the node view models of later parts (351's loop, feedback,
    // property, fixed-point and reference node view models, 309's literal view models) answer for their nodes.
    public partial class NodeViewModel
    {
        /// <summary>Gets whether the user may change the node's template (its look on the diagram): yes by default.</summary>
        public virtual bool CanChangeTemplate => true;

        /// <summary>Gets whether the node can show its label: yes by default.</summary>
        public virtual bool CanShowLabel => true;

        /// <summary>Gets the terminals that are usually wired to a constant: none by default.</summary>
        public virtual IEnumerable<NodeTerminal> CommonlyConstantTerminals => Enumerable.Empty<NodeTerminal>();

        /// <summary>Gets whether "show in palette" is offered for the node: yes by default.</summary>
        public virtual bool IsShowInPaletteAvailable => true;

        /// <summary>Gets whether "properties" is offered for the node: yes by default.</summary>
        public virtual bool IsShowPropertiesAvailable => true;

        /// <summary>Gets the name of the template the node's view is made from: null for the node's default view.</summary>
        public virtual string ViewTemplate => null;

        /// <summary>Styles the node's view; nothing by default.</summary>
        protected virtual void StyleView()
        {
        }

        /// <summary>Called when the user has finished modifying the node (a resize or a drag ends); nothing by default.</summary>
        protected virtual void UserModificationComplete()
        {
        }
    }
}
