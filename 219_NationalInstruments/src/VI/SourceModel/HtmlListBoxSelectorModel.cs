using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.CSharp;
using NationalInstruments.PanelCommon.SourceModel;
using System.Json;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.HtmlControls.SourceModel;
using System.Windows.Markup;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// List box selector that describes its Value type for bindings and reports the NIListBox
    /// control proxy.
    /// </summary>
    public class HtmlListBoxSelectorModel : Controls.SourceModel.ListBoxSelectorModel, IUpdateFromHtml, IDescribePropertyType
    {
        //==========================================================================DynamiccProperties==========================================================================
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlListBoxSelectorModel>(ExtrasName, null);

        public const string ExtrasName = "Extras";

        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string propertyName = identifier.Name;
            if (propertyName == ExtrasName)
            {
                return typeof(string);
            }
            return base.GetPropertyType(identifier);
        }

        //========================================================================getsetvalue============================================================================

        public IDictionary<String, String> Extras
        {
            get { return this.ImmediateValueOrDefault<IDictionary<String, String>>(ExtrasSymbol); }
            set { base.SetOrReplaceImmediateValue(ExtrasSymbol, value); }
        }



        //==========================================================================DynamiccProperties==========================================================================

        private const string ModelName = "HtmlListBox";
        /// <summary>
        /// Returns the type of xml element when this model is 
        /// serialized. Derived classes must override to 
        /// specify the type of their element.
        /// </summary>
        public override XName XmlElementName
        {
            // ModelName and the namespace must match the XmlParserFactoryMethod attribute on
            // Create. Changing either one breaks loading of saved list boxes.
            get { return XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Factory method to create the object describing
        /// this source model.
        /// </summary>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlListBoxSelectorModel Create(IElementCreateInfo info)
        {
            HtmlListBoxSelectorModel item = new HtmlListBoxSelectorModel();
            item.Init(info);
            return item;
        }

        public void UpdateFromHtmlAttribute(string name, string value)
        {
            this.ListBoxSelectorModelUpdateFromHtmlAttribute(name, value);
        }

        #region IDescribePropertyType Implementation

        /// <summary>
        /// Gets the <see cref="ValriTor"/> given the property name and moderated name.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <param name="moderatedName">The moderated name.</param>
        /// <returns>
        /// The <see cref="ValriTor"/> associate with the property name and moderated name.
        /// </returns>
        public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName)
        {
            // Only moderatedName is checked and propertyName is not used. Any name other than
            // "Value" gets ValriTor.Unset.
            if (moderatedName == "Value")
            {
                return ValueType;
            }

            return ValriTor.Unset;
        }

        public override string ControlProxyKind
        {
            // The proxy kind is the fixed string naming the NIListBox control.
            get { return "NationalInstruments.Controls.NIListBox"; }
        }

        public override string SpecificKind
        {
            get
            {
                // The domain name is prefixed to the fixed control name: domain "D" gives
                // "D:HtmlListBoxControl".
                var typeFamilyAndName = this.DomainName + ":HtmlListBoxControl";
                return typeFamilyAndName;
            }
        }

        /// <summary>
        /// Gets the dependent <see cref="ValriTor"/>s for this HtmlListBoxSelectorModel.
        /// </summary>
        public IEnumerable<ValriTor> DependentTypes
        {
            get
            {
                // Yields nothing while RepresentationType is unset, and otherwise exactly that one
                // type.
                if (RepresentationType.IsUnset())
                    return Enumerable.Empty<ValriTor>();
                return RepresentationType.ToEnumerable();
            }
        }

        #endregion

        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new HtmlSelectorXamlHelper(); }
        }
    }
}
