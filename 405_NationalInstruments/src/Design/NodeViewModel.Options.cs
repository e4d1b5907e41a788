using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the options of a node's view model that the node view models of later parts (351's loop, feedback,
    // property, fixed-point and reference node view models, 309's literal view models) answer for their nodes.
    public partial class NodeViewModel
    {
        /// <summary>Makes the content a node shows as text (258's stream and message nodes show their names so): a text block
        /// of the text, each line break a new line, centred on the node.</summary>
        /// <param name="text">The text.</param>
        /// <returns>The text block.</returns>
        protected System.Windows.Controls.TextBlock CreateTextBlockContent(string text)
        {
            return new System.Windows.Controls.TextBlock
            {
                Text = text,
                TextAlignment = System.Windows.TextAlignment.Center,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                VerticalAlignment = System.Windows.VerticalAlignment.Center,
            };
        }

        /// <summary>Gets whether the user may change the node's template (its look on the diagram): yes by default.</summary>
        public virtual bool CanChangeTemplate => true;

        /// <summary>Gets whether the node can show its label: when <see cref="LabelVisible"/> is set (by default).</summary>
        public virtual bool CanShowLabel => LabelVisible;

        /// <summary>Gets or sets whether the view model shows the node's label (351's test panel data accessors show none).</summary>
        public bool LabelVisible { get; set; } = true;

        /// <summary>Gets the node's input terminals in their order down the node (by hotspot: top to bottom, then left to
        /// right), as 309's docked constants are undocked and 267's text node lists them.</summary>
        public IEnumerable<WireableTerminal> SortedInputTerminals => SortTerminals(Direction.Input);

        /// <summary>Gets the node's output terminals in their order down the node (by hotspot).</summary>
        public IEnumerable<WireableTerminal> SortedOutputTerminals => SortTerminals(Direction.Output);

        private IEnumerable<WireableTerminal> SortTerminals(Direction direction)
        {
            return Terminals.Where(terminal => terminal.Direction == direction).OrderBy(terminal => terminal.Hotspot.Y).ThenBy(terminal => terminal.Hotspot.X).ToList();
        }

        /// <summary>Gets the terminals that are usually wired to a constant: none by default.</summary>
        public virtual IEnumerable<NodeTerminal> CommonlyConstantTerminals => Enumerable.Empty<NodeTerminal>();

        /// <summary>Gets whether the node is drawn as its icon (its template is the icon view), not e.g. as the list of
        /// its terminals.</summary>
        public bool IsIconView => (Model as SourceModel.Node)?.Template == SourceModel.ViewElementTemplate.Icon;

        /// <summary>Gets whether "show in palette" is offered for the node: yes by default.</summary>
        public virtual bool IsShowInPaletteAvailable => true;

        /// <summary>Gets whether "properties" is offered for the node: yes by default.</summary>
        public virtual bool IsShowPropertiesAvailable => true;

        /// <summary>Gets whether the user may move the node's label to another side: when the node can show it.</summary>
        public virtual bool CanChangeLabelLocation => CanShowLabel;

        /// <summary>Gets what the node draws as its icon in its list view: its render data.</summary>
        public virtual RenderDataCollection ListViewIconDataSource => new RenderDataCollection(RenderData);

        /// <summary>Gets the key of the node's modes palette (the palette of the node's other modes), or null when it has
        /// none; a method call node gives its target's.</summary>
        protected virtual string ModeKey => null;

        /// <summary>Gets what the node draws as its icon: its icon data (a method call node's changes with its target).</summary>
        public virtual RenderDataCollection IconDataSource => new RenderDataCollection(IconData);

        /// <summary>Gets the image the node's list view shows in its header: its list view icon.</summary>
        public virtual RenderDataCollection ListViewImage => ListViewIconDataSource;

        /// <summary>Makes the view of the node's icon: none by default (the node's view draws its render data).</summary>
        /// <returns>The view, or the null visual.</returns>
        public virtual PlatformVisual CreateIconView()
        {
            return PlatformVisual.NullVisual;
        }

        /// <summary>Finds a resource for the node's view: from its view and the view's ancestors, else null.</summary>
        /// <param name="key">The resource's key.</param>
        /// <returns>The resource, or null.</returns>
        public virtual object TryFindResource(object key)
        {
            return (View.Visual as System.Windows.FrameworkElement)?.TryFindResource(key);
        }

    }
}
