/*
 * Gives every distribution member dependency source that has a Target a MemberContentType
 * attribute, worked out from the target's file extension and an export flag. The export flag
 * defaults to true. It is false only when the member's export attribute reads exactly "False", and
 * that attribute is then removed. A false flag always leads to "SupportFile". Otherwise the
 * extension picks Library, Palette or Conversion, and any other extension falls back to
 * SupportFile.
 */
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Adds the MemberContentType attribute to each distribution member
    /// </summary>
    internal class DistributionMemberContentTypeMutation : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.8.0d4");
        private static readonly DateTime _date = new DateTime(2016, 9, 12);

        /// <inheritdoc />
        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.IsGenerated;
            }
        }

        /// <inheritdoc />
        public Version Version
        {
            get { return _version; }
        }

        /// <inheritdoc />
        public DateTime DateAdded
        {
            get { return _date; }
        }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            bool modified = false;
            XName memberName = XName.Get("DistributionMemberDependencySource", GComponentSchema.ModelNamespace);
            foreach (var member in rootElement.Descendants(memberName))
            {
                var target = member.Attribute("Target");
                // Members without a Target attribute are skipped and get no content type.
                if (target != null)
                {
                    bool exportToLabView = true;
                    var exportToLabViewAttr = member.Attribute("ExportToLabView");
                    // Only the exact string "False" clears the flag. Any other value, such as
                    // "false", leaves it true and keeps the attribute.
                    if (exportToLabViewAttr != null && exportToLabViewAttr.Value == bool.FalseString)
                    {
                        exportToLabView = false;
                        exportToLabViewAttr.Remove();
                    }
                    
                    var ext = LongPath.GetExtension(target.Value);
                    // This is the fallback. For example, a Target of "bin\\tool.dll" ends as
                    // "SupportFile", as does "lib.gcomp" when the export flag is false.
                    string contentType = "SupportFile";
                    // ".gcomp" is compared ignoring case, so "Main.GCOMP" becomes "Library".
                    if (ext.Equals(".gcomp", StringComparison.OrdinalIgnoreCase) &&
                        exportToLabView)
                    {
                        contentType = "Library";
                    }
                    else if ((ext == ".xml" || ext == ".pal") &&
                        exportToLabView)
                    {
                        contentType = "Palette";
                    }
                    else if (ext == ".gconversion" &&
                        exportToLabView)
                    {
                        contentType = "Conversion";
                    }
                    member.SetAttributeValue("MemberContentType", contentType);
                    modified = true;
                }
            }

            return modified;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
