/*
 * Forward-only XML mutation that strips the Path attribute from PathSelector elements sitting
 * directly under any ArrayViewer element in the document. It reports whether any attribute was
 * removed. MutateBackward always throws, so this mutation offers no way to restore the attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// This is an XML mutation that removes the 'path' attribute of PathSelector elements in PanelCommon:ArrayViewer
    /// This mutation is required due to the deprecation of the Path Attribute, and the addition of the platformType Attribute.
    /// </summary>
       public class RemovePathAttributeInPathSelectorArrayMutation : IXmlMutation
    {
        /// <summary>
        /// The Version and DateAdded properties return these static values.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("4.0.0d5");
        private static readonly DateTime _dateAdded = new DateTime(2015, 9, 9);
        private static readonly XName _arrayViewerXName = XName.Get("ArrayViewer", "http://www.ni.com/PanelCommon");
        private static readonly XName _pathSelectorXName = XName.Get("PathSelector", "http://www.ni.com/Controls.LabVIEW.Design");
        /// <summary>
        /// This name is created without a namespace, so only an unqualified Path attribute matches.
        /// </summary>
        private static readonly XName _pathAttributeXName = XName.Get("Path");

        /// <inheritdoc/>
        public MutationAttributes Attributes => MutationAttributes.Forward;

        /// <inheritdoc/>
        public Version Version => _version;

        /// <inheritdoc/>
        public DateTime DateAdded => _dateAdded;

        /// <inheritdoc/>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This mutation introduces no namespaces.
            addedNamespaces = null;
            var changed = false;
            foreach (var arrayViewer in rootElement.Descendants(_arrayViewerXName))
            {
                // Only direct children of each ArrayViewer are checked, so PathSelector elements
                // nested deeper are left untouched.
                var pathSelectors = arrayViewer.Elements(_pathSelectorXName);
                foreach (var pathSelector in pathSelectors)
                {
                    var pathAttr = pathSelector.Attribute(_pathAttributeXName);
                    // PathSelector elements without the attribute are skipped, and changed stays
                    // false if none of them had it.
                    if (pathAttr != null)
                    {
                        pathAttr.Remove();
                        changed = true;
                    }
                }
            }
            return changed;
        }

        /// <inheritdoc/>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Converting back to the older form is not supported.
            throw new NotSupportedException();
        }
    }
}
