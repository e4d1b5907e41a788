using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    class MutateAnalysisReferences : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.6.0d2");
        private static readonly DateTime _date = new DateTime(2016, 06, 03);

        public MutationAttributes Attributes => MutationAttributes.ForwardCompatible;
        public DateTime DateAdded => _date;

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            // Non-project files are reported as unchanged and left untouched.
            if (!MutationHelpers.IsProjectFile(rootElement)) return false;

            // Reuses the lookup from MutatePackageReferenceStoragePaths; when there is no
            // definition, or it has no parent, nothing is changed and false is returned.
            var definition = MutatePackageReferenceStoragePaths.GetPackageReferencesDefinition(rootElement);
            var projectElement = definition?.Parent;

            if (projectElement == null)
                return false;

            // One flag per group marks that its single kept reference has already been rewritten,
            // so later matches count as duplicates.
            bool analysisFoundInRootElement = false;
            bool analysisBaseFoundInRootElement = false;
            bool controlFoundInRootElement = false;
            // Duplicates are only gathered here, because detaching elements while the Descendants
            // query is still being enumerated would disturb the iteration.
            var oldRefsToRemove = new List<XElement>();
            var fileReferenceName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
            // iterate through all source file references
            foreach (var fileReference in projectElement.Descendants(fileReferenceName))
            {
                var storagePathAttribute = fileReference.Attribute("StoragePath");
                var nameAttribute = fileReference.Attribute("Name");
                var currentStoragePathString = storagePathAttribute.Value;

                // The segments are tested with surrounding slashes, so "/AnalysisBase/" does not
                // match the "/Analysis/" test; a path holding more than one segment falls into the
                // first matching branch.
                if (currentStoragePathString.Contains("/Analysis/"))
                {
                    if (analysisFoundInRootElement)
                    {
                        oldRefsToRemove.Add(fileReference);
                        continue;
                    }
                    analysisFoundInRootElement = true;
                    storagePathAttribute.Value = "ref://ni/analysis/advanced-src/1.0.1.0";
                    nameAttribute.Value = "ni\\-analysis\\-advanced\\-src\\-1\\.0\\.1\\.0\\.niaddon";
                }
                else if (currentStoragePathString.Contains("/AnalysisBase/"))
                {
                    if (analysisBaseFoundInRootElement)
                    {
                        oldRefsToRemove.Add(fileReference);
                        continue;
                    }
                    analysisBaseFoundInRootElement = true;
                    storagePathAttribute.Value = "ref://ni/analysis/basic-src/1.0.1.0";
                    nameAttribute.Value = "ni\\-analysis\\-basic\\-src\\-1\\.0\\.1\\.0\\.niaddon";
                }
                else if (currentStoragePathString.Contains("/Control/"))
                {
                    if (controlFoundInRootElement)
                    {
                        oldRefsToRemove.Add(fileReference);
                        continue;
                    }
                    controlFoundInRootElement = true;
                    storagePathAttribute.Value = "ref://ni/analysis/control-src/1.0.1.0";
                    nameAttribute.Value = "ni\\-analysis\\-control\\-src\\-1\\.0\\.1\\.0\\.niaddon";
                }
            }

            // Example: two references under /Control/ end up as one rewritten reference, with the
            // second detached here.
            RemoveElements(oldRefsToRemove);
            // True when at least one group was found, even if nothing was removed.
            return analysisFoundInRootElement || analysisBaseFoundInRootElement || controlFoundInRootElement;
        }

        private static void RemoveElements(IEnumerable<XElement> elementsToRemove)
        {
            foreach (var oldRef in elementsToRemove)
            {
                oldRef.Remove();
            }
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }

        public Version Version => _version;        
    }
}
