/*
 * Defines an abstract boolean button model that shows separate text for its true and false states
 * and has a text alignment, each stored as a property symbol value with a default. The properties
 * read and write immediate values through their symbols, and GetPropertyType reports their types
 * by symbol name. After parsing, a fixup clears any content that came through as null so that it
 * falls back to its default. The nested XAML helper writes both contents as plain attributes and
 * emits text alignment through the model's attached-property call.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    public abstract class BooleanContentButtonModel : BooleanControlModel, ITextAlignmentModel
    {
        #region Property Symbols

        /// <summary>
        /// These name constants must equal the property names passed to nameof in the symbols,
        /// because GetPropertyType and the XAML helper match on symbol names as strings.
        /// </summary>
        public const string FalseContentName = "FalseContent";

        public const string TrueContentName = "TrueContent";

        public const string TextAlignmentName = "TextAlignment";

        /// <summary>
        /// Content defaults to an empty string and is marked localizable, so its value can be
        /// treated as translatable text.
        /// </summary>
        public static readonly PropertySymbol FalseContentSymbol = ExposePropertySymbol<BooleanContentButtonModel>(nameof (FalseContent), string.Empty).AsLocalizablePropertyExpression(typeof (BooleanContentButtonModel));

        /// <summary>
        /// Symbol for TrueContent property
        /// </summary>
        public static readonly PropertySymbol TrueContentSymbol = ExposePropertySymbol<BooleanContentButtonModel>(nameof (TrueContent), string.Empty).AsLocalizablePropertyExpression(typeof (BooleanContentButtonModel));
        
        /// <summary>
        /// Symbol for TextAlignment property.
        /// </summary>
        public static readonly PropertySymbol TextAlignmentSymbol = ExposePropertySymbol<BooleanContentButtonModel>(nameof (TextAlignment), SMTextAlignment.Left).WithOverridableMetadata();

        #endregion

        #region Property Expressions

        /// <summary>
        /// Gets or sets the False Content.
        /// </summary> 
        public string FalseContent {
          // When no immediate value is set, the getter returns the symbol default, which is an
          // empty string.
          get { return this.ImmediateValueOrDefault<string>(FalseContentSymbol); }
          set { this.SetOrReplaceImmediateValue(FalseContentSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the True Content.
        /// </summary> 
        public string TrueContent {
          get { return this.ImmediateValueOrDefault<string>(TrueContentSymbol); }
          set { this.SetOrReplaceImmediateValue(TrueContentSymbol, value); }
        }
        
        /// <summary>
        /// Gets or sets the text alignment.
        /// </summary>
        public SMTextAlignment TextAlignment
        {
            // Unset alignment reads as the symbol default, SMTextAlignment.Left.
            get { return this.ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol); }
            set { this.SetOrReplaceImmediateValue(TextAlignmentSymbol, value); }
        }

        #endregion

        #region Model Overrides

        /// <summary>
        /// Gets whether this control supports text alignment
        /// </summary>
        public virtual bool SupportsTextAlignment
        {
            // Virtual so that derived buttons can report that alignment does not apply to them.
            get { return true; }
        }

        /// <summary>
        /// Maps only the three names declared here and defers every other name to the base model.
        /// </summary>
        public override System.Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case FalseContentName:
                    return typeof (string);
                case TrueContentName:
                    return typeof (string);
                case TextAlignmentName:
                    return typeof (SMTextAlignment);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        #endregion

        #region Parsing

        protected override void RegisterPropertyExpressionFixupForSymbol(IElementPropertyParser parser,
            PropertySymbol symbol)
        {
            // The base fixups are registered first, for every symbol, before the content-specific
            // one.
            base.RegisterPropertyExpressionFixupForSymbol(parser, symbol);

            if (symbol == TrueContentSymbol || symbol == FalseContentSymbol)
            {
                // One fixup handles both contents; if it is registered for each symbol, running it
                // twice is harmless because it only clears values that are null.
                parser.FixupRegistrar.RegisterPostParseFixup(this,
                    (element, elementServices) =>
                    {
                        var booleanContentButtonModel = (BooleanContentButtonModel) element;
                        // Clearing a null removes the explicit value, so the getter then returns
                        // the empty-string default.
                        if (booleanContentButtonModel.FalseContent == null)
                            booleanContentButtonModel.ClearPropertyValue(BooleanContentButtonModel.FalseContentSymbol);
                        if (booleanContentButtonModel.TrueContent == null)
                            booleanContentButtonModel.ClearPropertyValue(BooleanContentButtonModel.TrueContentSymbol);
                    });
            }
        }

        #endregion

        #region XAML

        /// <summary>
        /// Derived buttons subclass this helper to add their own XAML handling on top of these
        /// rules.
        /// </summary>
        protected abstract class BooleanContentButtonXamlHelper : BooleanControlXamlHelper
        {
            #region Overrides

            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {              
                var propName = propertyName.Name;
                // Both content names use the default attribute name rather than whatever the base
                // helper would choose.
                if (propName == FalseContentName || propName == TrueContentName)
                    return DefaultAttributeName(propertyName);
                return base.AttributeName(model, propertyName);
            }

            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol,
                PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                var propName = propertySymbol.Name;
                // Text alignment is not visited as a normal property; the model sets its attached
                // alignment on the element directly, so the base visitor never writes it.
                if (propName == TextAlignmentName)
                    ((ITextAlignmentModel) model).SetAttachedTextAlignmentPropertyOnXaml(uiElement);
                else
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
            }

            #endregion
        }

        #endregion
    }
}
