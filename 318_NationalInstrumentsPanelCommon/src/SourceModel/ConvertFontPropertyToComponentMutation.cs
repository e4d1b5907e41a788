using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Written new (no part declares it; this schema and 362's FrontPanelNamespaceSchema name it): brings panels saved
    /// when a control's font was a property of the control up to date. The Font property of each element of the given
    /// name moves, its value as it is, into a font component: a FontSetting child element of the platform framework's
    /// namespace (the element 206's composition cache makes the platform's FontSetting of).
    /// </summary>
    public class ConvertFontPropertyToComponentMutation : IXmlMutation
    {
        private static readonly XName _fontSettingXName = XName.Get("FontSetting", "http://www.ni.com/PlatformFramework");
        private static readonly XName _fontAttributeXName = XName.Get(VisualModel.FontSymbol.Name);
        private readonly XName _elementName;

        /// <summary>
        /// Creates the mutation.
        /// </summary>
        /// <param name="elementName">The name of the controls whose font moves.</param>
        /// <param name="version">The version of the namespace that the mutation brings files to.</param>
        /// <param name="dateAdded">When the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes.</param>
        public ConvertFontPropertyToComponentMutation(XName elementName, Version version, DateTime dateAdded, MutationAttributes attributes = MutationAttributes.Forward)
        {
            _elementName = elementName;
            Version = version;
            DateAdded = dateAdded;
            Attributes = attributes;
        }

        /// <inheritdoc />
        public MutationAttributes Attributes { get; }

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var result = false;
            foreach (var element in rootElement.Descendants(_elementName))
            {
                var fontAttribute = element.Attribute(_fontAttributeXName);
                if (fontAttribute == null)
                {
                    continue;
                }
                fontAttribute.Remove();
                // A control holds one font component: one already there keeps its font.
                if (element.Element(_fontSettingXName) == null)
                {
                    element.AddFirst(new XElement(_fontSettingXName, new XAttribute(_fontAttributeXName, fontAttribute.Value)));
                }
                result = true;
            }
            return result;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Forward only, as the panel's other mutations.
            throw new NotSupportedException();
        }
    }
}
