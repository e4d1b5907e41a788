/*
 * Holds the source model for one column of an HTML data grid. It is saved as an
 * "HtmlDataGridColumn" XML element and rebuilt through Create. When a component is inserted, a
 * slider raises the owning grid's RowHeight to at least 55, and a visual component gets the
 * column's content font. Later font family, size and style changes are applied to the column and
 * then pushed down into ColumnElement. The nested generator writes the column's "aggregates" and
 * field-name output. The field name comes from the owning grid's array element type at the
 * column's Index. Pinned, AggregatesEnabled and Aggregates are stored as dynamic property values.
 */
using System.Collections.Generic;
using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using System.Linq;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.PanelCommon.SourceModel;
using System.Json;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.HtmlControls.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    public class HtmlDataGridColumnModel : LVDataGridColumnModel, IHtmlGeneratorProvider, IUpdateFromHtml, IHtmlComponentsHolder
    {
        //==========================================================================DynamiccProperties==========================================================================
        public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlDataGridColumnModel>(ExtrasName, null);

        public const string ExtrasName = "Extras";

        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string propertyName = identifier.Name;
            // Only Extras is answered here; every other symbol is resolved by the base model.
            if (propertyName == ExtrasName)
            {
                return typeof(string);
            }
            return base.GetPropertyType(identifier);
        }

        //========================================================================getsetvalue============================================================================

        public IDictionary<String, String> Extras
        {
            // When no value is stored, ImmediateValueOrDefault falls back to the symbol's
            // registered default, which is null.
            get { return this.ImmediateValueOrDefault<IDictionary<String, String>>(ExtrasSymbol); }
            set { base.SetOrReplaceImmediateValue(ExtrasSymbol, value); }
        }



        //==========================================================================DynamiccProperties==========================================================================

        private const string ModelName = "HtmlDataGridColumn";
        /// <summary>
        /// Returns the type of xml element when this model is
        /// serialized. Derived classes must override to
        /// specify the type of their element.
        /// </summary>
        public override XName XmlElementName
        {
            // The local name and namespace match the XmlParserFactoryMethod attribute on Create,
            // so an element written with this name is read back through that factory.
            get { return XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Factory method to create the object describing
        /// this source model.
        /// </summary>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlDataGridColumnModel Create(IElementCreateInfo info)
        {
            HtmlDataGridColumnModel item = new HtmlDataGridColumnModel();
            // The constructor runs before Init, so the default width it sets is in place when Init
            // receives the create info.
            item.Init(info);
            return item;
        }

        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator
        {
            // A new generator is built on each access, so no generation state is shared between
            // calls.
            get { return new HtmlDataGridColumnModel.HtmlDataGridColumnModelHtmlGenerator(); }
        }

        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new HtmlXamlHelper(); }
        }

        public HtmlDataGridColumnModel()
        {
            // DataGridLength(double) gives an absolute pixel width, so a new column starts 60
            // pixels wide.
            this.Width = new System.Windows.Controls.DataGridLength(60);
        }

        /// <summary>
        /// Runs the base insertion first, then applies the two column-specific adjustments below.
        /// </summary>
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);

            //if the column has a slider on it - auto change the row height
            if (component is HtmlSliderModel)
            {
                var datagridModel = this.Owner as HtmlDataGridModel;
                if (datagridModel != null)
                {
                    // The height is only ever raised. A grid at 30 becomes 55, while one at 70
                    // stays 70. If the owner is not an HtmlDataGridModel, nothing changes.
                    if (datagridModel.RowHeight < 55)
                    {
                        datagridModel.RowHeight = 55;
                    }
                }
            }

            // Controls in the column take the column's content font unless they have their own
            VisualModel visualModel = component as VisualModel;
            if (visualModel != null)
            {
                // The font is copied only at insertion time; later font edits reach the child
                // through the SetContentFont overrides below.
                if (visualModel.FontSetting == null)
                {
                    visualModel.Font = ContentFont;
                }
            }
        }

        /// <summary>
        /// The base call updates the column's own content font first. The same family is then
        /// applied recursively to ColumnElement and the visual models nested inside it.
        /// </summary>
        public override void SetContentFontFamily(string fontFamily)
        {
            base.SetContentFontFamily(fontFamily);

            //need to tunnel into the column if it has one
            var vm = this.ColumnElement;
            if (vm != null)
            {
                vm.RecursiveSetFontFamilyToVisualModel(fontFamily);
            }
        }


        #region Fonts


        /// <summary>
        /// Same pattern as the family setter: the base size is set first, then the size is applied
        /// recursively through ColumnElement.
        /// </summary>
        public override void SetContentFontSize(float chosenFontSize)
        {
            base.SetContentFontSize(chosenFontSize);

            //need to tunnel into the column if it has one
            var vm = this.ColumnElement;
            if (vm != null)
            {
                vm.RecursiveSetFontSizeToVisualModel(chosenFontSize);
            }
        }

        public override void SetContentFontStyle(SMFontStyles newStyle, bool mergeUnderlineAndStrikeout)
        {
            base.SetContentFontStyle(newStyle, mergeUnderlineAndStrikeout);

            //if we have a nested Element - call this function on it
            VisualModel childElement = this.ColumnElement;
            if (childElement != null)
            {
                // The child is always passed true for mergeUnderlineAndStrikeout, whatever value
                // the caller gave for the column itself.
                childElement.RecursiveSetFontStyleToVisualModel(newStyle, true);
            }

        }
        #endregion

        #region Generators
        /// <summary>
        /// Extends the LabVIEW data grid column generator with the field name and aggregates
        /// output, for both HTML attributes and JSON properties.
        /// </summary>
        class HtmlDataGridColumnModelHtmlGenerator : LVDataGridColumnModel.LVDataGridColumnModelHtmlGenerator
        {
            public override IEnumerable<HtmlPropertyToGenerate> GetPropertiesToGenerate(UIModel model)
            {
                // The expression carries no value. The emitted value for fieldName is computed by
                // GetFieldName when the property is generated.
                var typeSpecifierExpression = new ValueExpression(null);

                return base.GetPropertiesToGenerate(model).Append(new HtmlPropertyToGenerate(HtmlFieldName, typeSpecifierExpression));
            }

            public override IEnumerable<string> GetReservedHtmlAttributeNames(UIModel model)
            {
                // Declares the two attribute names this generator writes itself, on top of those
                // reserved by the base generator.
                return base.GetReservedHtmlAttributeNames(model).Concat(new[] { "aggregates", "field-name" });
            }

            protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                HtmlDataGridColumnModel model = (HtmlDataGridColumnModel)context.ControlModel;
                switch (propertyName)
                {
                    // If aggregates cannot be generated, the break reaches return false. No
                    // attribute is written and the base generator is not consulted for this
                    // property.
                    case AggregatesName:
                        if (model.CanGenerateAggregates)
                        {
                            context.AttributeName = "aggregates";
                            context.AttributeValue = GenerateAggregatesJson(model.Aggregates);
                            return true;
                        }
                        break;
                    case HtmlFieldName:
                        // HTML output uses the attribute "field-name", while the JSON branch below
                        // uses the key "fieldName".
                        context.AttributeName = "field-name";
                        context.AttributeValue = GetFieldName(model);
                        return true;
                    default:
                        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                }
                return false;
            }

            protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                HtmlDataGridColumnModel model = (HtmlDataGridColumnModel)context.ControlModel;
                switch (propertyName)
                {
                    case AggregatesName:
                        if (model.CanGenerateAggregates)
                        {
                            context.AttributeName = "aggregates";
                            context.AttributeValue = GenerateAggregatesJson(model.Aggregates);
                            return true;
                        }
                        break;
                    case HtmlFieldName:
                        context.AttributeName = HtmlDataGridColumnModel.HtmlFieldName;
                        context.AttributeValue = GetFieldName(model);
                        return true;
                    default:
                        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
                return false;
            }

            private static JsonObject GenerateAggregatesJson(HtmlDataGridColumnAggregatesModel model)
            {
                // The aggregates model is generated with the flat-data hint. Its JS model JSON
                // becomes the whole attribute value.
                var generationContext = new HtmlGenerationContext(HtmlGenerationHints.UseFlatDataStructure);
                return HtmlGenerator.GenerateHtmlForModel(model, generationContext).ControlBuilder.AsJSModelJson;
            }

            private static string GetFieldName(HtmlDataGridColumnModel columnModel)
            {
                // The result stays empty when the owner is not an LVDataGridModel or when the
                // grid's data type is not an array.
                var fieldName = string.Empty;
                var listBoxModel = columnModel.Owner as LVDataGridModel;
                if (listBoxModel != null && listBoxModel.DataGridType.IsArray())
                {
                    // The column's Index selects a field of the array's element type. For element
                    // fields A, B and C and Index 1, the name is "B". ElementAt throws if Index is
                    // not less than the field count.
                    fieldName = listBoxModel.DataGridType.GetElementType().GetFields().ElementAt(columnModel.Index).GetName();
                }
                return fieldName;
            }


            public override bool ShouldGenerateModel(UIModel model, HtmlGenerationContext context)
            {
                // The aggregates model is left out as a separate model because its content is
                // already emitted inside the column's "aggregates" attribute.
                return !(model is HtmlDataGridColumnAggregatesModel) && base.ShouldGenerateModel(model, context);
            }
        }

        public const string HtmlFieldName = "fieldName";

        public bool Pinned
        {
            get { return ImmediateValueOrDefault<bool>(PinnedSymbol); }
            set { SetOrReplaceImmediateValue(PinnedSymbol, value); }
        }

        /// <summary>
        /// The default is false. Both the HTML and the JSON generator write it as "pinned" with a
        /// boolean serializer.
        /// </summary>
        public static readonly PropertySymbol PinnedSymbol = ExposePropertySymbol<HtmlDataGridColumnModel>(PinnedName, false)
            .WithService(new HtmlPropertyGenerator("pinned", HtmlPropertySerializers.BooleanSerializer))
            .WithService(new JsonPropertyGenerator("pinned", JsonPropertySerializers.BooleanSerializer));

        public const string PinnedName = "Pinned";

        public bool AggregatesEnabled
        {
            get { return ImmediateValueOrDefault<bool>(AggregatesEnabledSymbol); }
            set { SetOrReplaceImmediateValue(AggregatesEnabledSymbol, value); }
        }

        /// <summary>
        /// Has no generator services of its own. It only takes part in generation by gating
        /// CanGenerateAggregates.
        /// </summary>
        public static readonly PropertySymbol AggregatesEnabledSymbol = ExposePropertySymbol<HtmlDataGridColumnModel>(AggregatesEnabledName, false);

        public const string AggregatesEnabledName = "AggregatesEnabled";

        public HtmlDataGridColumnAggregatesModel Aggregates
        {
            get { return ModelValueOrDefault<HtmlDataGridColumnAggregatesModel>(AggregatesSymbol); }
            set { SetModelValue(AggregatesSymbol, value); }
        }

        public static readonly PropertySymbol AggregatesSymbol = ExposePropertySymbol<HtmlDataGridColumnModel>(AggregatesName, null);

        public const string AggregatesName = "Aggregates";

        bool CanGenerateAggregates
        {
            get
            {
                // All three conditions must hold. For example, an enabled column whose Aggregates
                // is null produces no aggregates output.
                return AggregatesEnabled && Aggregates != null && this.CanShowAggregates();
            }
        }


        public SMRect Bounds { get; set; }

        #endregion








        /// <summary>
        /// Yields at most one element, the ColumnElement, and nothing when the column has no
        /// content element.
        /// </summary>
        IEnumerable<Element> IHtmlComponentsHolder.GetChildComponents
        {
            get
            {
                var visualModel = ColumnElement;
                if (visualModel != null)
                {
                    yield return visualModel;
                }
            }
        }

        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // The attribute update is passed to the shared data grid column handler.
            this.DataGridColumnModelUpdateFromHtmlAttribute(name, value);
        }
    }
}
