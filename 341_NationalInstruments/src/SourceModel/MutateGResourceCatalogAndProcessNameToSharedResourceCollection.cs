using System.Xml.Linq;

using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Mutate the Occurrences of 
    /// a) Catalog GResource with the Catalog Shared Resource Collection.
    /// b) Process.GResource with Process.SharedResourceCollection.
    /// </summary>
    /// <remarks>
    /// <para>The registration and path changes to have the GResources moved from the 
    /// non public catalogs to public catalog Shared Resource Collection uncovered an additional 
    /// set of locations where the shared resource could be found.  This mutation is not 
    /// specialized to the Desktop Automation namespace because the problem has also been found
    /// when building flat FPGA systems.</para>
    /// </remarks>
    internal sealed class MutateGResourceCatalogAndProcessNameToSharedResourceCollection : ForwardMutation
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MutateGResourceCatalogAndProcessNameToSharedResourceCollection"/> class.
        /// </summary>
        /// <param name="version">The version of the mutation.</param>
        /// <param name="date">The date that the mutation was implemented.</param>
        public MutateGResourceCatalogAndProcessNameToSharedResourceCollection(string version, System.DateTime date)
            : base(version, date)
        {
        }
        #endregion Constructors

        /// <summary>
        /// Replaces Process.GResource in instance sources with Process.SharedResourceCollection
        /// Replaces Process.Gresource with Process.SharedResourceCollection
        /// Replaces binding with SharedResourceCollection
        /// </summary>
        /// <param name="rootElement">Root element of the system.</param>
        /// <param name="addedNamespaces">Output dictionary contaning the list of namespaces added during mutation if any.</param>
        /// <returns>True if any mutation at all happen. Otherwise, false.</returns>
        public override bool MutateForward(
                ref System.Xml.Linq.XElement rootElement, 
                out System.Collections.Generic.IDictionary<string, System.Version> addedNamespaces)
        {
            // Stays null on early exit so no namespace is reported for files that were skipped.
            addedNamespaces = null;
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }
            // The final true makes the process name replace in every element it applies to, not
            // just in full matches.
            MutateProcessNameChangeUtilities.MutateProcessName(rootElement, "[{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource]Process.GResource", "[{http://www.ni.com/SystemDesigner/SystemModel}Process.SharedResourceCollection]Process.SharedResourceCollection", true);
            // Change all Instance Source attributes of Process.GResource to Process.SharedResourceCollection
            MutationHelpers.ReplaceAttributeValueIfFullMatch(rootElement, _instanceXName, (XName)"Source", 
                "{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource", 
                "{http://www.ni.com/SystemDesigner/SystemModel}Process.SharedResourceCollection");
            // Change all Occurrences of Process.GResource in Bindings to Process.SharedResourceCollection in SourceFileReferences
            MutationHelpers.ReplaceOccurrencesInAttributeValue(rootElement, _sourceFileReferenceXName, (XName)"Bindings", 
                "{http://www.ni.com/SystemDesigner/SystemModel}Process.GResource",
                "{http://www.ni.com/SystemDesigner/SystemModel}Process.SharedResourceCollection");

            // The namespace is reported whether or not anything was replaced, and the method
            // always returns true for project files. This means it counts as applied even on files
            // that never had GResource.
            addedNamespaces = new System.Collections.Generic.Dictionary<string, System.Version>();
            addedNamespaces.Add("http://www.ni.com/GResources/SystemModel", "4.5.0f3".Parse());
            return true;
        }

        private static readonly XName _instanceXName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _sourceFileReferenceXName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
    }
}
