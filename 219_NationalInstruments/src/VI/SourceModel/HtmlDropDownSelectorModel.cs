/*
 * Holds the source model for an HTML drop-down selector. It is saved as an "HtmlDropDown" XML
 * element and rebuilt through Create. Its value type is limited to Int32: the valid type list
 * holds only Int32, and the ValueType default is Int32. Binding compatibility is decided by the
 * nested moderator that CreateModeratorCore returns, and only the Value property is checked. HTML
 * attribute updates are passed to the shared drop-down handler.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using Microsoft.CSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.Json;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Web;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.HtmlControls.SourceModel;
using System.Windows.Markup;


namespace NationalInstruments.VI.SourceModel
{
    public class HtmlDropDownSelectorModel : DropDownSelectorModel, IUpdateFromHtml, IDropDownSelectorModel
    {
        //==========================================================================DynamiccProperties==========================================================================
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlDropDownSelectorModel>(ExtrasName, null);

        public const string ExtrasName = "Extras";

        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string propertyName = identifier.Name;
            // Only Extras is answered here; every other symbol goes to the base model.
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

        private const string ModelName = "HtmlDropDown";
        /// <summary>
        /// Returns the type of xml element when this model is 
        /// serialized. Derived classes must override to 
        /// specify the type of their element.
        /// </summary>
        public override XName XmlElementName
        {
            // The name and namespace match the factory attribute on Create, which pairs saving
            // with loading.
            get { return XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Factory method to create the object describing
        /// this source model.
        /// </summary>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlDropDownSelectorModel Create(IElementCreateInfo info)
        {
            HtmlDropDownSelectorModel item = new HtmlDropDownSelectorModel();
            // Init runs on a fully constructed instance before it is handed back to the parser.
            item.Init(info);
            return item;
        }

        public void UpdateFromHtmlAttribute(string name, string value)
        {
            this.DropDownSelectorModelUpdateFromHtmlAttribute(name, value);
        }

        public override IList<ValriTor> GetValidValueTypes()
        {
            // The same array instance is returned on every call. As an array, it rejects Add or
            // Remove through IList with NotSupportedException.
            return _validValueTypes;
        }

        public override object DefaultValue(PropertySymbol identifier)
        {
            string propertyName = identifier.Name;
            // The property is matched by its string name. The Int32 default agrees with the only
            // entry in _validValueTypes.
            if (propertyName == "ValueType")
            {
                return PFTypes.Int32;
            }

            return base.DefaultValue(identifier);
        }

        public ISelectorInfoModel CreateInfoModel()
        {
            // A new ring selector info model is created on each call, using the create info for a
            // new element.
            return Controls.SourceModel.RingSelectorInfoModel.Create(ElementCreateInfo.ForNew);
        }

        readonly ValriTor[] _validValueTypes = new ValriTor[] { PFTypes.Int32};

        protected override PropertyTypeModerator CreateModeratorCore()
        {
            // The moderator is given this model, so its compatibility checks apply to this
            // selector's bindings.
            return new DropDownSelectorPropertyTypeModerator(this);
        }

        protected class DropDownSelectorPropertyTypeModerator : @Controls.SourceModel.LVSelectorModel.LVSelectorPropertyTypeModerator
        {
            public DropDownSelectorPropertyTypeModerator(@Controls.SourceModel.LVSelectorModel model)
                : base(model)
            {
            }

            /// <summary>
            /// Checks run in a fixed order: the property name first, then enumeration, then numeric
            /// scalar.
            /// </summary>
            protected override NationalInstruments.CommonModel.PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, NationalInstruments.CommonModel.PropertyBindingBehavior newBehavior)
            {
                // Every property other than Value is reported as Other, whatever its type.
                if (propertyName != "Value")//we only have the value property that needs to be compatible.  the enum name is an array and doesn't need to be verified
                    return new NationalInstruments.CommonModel.PropertyTypeCompatibilityResult(NationalInstruments.CommonModel.PropertyTypeCompatibility.Other); 

                var dataType = newBehavior.DataType;
                // Enumerations are tested before the numeric check, so they always report
                // Coercion.
                if (dataType.IsEnumeration())
                    return new NationalInstruments.CommonModel.PropertyTypeCompatibilityResult(NationalInstruments.CommonModel.PropertyTypeCompatibility.Coercion);
                // A numeric scalar such as Int32 is Compatible. An Int32 array or a string is
                // Other.
                return new NationalInstruments.CommonModel.PropertyTypeCompatibilityResult(dataType.IsNumeric() && !dataType.IsArray() ? NationalInstruments.CommonModel.PropertyTypeCompatibility.Compatible : NationalInstruments.CommonModel.PropertyTypeCompatibility.Other);


            }

        }

        public override XamlGenerationHelper XamlGenerationHelper
        {
            // A new selector XAML helper is returned on each access.
            get { return new HtmlSelectorXamlHelper(); }
        }




    }
}
