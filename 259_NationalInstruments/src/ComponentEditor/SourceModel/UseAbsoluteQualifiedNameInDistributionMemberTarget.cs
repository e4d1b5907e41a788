/*
 * Prefixes every distribution member dependency Target with a qualifying path: ':PC:Interactive:'
 * for Library and Application members and ':NullTarget:' for all others, including those with no
 * MemberContentType.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal sealed partial class UseAbsoluteQualifiedNameInDistributionMemberTarget : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("5.0.0f0");

        private static readonly DateTime _date = new DateTime(2017, 4, 12);

        public MutationAttributes Attributes
        {
            get { return MutationAttributes.UpdatesWorkspaceModelNamespaces; }
        }

        public Version Version
        {
            get { return _version; }
        }

        public DateTime DateAdded
        {
            get { return _date; }
        }

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool madeChange = false;            
            XName dependencyTargetName = XName.Get("DistributionMemberDependencySource", "http://www.ni.com/GComponent.xsd");
            foreach (var dependencyTarget in rootElement.Descendants(dependencyTargetName))
            {
                var targetAttribute = dependencyTarget.Attribute("Target");
                var membercontentTypeAttribute = dependencyTarget.Attribute("MemberContentType");
                // A dependency without a Target is skipped, and later dependencies are still
                // qualified.
                if(targetAttribute == null)
                {
                    continue;
                }
                // Any dependency with a Target is rewritten, so reaching this line means the
                // method will return true.
                madeChange = true;
                if (membercontentTypeAttribute != null)
                {                    
                    // For example, a Library member with Target 'MyLib' becomes
                    // ':PC:Interactive:MyLib'; the continue skips the NullTarget prefix below.
                    if (membercontentTypeAttribute.Value == "Library" || membercontentTypeAttribute.Value == "Application")
                    {
                        targetAttribute.SetValue(":PC:Interactive:" + targetAttribute.Value);
                        continue;
                    }
                }

                // Reached for a missing MemberContentType or any other value, so Target 'Docs' of
                // such a member becomes ':NullTarget:Docs'.
                targetAttribute.SetValue(":NullTarget:" + targetAttribute.Value);
            }

            // False only when no dependency in the document has a Target attribute.
            return madeChange;
        }
    }
}
