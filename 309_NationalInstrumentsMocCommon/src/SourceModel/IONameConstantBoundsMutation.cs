/*
 * Upgrades saved XML by setting the height inside the Bounds attribute of every IONameConstant
 * element to 30. Elements whose ShowType attribute is present and is not exactly "True" are
 * skipped, as are elements without Bounds or with bounds that do not parse. The mutation only runs
 * forward, and MutateBackward throws. MutateForward reports whether any attribute was rewritten,
 * so the caller knows whether the file needs saving.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Xml.Schema;

namespace NationalInstruments.MocCommon.SourceModel
{
    #pragma warning disable 1591 // Disable XML comment warnings
    /// <include file='..\MocDoc\IONameConstantBoundsMutation.xml' path='doc/class[@name="IONameConstantBoundsMutation"]' />
    internal sealed class IONameConstantBoundsMutation : IXmlMutation
    {
        #region IMutation Members

        /// <include file='..\Setup\MocDoc\IMutation.xml' path='doc/property[@name="Attributes"]/*' />
        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.ApplyLast;
            }
        }

        /// <include file='..\Setup\MocDoc\IMutation.xml' path='doc/property[@name="DateAdded"]/*' />
        public DateTime DateAdded
        {
            get
            {
                return new DateTime(2016, 9, 15);
            }
        }

        /// <include file='..\Setup\MocDoc\IMutation.xml' path='doc/property[@name="Version"]/*' />
        public Version Version
        {
            get
            {
                return VersionExtensions.Parse("4.8.0d1");
            }
        }

        /// <include file='..\Setup\MocDoc\IMutation.xml' path='doc/method[@name="MutateBackward(System.Xml.Linq.XElement%2CSystem.Collections.Generic.IDictionary[System.String%2Csystem.Version]%40)"]/*' />
        public bool MutateBackward(ref XElement rootElement,
            out IDictionary<string, Version> addedNamespaces)
        {
            // Downgrading is not supported, so any backward call fails with NotSupportedException.
            throw new NotSupportedException();
        }

        /// <include file='..\Setup\MocDoc\IMutation.xml' path='doc/method[@name="MutateForward(System.Xml.Linq.XElement%2CSystem.Collections.Generic.IDictionary[System.String%2cSystem.Version]%40)"]/*' />
        public bool MutateForward(ref XElement rootElement,
            out IDictionary<string, Version> addedNamespaces)
        {
            // Stays false until a Bounds value is actually rewritten.
            bool requiresSaveUpdate = false;
            // This mutation adds no XML namespaces.
            addedNamespaces = null;

            // In this mutation we are changing the height of all existing facades to be 30
            // unless they're ones we know we'd like to keep the same.
            IEnumerable<XElement> mocElements = rootElement.DescendantsAndSelf(XName.Get("IONameConstant",
                NationalInstruments.SourceModel.XmlNamespaces.MocCommon)).ToList();
            // The query result is copied to a list before the loop, so the attribute edits below
            // do not affect the iteration. DescendantsAndSelf includes the root itself when it is
            // an IONameConstant element.
            foreach (var element in mocElements)
            {
                var showType = element.Attribute(XName.Get("ShowType"));
                // A missing ShowType attribute counts as shown. The check is case-sensitive, so
                // "False" and "true" are both skipped.
                if ((showType != null) && (showType.Value != "True"))
                {
                    continue;
                }

                var boundsAttribute = element.Attribute(XName.Get("Bounds"));
                // Elements with no Bounds attribute are left as they are.
                if (boundsAttribute != null)
                {
                    var bounds = SMRect.TryParse(boundsAttribute.Value);
                    // Skips values that TryParse cannot read, and leaves rectangles that are
                    // already 30 high unchanged. For example, bounds 24 high become 30 high with
                    // position and width kept, while bounds already 30 high do not set the save
                    // flag.
                    if (bounds != SMRect.InvalidSMRect && bounds.Height != 30f)
                    {
                        bounds.Height = 30f;
                        boundsAttribute.SetValue(bounds.ToString());
                        requiresSaveUpdate = true;
                    }
                }
            }

            // True if at least one element's Bounds was rewritten.
            return requiresSaveUpdate;
        }

        #endregion
    }

    #pragma warning restore 1591
}
