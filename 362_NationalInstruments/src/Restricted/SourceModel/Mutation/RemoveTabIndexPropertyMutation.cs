using NationalInstruments.Composition;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SourceModel.Mutation
{
    /// <summary>
    /// Updates vi files to remove the tab index property from controls that do not support it.
    /// </summary>
    public class RemoveTabIndexPropertyMutation : ForwardMutation
    {
        private readonly ICompositionHost _host;
        private static readonly XName _tabIndexAttributeXName = XName.Get("TabIndex");
        /// <summary>
        /// To add a model that does not support a tab index, add its type to this list. Any other
        /// type keeps its TabIndex.
        /// </summary>
        private readonly IEnumerable<Type> _modelTypesToRemoveTabIndex = new List<Type>()
        {
            //Controls
            typeof(LabelModel),
            typeof(GraphFollowerModel),

            //Decorations
            typeof(TextModel),
            typeof(ImageModel),
            typeof(ShapeModel),
            typeof(GuidelineModel),
            typeof(CanvasModel),
        };

        /// <summary>
        /// Creates a new <see cref="RemoveTabIndexPropertyMutation "/>.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="version">The version.</param>
        /// <param name="dateAdded">The date added.</param>
        public RemoveTabIndexPropertyMutation(ICompositionHost host, string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
            _host = host;
        }

        /// <summary>
        /// Removes TabIndex properties from controls.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="addedNamespaces">The added namespaces.</param>
        /// <returns>True if mutation created.</returns>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool modifiedTree = false;

            // Filter by types and exclude from the result nodes located in diagram.
            foreach (var type in _modelTypesToRemoveTabIndex)
            {
                // The elements are chosen by model type through the parsed element factory, not by
                // XML name, so each listed model type and its XML form stay linked in one place.
                var elementsOfTypeInFrontPanel = MutationHelpers.ElementsOfType(
                                rootElement.Descendants(),
                                type,
                                _host.GetSharedExportedValue<ParsedElementFactory>());

                // This runs once for each type in the list, so the whole tree is scanned again for
                // every type. If an element matches more than one type, its attribute is removed
                // on the first pass only.
                foreach (XElement element in elementsOfTypeInFrontPanel)
                {
                    XAttribute tabIndexAttribute = element.Attribute(_tabIndexAttributeXName);
                    if (tabIndexAttribute != null)
                    {
                        modifiedTree = true;
                        tabIndexAttribute.Remove();
                    }
                }
            }

            return modifiedTree;
        }
    }
}
