using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// While a cable connection is in process, we may see a situation where a Channel Superimpose can exist without the parent Superimpose of a Channel.
    /// As part of the clean up we need to remove those types of Channels that shouldn't have existed in the first place.
    /// </summary>
    internal sealed class RemoveStrayChannelMutation : ForwardMutation
    {
        /// <summary>Constructs a new instance.</summary>
        /// <param name="version">The version of file format this mutation updates the file to.</param>
        public RemoveStrayChannelMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>Checks to see if this file requires mutation.</summary>
        /// <param name="rootElement">The xml root element of the file to be checked.</param>
        /// <param name="addedNamespaces">
        /// This will be an output that should list which namespaces are being added as a result of this mutation. The key is the namespace and the version is the associated mutation version.
        /// </param>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            bool changed = false;
            var xmlNsManager = new XmlNamespaceManager(new NameTable());
            xmlNsManager.AddNamespace("smc", SystemModelCoreNamespaceSchema.ParsableNamespaceName);

            // Get the valid Channel IDs
            var idsOfChannelsWithEndpoints = ((System.Collections.IEnumerable)rootElement
                       .XPathEvaluate("//smc:Superimpose[@Endpoints]/@Source", xmlNsManager))
                       .Cast<XAttribute>()
                       .Select(souceAttribute => souceAttribute.Value)
                       .ToHashSet();

            //iterate the strays in a way that we can delete as we go.
            foreach (var channel in rootElement
                    .XPathSelectElements("//smc:Instance[@Source='{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieCable']", xmlNsManager)
                    .Where(channel => !idsOfChannelsWithEndpoints.Contains(channel.Attribute("Id").Value))
                    .ToList())//.ToList() will create the snapshot of the enumerable because we are going to modify the list.
            {
                changed = true;

                //remove the child Superimpose of grand child Channel as well.
                var pendingDeletionCSPathId = channel.Attribute("Id");
                if (pendingDeletionCSPathId != null)
                {
                    foreach (var pendingDeletionCSPath in rootElement
                     .XPathSelectElements(string.Format("//smc:Superimpose[@Source='{0}']", pendingDeletionCSPathId.Value), xmlNsManager)
                     .ToList())//.ToList() will create the snapshot of the enumerable because we are going to modify the list.
                    {
                        pendingDeletionCSPath.Remove();
                    }
                }
                // The channel's Superimpose elements are removed first, so no superimposition is
                // left pointing at a missing source.
                channel.Remove();
            }

            return changed;
        }
    }
}
