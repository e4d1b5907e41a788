using System;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The base of every control that stands on a panel, and of its label (<see cref="IPanelControlModel"/> on a
    /// visual model): the control's label (a <see cref="ModelExpression"/> in <see cref="VisualModel.LabelSymbol"/>), its
    /// name (the label's text, or its transient or base name while it has no label), the direction of its data and
    /// the control design it is drawn with.
    /// </summary>
    [StableApi]
    public abstract class PanelControlModel : VisualModel, IPanelControlModel
    {
        /// <summary>
        /// The control design (design name and theme variation) the control is drawn with; none gives the default.
        /// </summary>
        public static readonly PropertySymbol ControlDesignInfoSymbol = ExposePropertySymbol<PanelControlModel>("ControlDesignInfo", null);

        /// <summary>
        /// Gets or sets the control design the control is drawn with (null: the default design).
        /// </summary>
        public ControlDesignPair ControlDesignInfo
        {
            get => ImmediateValueOrDefault<ControlDesignPair>(ControlDesignInfoSymbol);
            set => SetOrReplaceImmediateValue(ControlDesignInfoSymbol, value);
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
        /// Gets the name of the design domain the control belongs to (the prefix of its <see cref="Element.SpecificKind"/>
        /// in 362's controls); none by default, as for <see cref="PanelLayoutControlModel.DomainName"/>.
        /// </summary>
        public virtual string DomainName => null;

        /// <summary>
        /// Gets the variant of the control's design that its current form takes (an LED's square shape, a slider's
        /// orientation); none by default. Written for 362's controls, which override it; nothing built reads it yet.
        /// </summary>
        protected virtual string ControlDesignSpecialization => null;

        /// <summary>
        /// Gets whether a property of another control is carried over to this one when it replaces that control; every
        /// property by default. Written for 362's controls, which override it; nothing built asks it yet.
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <param name="valueToTransfer">The other control's value of it.</param>
        /// <param name="fromControl">The control being replaced.</param>
        /// <returns>Whether the property is carried over.</returns>
        public virtual bool ShouldTransferProperty(PropertySymbol symbol, PropertyExpression valueToTransfer, UIModel fromControl) => true;

        /// <summary>
        /// Sets the size of the control's font (as <see cref="PanelLayoutControlModel.SetFontSize"/>).
        /// </summary>
        /// <param name="fontSize">The new size.</param>
        public virtual void SetFontSize(float fontSize)
        {
            Font = Font.SetSize(fontSize);
        }

        /// <summary>
        /// Sets the family of the control's font (as <see cref="PanelLayoutControlModel.SetFontFamily"/>).
        /// </summary>
        /// <param name="fontFamily">The new family.</param>
        public virtual void SetFontFamily(string fontFamily)
        {
            Font = Font.SetFamily(fontFamily);
        }

        /// <summary>
        /// Sets the style of the control's font (as <see cref="PanelLayoutControlModel.SetFontStyle"/>).
        /// </summary>
        /// <param name="fontStyle">The new style.</param>
        /// <param name="mergeUnderlineAndStrikeout">Whether the font's underline and strikethrough stay on beside the new style's.</param>
        public virtual void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
        {
            const SMFontStyles lines = SMFontStyles.Underline | SMFontStyles.Strikethrough;
            Font = Font.SetStyle(mergeUnderlineAndStrikeout ? fontStyle | (Font.Style & lines) : fontStyle);
        }
    }
}
