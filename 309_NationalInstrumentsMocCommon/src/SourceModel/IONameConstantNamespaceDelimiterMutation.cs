using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Xml.Linq;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <include file='..\MocDoc\IONameConstantNamespaceDelimiterMutation.xml' path='doc/class[@name="IONameConstantNamespaceDelimiterMutation"]' />
    public class IONameConstantNamespaceDelimiterMutation : ForwardMutation
    {
        /// <include file='..\MocDoc\IONameConstantNamespaceDelimiterMutation.xml' path='doc/class/method[@name="IONameConstantNamespaceDelimiterMutation.IONameConstantNamespaceDelimiterMutation"]/*'/>
        public IONameConstantNamespaceDelimiterMutation(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        private const string OldNamespaceDelimiter = @"\";
        private const string SharedResourceCollectionExtension = @".grsc";
        private const string HardwareHierarchyDelimiter = @"/";
        private const string SoftwareHierarchyDelimiter = @"::";
        private readonly XName _udrNamespaceXName = XName.Get("UdrNamespace");

        /// <summary>
        /// Check if the udr is an IO or Clock resource outside a shared resource collection
        /// </summary>
        private bool IsTargetIoOrClockResource(XElement nameConstantElement)
        {
            var constant = nameConstantElement.Elements(XName.Get("p.Data", XmlNamespaces.MocCommon)).FirstOrDefault();
            var udrClass = nameConstantElement.Attribute(XName.Get("UdrClass"));
            // This reads p.Data and UdrClass without null checks. The caller has already checked
            // p.Data, but a missing UdrClass attribute throws here.
            return !constant.Value.Contains(SharedResourceCollectionExtension) && (udrClass.Value == "IO" || udrClass.Value == "Clock");
        }

        /// <summary>
        /// Check if the udr is an IO resource in the shared resource collection
        /// </summary>
        private bool IsIoResourceInSharedResourceCollection(XElement nameConstantElement)
        {
            var constant = nameConstantElement.Elements(XName.Get("p.Data", XmlNamespaces.MocCommon)).FirstOrDefault();
            var udrClass = nameConstantElement.Attribute(XName.Get("UdrClass"));
            return constant.Value.Contains(SharedResourceCollectionExtension) && udrClass.Value == "IO";
        }

        /// <summary>
        /// Check if the udr is a clip clock in the shared resource collection
        /// </summary>
        private bool IsClipClockInSharedResourceCollection(XElement nameConstantElement)
        {
            var constant = nameConstantElement.Elements(XName.Get("p.Data", XmlNamespaces.MocCommon)).FirstOrDefault();
            var udrClass = nameConstantElement.Attribute(XName.Get("UdrClass"));
            var resourceName = constant.Value;

            // The resource name is handed to the public static check so that outside callers can
            // use the same rule.
            return udrClass.Value == "Clock" && IsClipResourceInSharedResourceCollection(resourceName);
        }

        /// <summary>
        /// Check if the resource is a clip resource in a shared resource collection
        /// based on the its path.
        /// Clip resource name will be removed the software hierarchy delimiter
        /// and the resource collection name will be removed the backslash.
        /// However it is not necessary to remove them here since when opening VI,
        /// IoResourcesSet APIs will do the conversion.
        /// Please see bug #1341449.
        /// </summary>
        public static bool IsClipResourceInSharedResourceCollection(string resourceName)
        {
            var dataParts = resourceName.Split(new string[] { OldNamespaceDelimiter }, StringSplitOptions.RemoveEmptyEntries);
            // The name is a clip resource when the third part from the end names a .grsc
            // collection. For example, in A.grsc\Clip\Clk the parts are A.grsc, Clip and Clk, so
            // it matches. A name with fewer than three parts never matches.
            return dataParts.Length > 2 && dataParts[dataParts.Length - 3].Contains(SharedResourceCollectionExtension);
        }

        /// <summary>
        /// Replace the old resource namemspace delimiter - backslash ('\'),
        /// with the hardware delimiter - forward slash ('/')
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            var saveFileUpdate = false;
            // The query is lazy, but the loop only sets element values and does not add or remove
            // IONameConstant elements.
            var nameConstants = rootElement.DescendantsAndSelf(XName.Get("IONameConstant", XmlNamespaces.MocCommon));

            // The following method is run only for IO udrs from FPGA and DataComms namespaces.
            // The naming convention prior to 4.8 was IO_Name and Connector. For example, if the IO name is “AI1” and connector is “Connector0”,
            // the resource name was specified as “AI1.Connector0” which is technically incorrect because the node connectivity namespace
            // is “FPGA.Connector0.IO_Name.”). In order to fix this issue in backwards compatible way, a mutation was added along with the fix.
            foreach (var nameConstantElement in nameConstants.Where(n => n.Attribute(_udrNamespaceXName).Value == "FPGA" || n.Attribute(_udrNamespaceXName).Value == "DataComms"))
            {
                var constant = nameConstantElement.Elements(XName.Get("p.Data", XmlNamespaces.MocCommon)).FirstOrDefault();
                if (constant != null)
                {
                    var resourceName = constant.Value;
                    // Check if the resource name used backslash as delimiter
                    if (IsTargetIoOrClockResource(nameConstantElement))
                    {
                        // Hardware names use "/" throughout, so AI1\Connector0 becomes
                        // AI1/Connector0. Splitting with RemoveEmptyEntries also drops doubled or
                        // trailing backslashes.
                        string mutatedResourceName = string.Join(HardwareHierarchyDelimiter,
                                    resourceName.Split(new string[] { OldNamespaceDelimiter },
                                                        StringSplitOptions.RemoveEmptyEntries));
                        constant.SetValue(mutatedResourceName);
                        saveFileUpdate = true;
                    }
                    else if (IsIoResourceInSharedResourceCollection(nameConstantElement) ||
                            IsClipClockInSharedResourceCollection(nameConstantElement))
                    {
                        var mutatedResourceName = MutateShareResourceNameRequiringHardwareHierarchyDelimiter(resourceName);
                        constant.SetValue(mutatedResourceName);
                        saveFileUpdate = true;
                    }
                    else
                    {
                        var mutatedResourceName = MutateResourceNameContainSoftwareHierarchyDelimiter(resourceName);
                        constant.SetValue(mutatedResourceName);
                        // Every branch rewrites the value, so any FPGA or DataComms constant that
                        // has p.Data reports a save update, even when the text does not change.
                        saveFileUpdate = true;
                    }
                }
            }

            return saveFileUpdate;
        }

        /// <summary>
        /// Mutate shared resource name. i.e. SRC1\SRC2\R1 -> SRC1::SRC2/R1
        /// the top names need to have "::", the bottom name need to have "/", by this sequence.
        /// </summary>
        public static string MutateShareResourceNameRequiringHardwareHierarchyDelimiter(string resourceName)
        {
            var dataParts = resourceName.Split(new string[] { OldNamespaceDelimiter }, StringSplitOptions.RemoveEmptyEntries);
            // A name with no non-empty parts gives a length of -1 here, which throws.
            var prefix = new string[dataParts.Length - 1];
            for (int i = 0; i < dataParts.Length - 1; i++)
                prefix[i] = dataParts[i];
            string combined = string.Join(SoftwareHierarchyDelimiter, prefix);
            // With a single part the prefix is empty, so R1 becomes "/R1".
            return string.Join(HardwareHierarchyDelimiter, combined, dataParts.Last());
        }

        /// <summary>
        /// Mutate resource name with "::"
        /// </summary>
        public static string MutateResourceNameContainSoftwareHierarchyDelimiter(string resourceName)
        {
            // For example, A\B\C becomes A::B::C. Empty parts are dropped, and a name with no
            // backslash comes back unchanged.
            return string.Join(SoftwareHierarchyDelimiter, resourceName.Split(new string[] { OldNamespaceDelimiter }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
