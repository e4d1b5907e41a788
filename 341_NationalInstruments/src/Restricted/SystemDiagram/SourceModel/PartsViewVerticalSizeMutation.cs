using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SouceModel.Mutation;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    //This migration mutation looks through each symbols element to 
    //find the  symbols that have property "DocumentModel.PartsViewVerticalSize" whose value is "PortsOnly", 
    //and changes the value to "Minimized".
    internal class PartsViewVerticalSizeMutation : ForwardMutation
    {
        public PartsViewVerticalSizeMutation(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Rewrites the parts view size "PortsOnly" to "Minimized" on every Symbols element; other
        /// values stay unchanged.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            bool needsVersionUpdate = false;

            var symbolsElementName =
                XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
            var partsViewVerticalSizeName =
                XName.Get("DocumentModel.PartsViewVerticalSize", "http://www.ni.com/SystemDesigner/SystemDiagram");

            //Accessing XML nodes in the opened SystemDiagram file
            foreach (XElement e in rootElement.DescendantsAndSelf())
            {
                // The OR keeps the flag true once any element changed, so later elements without a
                // match cannot reset it.
                needsVersionUpdate |= e.ReplaceAttributeValueIfFullMatch(symbolsElementName, partsViewVerticalSizeName, "PortsOnly", "Minimized");
            }

            return needsVersionUpdate;
        }
    }
}
