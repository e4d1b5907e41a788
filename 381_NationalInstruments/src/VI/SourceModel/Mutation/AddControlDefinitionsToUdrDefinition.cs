/*
 * Upgrades stored VI XML by appending, beside each UdrClass element, a name-scoping envoy that
 * embeds an empty ControlDefinition. MutateForward walks every UdrClass descendant, builds the
 * envoy from the template string, names it after the enclosing element and reports whether any
 * were added.
 */
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// ForwardMutation for File Vi: adds ControlDefinition in the same scope as UdrClass.
    /// </summary>
    internal class AddControlDefinitionsToUdrDefinition : ForwardMutation
    {
        private const string VirtualInstrument = "http://www.ni.com/LabVIEW.VI";

        private const string NameScopingEnvoyString = "<NameScopingEnvoy AutomaticallyResolveUp='True' NameTracksFileName='True' xmlns='http://www.ni.com/PlatformFramework'>\r\n\t\t\t    <EmbeddedDefinitionReference ModelDefinitionType='NationalInstruments.PanelCommon.SourceModel.ControlDefinition' Name='ControlDefinition'>\r\n\t\t\t        <ControlDefinition xmlns='http://www.ni.com/MocCommon' />\r\n\t\t\t    </EmbeddedDefinitionReference>\r\n\t\t\t</NameScopingEnvoy>";

        /// <summary>
        /// Constructs a new instance of AddControlDefinitionsToUdrDefinition.
        /// </summary>
        /// <param name="version">The created tag version.</param>
        /// <param name="dateAdded">The added tag creation date.</param>
        public AddControlDefinitionsToUdrDefinition(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // No namespace versions are reported as added by this mutation.
            addedNamespaces = null;
            bool mutated = false;
            foreach (XElement el in rootElement.Descendants(XName.Get("UdrClass", VirtualInstrument)))
            {
                XElement parent = el.Parent;
                // The parent must carry a Name attribute; its value becomes the envoy's Name so
                // the new definition shares the enclosing scope's name.
                string n = parent.Attribute("Name").Value;

                // The template is parsed anew for each match, so every parent receives its own
                // envoy element.
                XElement nameScopingEnvoy = XElement.Parse(NameScopingEnvoyString);
                nameScopingEnvoy.SetAttributeValue(XName.Get("Name"), n);

                parent.Add(nameScopingEnvoy);
                mutated = true;
            }

            // False when no UdrClass exists, leaving the document unchanged.
            return mutated;
        }
    }
}
