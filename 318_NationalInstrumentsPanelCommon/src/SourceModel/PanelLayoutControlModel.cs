using System;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The base of the panel controls that hold and lay out other panel models (a cluster, a tab page, a flexible
    /// layout): a layout control with the control's label, name and direction (<see cref="IPanelControlModel"/>, as
    /// <see cref="PanelControlModel"/> gives them to the simple controls), its font setters, and whether it and its
    /// descendants may be referenced and raise events on the diagram.
    /// </summary>
    [StableApi]
    public abstract class PanelLayoutControlModel : LayoutControlModel, IPanelControlModel, IProvideVisualModelReference, IAllowDescendantsProvideVisualModelReference
    {
        /// <summary>
        /// Gets the name of the design domain the control belongs to; none by default.
        /// </summary>
        public virtual string DomainName => null;

        /// <inheritdoc />
        public virtual bool CanProvideVisualModelReference => true;

        /// <inheritdoc />
        public virtual bool CanDescendantsProvideVisualModelReference => true;

        /// <summary>
        /// Gets a value indicating whether the controls inside this one may raise events on the diagram.
        /// </summary>
        public virtual bool CanDescendantsProvideDiagramEvents => false;

        /// <summary>
        /// Gets a value indicating whether a control inside this one may raise the given event on the diagram.
        /// </summary>
        /// <param name="diagramEvent">The diagram event.</param>
        /// <returns>True when the event is supported.</returns>
        public virtual bool IsDescendantEventSupported(IDiagramEvent diagramEvent)
        {
            return CanDescendantsProvideDiagramEvents;
        }

        /// <inheritdoc />
        public IPanelLabel Label
        {
            get => (GetPropertyExpression(LabelSymbol) as ModelExpression)?.Model as IPanelLabel;
            set
            {
                if (value == null)
                {
                    ClearProperty(LabelSymbol);
                    return;
                }

                SetPropertyExpression(LabelSymbol, new ModelExpression(value as UIModel));
                // A name given before the control had a label becomes the label's text.
                if (IsSet(TransientNameSymbol))
                {
                    value.Text = ImmediateValueOrDefault<string>(TransientNameSymbol);
                    ClearProperty(TransientNameSymbol);
                }
            }
        }

        /// <inheritdoc />
        public string Name
        {
            get => Label != null
                ? Label.Text
                : ImmediateValueOrDefault<string>(TransientNameSymbol) ?? ImmediateValueOrDefault<string>(BaseNameSymbol);
            set
            {
                if (LabelLinked && string.IsNullOrWhiteSpace(value))
                {
                    throw new InvalidOperationException("Control names cannot be null or empty.");
                }

                if (Label != null)
                {
                    Label.Text = value;
                }
                else
                {
                    SetOrReplaceImmediateValue(TransientNameSymbol, value);
                }
            }
        }

        /// <inheritdoc />
        public string BaseName
        {
            get => ImmediateValueOrDefault<string>(BaseNameSymbol);
            set => SetOrReplaceImmediateValue(BaseNameSymbol, value);
        }

        /// <inheritdoc />
        public Direction ParameterDirection
        {
            get
            {
                switch ((this as IDirectionalControl)?.Directionality)
                {
                    case Directionality.Source:
                        return Direction.InputOutput;
                    case Directionality.Sink:
                        return Direction.Input;
                    default:
                        return Direction.Other;
                }
            }

            set
            {
                if (this is IDirectionalControl directionalControl)
                {
                    if (value == Direction.Input)
                    {
                        directionalControl.Directionality = Directionality.Sink;
                    }
                    else if (value == Direction.InputOutput)
                    {
                        directionalControl.Directionality = Directionality.Source;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the size of the control's font; a control that holds others extends it to them.
        /// </summary>
        /// <param name="fontSize">The new size.</param>
        public virtual void SetFontSize(float fontSize)
        {
            Font = Font.SetSize(fontSize);
        }

        /// <summary>
        /// Sets the family of the control's font; a control that holds others extends it to them.
        /// </summary>
        /// <param name="fontFamily">The new family.</param>
        public virtual void SetFontFamily(string fontFamily)
        {
            Font = Font.SetFamily(fontFamily);
        }

        /// <summary>
        /// Sets the style of the control's font; a control that holds others extends it to them.
        /// </summary>
        /// <param name="fontStyle">The new style.</param>
        /// <param name="mergeUnderlineAndStrikeout">Whether the font's underline and strikethrough stay on beside the new style's.</param>
        public virtual void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
        {
            const SMFontStyles lines = SMFontStyles.Underline | SMFontStyles.Strikethrough;
            Font = Font.SetStyle(mergeUnderlineAndStrikeout ? fontStyle | (Font.Style & lines) : fontStyle);
        }
    }

    /// <summary>
    /// The HTML generator of a layout control: the control's own element, its children written by their own
    /// generators. A class of the namespace (not nested in the model): 351's front panel generators derive from it too.
    /// </summary>
    public abstract class PanelLayoutControlHtmlGenerator : PanelControlHtmlGenerator
    {
        /// <summary>
        /// Gets the properties of the model that are not generated (351's front panel keeps its HTML, theme and size
        /// mode out); none by default.
        /// </summary>
        /// <param name="model">The model generated.</param>
        /// <returns>The symbols of the properties left out.</returns>
        protected virtual System.Collections.Generic.IEnumerable<PropertySymbol> GetExcludedPropertySymbols(UIModel model)
        {
            return System.Linq.Enumerable.Empty<PropertySymbol>();
        }

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<HtmlPropertyToGenerate> GetPropertiesToGenerate(UIModel model)
        {
            var excluded = new System.Collections.Generic.HashSet<PropertySymbol>(GetExcludedPropertySymbols(model));
            return System.Linq.Enumerable.Where(base.GetPropertiesToGenerate(model), property => property.PropertySymbol == null || !excluded.Contains(property.PropertySymbol));
        }
    }
}
