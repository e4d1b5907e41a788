/*
 * For every UdrClass element below the root in the LabVIEW.VI namespace, parses a fresh
 * NameScopingEnvoy fragment from the template, gives it the Name of the UdrClass's parent and
 * appends it to that parent. The result is true when at least one UdrClass was found, and
 * addedNamespaces is always null.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    internal class AddControlDefinitionsToUdrDefinition : ForwardMutation
    {
        private const string VirtualInstrument = "http://www.ni.com/LabVIEW.VI";
        /// <summary>
        /// The envoy and its reference sit in the PlatformFramework default namespace, while the
        /// inner ControlDefinition uses MocCommon.
        /// </summary>
        private const string NameScopingEnvoyString =
        @"<NameScopingEnvoy AutomaticallyResolveUp='True' NameTracksFileName='True' xmlns='http://www.ni.com/PlatformFramework'>
			    <EmbeddedDefinitionReference ModelDefinitionType='NationalInstruments.PanelCommon.SourceModel.ControlDefinition' Name='ControlDefinition'>
			        <ControlDefinition xmlns='http://www.ni.com/MocCommon' />
			    </EmbeddedDefinitionReference>
			</NameScopingEnvoy>";

        public AddControlDefinitionsToUdrDefinition(string version, DateTime dateAdded)
           : base(version, dateAdded)
        { }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool isMutated=false;
            foreach (XElement udrClass in rootElement.Descendants(XName.Get("UdrClass", VirtualInstrument)))
            {
                var parent = udrClass.Parent;
                // The mutation order may cause this to error
                var parentName = parent.Attribute("Name").Value;
                // Parsed again for each match so every parent gets its own element whose Name is
                // set independently.
                XElement endpoint = XElement.Parse(NameScopingEnvoyString);
                endpoint.SetAttributeValue(XName.Get("Name"), parentName);
                parent.Add(endpoint);
                isMutated = true;
            }
            return isMutated;
        }
    }
}
