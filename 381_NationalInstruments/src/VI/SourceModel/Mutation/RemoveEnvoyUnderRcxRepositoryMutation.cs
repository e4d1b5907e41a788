/*
 * In project files only, deletes each SourceFileReference element whose Name equals the given name
 * and whose Bindings text contains "RcxNamespaceKeyword". Same-named references without that
 * binding are kept. The method returns true only if something was removed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    internal class RemoveEnvoyUnderRcxRepositoryMutation : ForwardMutation
    {
        private string _nameToRemove;

        public RemoveEnvoyUnderRcxRepositoryMutation(string nameToRemove, string version,
            System.DateTime dateAdded) :
            base(version, dateAdded)

        {
            _nameToRemove = nameToRemove;
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;
            var wasDirtied = false;

            var sourceFileReferenceElementName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
            // Any other kind of document comes back unchanged and reports no change.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }
            // The matches are copied to a list first, so removing elements does not disturb the
            // enumeration of descendants.
            foreach (var element in rootElement.Descendants(sourceFileReferenceElementName).ToList())
            {
                // Elements missing either attribute are skipped by the null checks below; the name
                // must match exactly, while the keyword only needs to appear within Bindings.
                var bindingsAttribute = element.Attribute("Bindings");
                var nameAttribute = element.Attribute("Name");
                
                // We only want to remove the named references under the Rcx Repository
                if(nameAttribute!= null && bindingsAttribute!=null && 
                    nameAttribute.Value.Equals(_nameToRemove) && bindingsAttribute.Value.Contains("RcxNamespaceKeyword"))
                {
                    element.Remove();
                    wasDirtied = true;
                }
            }

            return wasDirtied;
        }


    }
}
