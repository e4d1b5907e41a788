/*
 * Ensures that each component definition in a document has an icon, and can remove those icons
 * again. The forward pass gives every definition without an Icon descendant a default icon tree of
 * Icon, IconPanel and IconTemplate. That tree describes a 40 by 40 blank template and is inserted
 * as the definition's first child. New element ids continue upward from the document's highest
 * content id. The backward pass removes one Icon from each definition. Unlike the other mutations,
 * the version, date and attributes are supplied through the constructor.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Add incomplete icon element to ComponentDefinition element if none is present.
    /// </summary>
    internal class ComponentDefinitionAddIconMutation : IXmlMutation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentDefinitionAddIconMutation"/> class.
        /// </summary>
        public ComponentDefinitionAddIconMutation(MutationAttributes attributes, Version version, DateTime dateAdded)
        {
            // The three values are stored exactly as given and exposed through the get-only
            // properties below.
            Attributes = attributes;
            Version = version;
            DateAdded = dateAdded;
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
            // There is no project-file check, so this runs on any document passed in.
            bool modified = false;
            addedNamespaces = null;

            XName componentDefinitionName = XName.Get("ComponentDefinition", GComponentSchema.ModelNamespace);
            XName iconName = XName.Get("Icon", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);

            // Ids are taken once from the document's highest content id and then increased by one
            // per new element, three per icon. For example, a maximum of 41 gives ids 42, 43 and
            // 44 to the first new icon tree and 45 to 47 to the next.
            var childId = rootElement.FindMaxContentId() + 1;
            foreach (XElement componentDefinitionElement in rootElement.Descendants(componentDefinitionName))
            {
                // Because Descendants is used, an Icon anywhere under the definition, even deeply
                // nested, counts as present and blocks the insert.
                var iconElement = componentDefinitionElement.Descendants(iconName).FirstOrDefault();
                if (iconElement == null)
                {
                    iconElement = new XElement(iconName);
                    iconElement.SetAttributeValue("Id", childId++);
                    iconElement.SetAttributeValue("ListViewIconCrop", "0 0 40 40");
                    var iconPanelName = XName.Get("IconPanel", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
                    var iconPanelElement = new XElement(iconPanelName);
                    iconPanelElement.SetAttributeValue("Id", childId++);
                    iconPanelElement.SetAttributeValue("Height", "[float]40");
                    iconPanelElement.SetAttributeValue("Width", "[float]40");
                    iconPanelElement.SetAttributeValue("Left", "[float]0");
                    iconPanelElement.SetAttributeValue("Top", "[float]0");
                    iconPanelElement.SetAttributeValue("MinHeight", "[float]0");
                    iconPanelElement.SetAttributeValue("MinWidth", "[float]0");
                    iconPanelElement.SetAttributeValue("PanelSizeMode", "Resize");
                    var iconTemplateName = XName.Get("IconTemplate", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);
                    var iconTemplateElement = new XElement(iconTemplateName);
                    iconTemplateElement.SetAttributeValue("Id", childId++);
                    iconTemplateElement.SetAttributeValue("Height", "[float]40");
                    iconTemplateElement.SetAttributeValue("Width", "[float]40");
                    iconTemplateElement.SetAttributeValue("Left", "[float]0");
                    iconTemplateElement.SetAttributeValue("Top", "[float]0");
                    iconTemplateElement.SetAttributeValue("TemplateName", "Blank");
                    iconTemplateElement.SetAttributeValue("HorizontalAlignment", "[HorizontalAlignment]Center");
                    iconTemplateElement.SetAttributeValue("VerticalAlignment", "[VerticalAlignment]Center");
                    iconPanelElement.Add(iconTemplateElement);
                    iconElement.Add(iconPanelElement);
                    // AddFirst makes the new icon the definition's first child.
                    componentDefinitionElement.AddFirst(iconElement);
                    modified = true;
                }
            }
            return modified;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool modified = false;
            addedNamespaces = null;

            XName componentDefinitionName = XName.Get("ComponentDefinition", GComponentSchema.ModelNamespace);
            XName iconName = XName.Get("Icon", NationalInstruments.SourceModel.PlatformFrameworkNamespace.NamespaceName);

            // The first Icon under each definition is removed whether or not the forward pass
            // created it. Definitions without one are skipped.
            foreach (XElement componentDefinitionElement in rootElement.Descendants(componentDefinitionName))
            {
                var iconElement = componentDefinitionElement.Descendants(iconName).FirstOrDefault();
                if (iconElement != null)
                {
                    iconElement.Remove();
                    modified = true;
                }
            }
            return modified;
        }
    }
}
