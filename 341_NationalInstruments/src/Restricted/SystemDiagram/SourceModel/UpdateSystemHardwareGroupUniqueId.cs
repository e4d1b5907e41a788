using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SouceModel.Mutation;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    //This migration mutation is for SystemHardwareGroupDiagram element. To be backward compatible, we should store the group name
    //To identify some Node which is external to the Subdiagram but can be copied within it. SystemHardwareGroupDefinition has been deleted later by Bug939658 However, 
    //we should update the saved file to prevent exception thrown by missing the saved group name in 17.0.
    internal class UpdateSystemHardwareGroupUniqueId : ForwardMutation
    {
        public UpdateSystemHardwareGroupUniqueId(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Copies the older GroupName into GroupUniqueId on every SystemHardwareGroupDiagram that
        /// lacks one.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var needsVersionUpdate = false;
            // Matches by local name only, so the element is found in any namespace.
            foreach (XElement x in rootElement.DescendantsAndSelf().Where(x => x.Name.LocalName == "SystemHardwareGroupDiagram"))
            {
                //GroupName is the previous saved group name. 
                var groupName = x.Attribute(XName.Get("GroupName"));
                // An existing GroupUniqueId is never overwritten, and elements without GroupName
                // are left as they are, so running this twice changes nothing.
                if (x.Attribute(XName.Get("GroupUniqueId")) == null && groupName != null)
                {
                    x.Add(new XAttribute("GroupUniqueId", groupName.Value));
                    needsVersionUpdate = true;
                }
            }

            return needsVersionUpdate;
        }
    }
}
