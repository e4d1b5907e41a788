using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A definition that holds a panel of controls (a <see cref="ControlPanelModel"/>): a new definition makes its
    /// panel, a parsed one gets the panel it was saved with.
    /// </summary>
    public abstract class PanelDefinition : MergeableDefinition, IPanelDefinition
    {
        /// <summary>
        /// The XML namespace of the panel definitions of this assembly.
        /// </summary>
        protected const string XmlNamespace = PanelCommonNamespace.NamespaceName;

        private OwnerComponentCollection _components;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Gets the panel of the definition, or null before it has one.
        /// </summary>
        public ControlPanelModel ControlPanel => Components.OfType<ControlPanelModel>().FirstOrDefault();

        /// <inheritdoc />
        ControlPanelModel IPanelDefinition.Panel => ControlPanel;

        /// <summary>
        /// Creates the panel of a new definition.
        /// </summary>
        /// <param name="info">The information the definition is created with.</param>
        /// <returns>The panel.</returns>
        protected abstract ControlPanelModel CreateControlPanel(IElementCreateInfo info);

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // A parsed definition gets its panel from the parser, as a component.
            if (!info.ForParse && ControlPanel == null)
            {
                AddComponent(CreateControlPanel(info));
            }
        }
    }
}
