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
    }
}
