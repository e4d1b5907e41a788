using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A part of a panel control that is not placed on its own (a plot, a scale, a cursor, a column): its label, the
    /// visibility of the part and of its label, and the fonts of its content and label.
    /// </summary>
    public abstract partial class UIComponentModel : UIModel
    {
        /// <summary>The name of the label property.</summary>
        public const string LabelName = "Label";

        /// <summary>The name of the visibility property.</summary>
        public const string VisibilityName = "Visibility";

        /// <summary>The label.</summary>
        public static readonly PropertySymbol LabelSymbol = ExposePropertySymbol<UIComponentModel>(LabelName, string.Empty);

        /// <summary>The visibility of the label.</summary>
        public static readonly PropertySymbol LabelVisibilitySymbol = ExposePropertySymbol<UIComponentModel>("LabelVisibility", SMVisibility.Visible);

        /// <summary>The visibility of the part.</summary>
        public static readonly PropertySymbol VisibilitySymbol = ExposePropertySymbol<UIComponentModel>(VisibilityName, SMVisibility.Visible);

        /// <summary>The font of the part's content; by default the system font (see <see cref="DefaultValue"/>).</summary>
        public static readonly PropertySymbol ContentFontSymbol = ExposePropertySymbol<UIComponentModel>("ContentFont", null);

        /// <summary>The font of the label; by default the system font (see <see cref="DefaultValue"/>).</summary>
        public static readonly PropertySymbol LabelFontSymbol = ExposePropertySymbol<UIComponentModel>("LabelFont", null);

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            return identifier == ContentFontSymbol || identifier == LabelFontSymbol ? VisualModel.SystemFont() : base.DefaultValue(identifier);
        }

        /// <summary>Gets or sets the label.</summary>
        public string Label
        {
            get => ImmediateValueOrDefault<string>(LabelSymbol);
            set => SetOrReplaceImmediateValue(LabelSymbol, value);
        }

        /// <summary>Gets or sets the visibility of the label.</summary>
        public SMVisibility LabelVisibility
        {
            get => ImmediateValueOrDefault<SMVisibility>(LabelVisibilitySymbol);
            set => SetOrReplaceImmediateValue(LabelVisibilitySymbol, value);
        }

        /// <summary>Gets or sets the visibility of the part.</summary>
        public SMVisibility Visibility
        {
            get => ImmediateValueOrDefault<SMVisibility>(VisibilitySymbol);
            set => SetOrReplaceImmediateValue(VisibilitySymbol, value);
        }

        /// <summary>Gets or sets the font of the content.</summary>
        public SMFont ContentFont
        {
            get => ImmediateValueOrDefault<SMFont>(ContentFontSymbol);
            set => SetOrReplaceImmediateValue(ContentFontSymbol, value);
        }

        /// <summary>Gets or sets the font of the label.</summary>
        public SMFont LabelFont
        {
            get => ImmediateValueOrDefault<SMFont>(LabelFontSymbol);
            set => SetOrReplaceImmediateValue(LabelFontSymbol, value);
        }

        /// <summary>Gets the content font set on this model, or null while it has none of its own (it shows the default).</summary>
        public SMFont ContentFontSetting => GetFontSetting(ContentFontSymbol);

        /// <summary>Gets the label font set on this model, or null while it has none of its own (it shows the default).</summary>
        public SMFont LabelFontSetting => GetFontSetting(LabelFontSymbol);

        private SMFont GetFontSetting(PropertySymbol symbol)
        {
            var expression = GetPropertyExpression(symbol);
            return expression != null && expression.HasImmediateValue ? expression.ImmediateValue as SMFont : null;
        }
    }
}
