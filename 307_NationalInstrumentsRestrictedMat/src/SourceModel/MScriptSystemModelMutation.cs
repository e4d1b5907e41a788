/*
 * Strips MScript process instances from each MappingManager in a system model XML tree. It also
 * removes any Superimpose entry, under that manager's Superimposition elements, whose Source
 * equals a removed instance's Id. It returns true only if at least one instance was removed, and
 * always reports no added namespaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    internal class MScriptSystemModelMutation : ForwardMutation
    {
        private static readonly XName _mappingManagerXName = XName.Get("MappingManager", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _instanceXName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _superimpositionXName = XName.Get("Superimposition", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _superimposeXName = XName.Get("Superimpose", "http://www.ni.com/SystemDesigner/SystemModelCore");

        private const string MScriptProcessName = "{http://www.ni.com/SystemDiagram/MScript/SystemModel}Process.MScript";

        public MScriptSystemModelMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;

            addedNamespaces = null;

            MutationHelpers.FindMaxContentId(rootElement);

            // ToList snapshots the matches so that removing elements later does not disturb the
            // sequence being enumerated.
            foreach (var mappingManager in rootElement.Descendants(_mappingManagerXName).ToList())
            {
                // Superimpositions are gathered once per manager, before any instance is removed,
                // and are reused for every MScript instance found under that manager.
                var superimpositions = mappingManager.Descendants(_superimpositionXName).ToList();
                
                foreach (var mScriptInstance in mappingManager.Descendants(_instanceXName).Where(instance => instance.Attribute("Source").Value == MScriptProcessName).ToList())
                {
                    mutated = true;

                    // The Id is captured before Remove so it can still be matched against the
                    // Superimpose Source attributes afterwards.
                    string mScriptInstanceId = mScriptInstance.Attribute("Id").Value;

                    mScriptInstance.Remove();

                    // Example: removing an instance with Id "7" deletes every Superimpose with
                    // Source "7" in this manager's superimpositions.
                    superimpositions.SafeForEach(
                        superimposition => superimposition
                            .Descendants(_superimposeXName).Where(superimpose => superimpose.Attribute("Source").Value == mScriptInstanceId).ToList()
                            .SafeForEach(mScriptImpose => mScriptImpose.Remove()));
                }
            }

            return mutated;
        }
    }
}
