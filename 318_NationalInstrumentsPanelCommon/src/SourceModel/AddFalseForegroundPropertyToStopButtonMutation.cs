/*
 * Sets a FalseForeground color attribute on each Button element in the LabVIEW design namespace
 * whose BaseName is exactly "[string]Stop". The tree is edited in place through the ref root, no
 * namespaces are ever reported as added, and the return value is true only when at least one
 * button was changed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Forward only mutation to add False Foreground (red color) to all Stop buttons
    /// </summary>
    public class AddFalseForegroundPropertyToStopButtonMutation : ForwardMutation
    {
        #region Construction

        public AddFalseForegroundPropertyToStopButtonMutation(string version, DateTime dateAdded) 
            : base(version, dateAdded)
        { }

        #endregion

        /// <inheritdoc/>
        public override bool MutateForward(
            ref XElement rootElement, 
            out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool result = false;
            foreach (var button in rootElement.Descendants(_elementName))
            {
                var attribute = button.Attribute(XName.Get("BaseName"));
                // The comparison is ordinal and case-sensitive on the tagged value, and buttons
                // with no BaseName are skipped.
                if (attribute == null || !attribute.Value.Equals("[string]Stop"))
                {
                    continue;
                }

                result = true;
                // SetAttributeValue adds the attribute or overwrites an existing one, so a
                // FalseForeground already on the button is replaced.
                button.SetAttributeValue(_falseForegroundAttributeXName, "[SMColor]#ffff0000");
            }
            return result;
        }

        /// <summary>
        /// The name carries a namespace, so Button elements in any other namespace are not matched.
        /// </summary>
        private readonly XName _elementName = XName.Get("Button", "http://www.ni.com/Controls.LabVIEW.Design");
        private static readonly XName _falseForegroundAttributeXName = XName.Get("FalseForeground");
    }
}
