using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Xml.Linq;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Abstract source model for all numeric pointer controls.
    /// </summary>
    public abstract class NumericPointerModel : NumericControlModel, INumericPointerModel, IDirectionalControl, INumericCustomDivisionsModel
    {
        /// <summary>
        /// Built once per type from a lambda template. Make closes the generic ConvertValue method
        /// over runtime types, which lets UpdateCustomDivisions convert boxed division values
        /// without knowing their types at compile time.
        /// </summary>
        private static readonly IGenericMaker<Func<object, object>> _convertMaker = GenericMemberUtility.CreateMethodMaker<object, object>(() => ConvertValue<object, object>(null));
        /// <summary>
        /// Closed over a runtime type in UpdateCustomDivisions so boxed values can be compared
        /// through that type's data descriptor. Compare returns null instead of an ordering when
        /// its left operand is undefined.
        /// </summary>
        private static readonly IGenericMaker<Func<object, object, int?>> _compareMaker = GenericMemberUtility.CreateMethodMaker<object, object, int?>(() => Compare<object>(null, null));

        /// <summary>
        /// Constant for all interaction modes.
        /// </summary>
        public const NumericPointerInteractionModes AllInteractionModes = NumericPointerInteractionModes.AllMask & ~NumericPointerInteractionModes.Scale;

        /// <summary>
        /// Property symbol for an interactionMode.
        /// </summary>
        public static readonly PropertySymbol InteractionModeSymbol = ExposePropertySymbol<NumericPointerModel>(InteractionModeName,
            AllInteractionModes);

        /// <summary>
        /// Name of the <see cref="InteractionModeSymbol"/> property.
        /// </summary>
        public const string InteractionModeName = "InteractionMode";

        /// <summary>
        /// Property symbol for a coercionMode property.
        /// </summary>
        public static readonly PropertySymbol CoercionSymbol = ExposePropertySymbol<NumericPointerModel>(CoercionModeName,
            NumericPointerCoercionMode.None, EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        /// Name of the <see cref="CoercionSymbol"/> property.
        /// </summary>
        public const string CoercionModeName = "CoercionMode";

        /// <summary>
        /// Property symbol for a MechanicalAction property.
        /// </summary>
        public static readonly PropertySymbol MechanicalActionSymbol =
            ExposePropertySymbol<NumericPointerModel>(MechanicalActionName, default(MechanicalAction));

        /// <summary>
        /// Name of the <see cref="MechanicalActionSymbol"/> property.
        /// </summary>
        public const string MechanicalActionName = "MechanicalAction";

        /// <summary>
        /// Property symbol for a pointerBrush property.
        /// </summary>
        public static readonly PropertySymbol PointerBrushSymbol = ExposePropertySymbol<NumericPointerModel>(PointerBrushName,
            (GetDefaultValueCallback)null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Name of the <see cref="PointerBrushSymbol"/> property.
        /// </summary>
        public const string PointerBrushName = "PointerBrush";

        /// <summary>
        /// Property symbol for the scale visibility property.
        /// </summary>
        public static readonly PropertySymbol ScaleVisibilitySymbol = ExposePropertySymbol<NumericPointerModel>(ScaleVisibilityName,
            default(SMVisibility));

        /// <summary>
        /// Property symbol for the scale label property.
        /// </summary>
        public static readonly PropertySymbol ScaleLabelSymbol = ExposePropertySymbol<NumericPointerModel>(ScaleLabelName, String.Empty);

        /// <summary>
        /// Property symbol of the label visibility
        /// </summary>
        public static readonly PropertySymbol ScaleLabelVisibilitySymbol = ExposePropertySymbol<NumericPointerModel>(ScaleLabelVisibilityName,
            default(SMVisibility));

        /// <summary>
        /// Property symbol for the scale label orientation.
        /// </summary>
        public static readonly PropertySymbol ScaleLabelOrientationSymbol = ExposePropertySymbol<NumericPointerModel>(ScaleLabelOrientationName,
            RelativeOrientation.None, EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        /// Property symbol for baseline thickness.
        /// </summary>
        public static readonly PropertySymbol BaselineStrokeThicknessSymbol =
            ExposePropertySymbol<NumericPointerModel>(BaselineStrokeThicknessName, 1.0);

        /// <summary>
        /// Property symbol for the base line stroke
        /// </summary>
        public static readonly PropertySymbol BaselineStrokeSymbol = ExposePropertySymbol<NumericPointerModel>(BaselineStrokeName,
            (GetDefaultValueCallback)null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Property symbol for linear and logarithmic scales.
        /// </summary>
        public static readonly PropertySymbol ScaleKindSymbol = ExposePropertySymbol<NumericPointerModel>(ScaleKindName,
            RangeScaleKind.Linear, EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        /// Property symbol for the minor tick size for a NumericPointerModel control instance.
        /// </summary>
        public static readonly PropertySymbol MinorTickSizeSymbol = ExposePropertySymbol<NumericPointerModel>(MinorTickSizeName,
            Size.Empty);

        /// <summary>
        /// Property symbol for the major tick size for a NumericPointerModel control instance.
        /// </summary>
        public static readonly PropertySymbol MajorTickSizeSymbol = ExposePropertySymbol<NumericPointerModel>(MajorTickSizeName,
            Size.Empty);

        /// <summary>
        ///  Property symbol for the minor tick mark for a NumericPointerModel control instance.
        /// </summary>
        public static readonly PropertySymbol MinorTickMarkSymbol = ExposePropertySymbol<NumericPointerModel>(MinorTickMarkName,
            (GetDefaultValueCallback)null, EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        ///  Property symbol for the major tick mark for a NumericPointerModel control instance.
        /// </summary>
        public static readonly PropertySymbol MajorTickMarkSymbol = ExposePropertySymbol<NumericPointerModel>(MajorTickMarkName,
            (GetDefaultValueCallback)null, EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        /// Property symbol for ticks visibility.
        /// </summary>
        public static readonly PropertySymbol MinorTickVisibilitySymbol =
            ExposePropertySymbol<NumericPointerModel>(MinorTickVisibilityName, default(SMVisibility));

        /// <summary>
        /// Property symbol for ticks visibility.
        /// </summary>
        public static readonly PropertySymbol MajorTickVisibilitySymbol =
            ExposePropertySymbol<NumericPointerModel>(MajorTickVisibilityName, default(SMVisibility));

        /// <summary>
        /// Property symbol for the minor range division modes.
        /// </summary>
        public static readonly PropertySymbol MinorRangeDivisionsModeSymbol = ExposePropertySymbol<NumericPointerModel>(MinorRangeDivisionsModeName,
            RangeDivisionsMode.Auto, EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        /// Property symbol for the major range division modes.
        /// </summary>
        public static readonly PropertySymbol MajorRangeDivisionsModeSymbol = ExposePropertySymbol<NumericPointerModel>(
            MajorRangeDivisionsModeName, RangeDivisionsMode.Auto, EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        /// Property symbol for the label orientation for the major range divisions.
        /// </summary>
        public static readonly PropertySymbol RangeLabelsOrientationSymbol = ExposePropertySymbol<NumericPointerModel>(RangeLabelsOrientationName,
            RelativeOrientation.None, EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        /// Property symbol for the major range division label visibility.
        /// </summary>
        public static readonly PropertySymbol RangeLabelsVisibilitySymbol = ExposePropertySymbol<NumericPointerModel>(RangeLabelsVisibilityName,
            default(SMVisibility));

        /// <summary>
        /// The symbol for the scale range tick brush.
        /// </summary>
        public static readonly PropertySymbol TickBrushSymbol = ExposePropertySymbol<NumericPointerModel>(TickBrushName,
            (GetDefaultValueCallback)null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// The symbol for the scale range label brush.
        /// </summary>
        public static readonly PropertySymbol LabelBrushSymbol = ExposePropertySymbol<NumericPointerModel>(LabelBrushName,
            (GetDefaultValueCallback)null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Property symbol for the range label presentation format.
        /// </summary>
        public static readonly PropertySymbol LabelPresenterSymbol = ExposePropertySymbol<NumericPointerModel>(LabelPresenterName,
            String.Empty);

        /// <summary>
        /// Property symbol for enabling text string labels for major ticks.
        /// </summary>
        public static readonly PropertySymbol EnableTextLabelsSymbol = ExposePropertySymbol<NumericPointerModel>(EnableTextLabelsName,
            false);

        /// <summary>
        ///  Property symbol for showing endpoint divisions for custom divisions.
        /// </summary>
        public static readonly PropertySymbol ShowEndPointsOnCustomDivisionsSymbol =
            ExposePropertySymbol<NumericPointerModel>(ShowEndPointsOnCustomDivisionsName, false);

        /// <summary>
        /// Name of the <see cref="ScaleVisibilitySymbol"/> property.
        /// </summary>
        public const string ScaleVisibilityName = "ScaleVisibility";

        /// <summary>
        /// Name of the <see cref="ScaleLabelSymbol"/> property.
        /// </summary>
        public const string ScaleLabelName = "ScaleLabel";

        /// <summary>
        /// Name of the <see cref="ScaleLabelVisibilitySymbol"/> property.
        /// </summary>
        public const string ScaleLabelVisibilityName = "ScaleLabelVisibility";

        /// <summary>
        /// Name of the <see cref="ScaleLabelOrientationSymbol"/> property.
        /// </summary>
        public const string ScaleLabelOrientationName = "ScaleLabelOrientation";

        /// <summary>
        /// Name of the <see cref="BaselineStrokeThicknessSymbol"/> property.
        /// </summary>
        public const string BaselineStrokeThicknessName = "BaselineStrokeThickness";

        /// <summary>
        /// Name of the <see cref="BaselineStrokeSymbol"/> property.
        /// </summary>
        public const string BaselineStrokeName = "BaselineStroke";

        /// <summary>
        /// Name of the <see cref="ScaleKindSymbol"/> property.
        /// </summary>
        public const string ScaleKindName = "ScaleKind";

        /// <summary>
        /// Default value formatter.
        /// </summary>
        public const string DefaultValueFormatter = "LV:G6";

        /// <summary>
        /// Name of the <see cref="MinorTickSizeSymbol"/> property.
        /// </summary>
        public const string MinorTickSizeName = "MinorTickSize";

        /// <summary>
        /// Name of the <see cref="MajorTickSizeSymbol"/> property.
        /// </summary>
        public const string MajorTickSizeName = "MajorTickSize";

        /// <summary>
        /// Name of the <see cref="MinorTickMarkSymbol"/> property.
        /// </summary>
        public const string MinorTickMarkName = "MinorTickMark";

        /// <summary>
        /// Name of the <see cref="MajorTickMarkSymbol"/> property.
        /// </summary>
        public const string MajorTickMarkName = "MajorTickMark";

        /// <summary>
        /// Name of the <see cref="MinorTickVisibilitySymbol"/> property.
        /// </summary>
        public const string MinorTickVisibilityName = "MinorTickVisibility";

        /// <summary>
        /// Name of the <see cref="MajorTickVisibilitySymbol"/> property.
        /// </summary>
        public const string MajorTickVisibilityName = "MajorTickVisibility";

        /// <summary>
        /// Name of the <see cref="MinorRangeDivisionsModeSymbol"/> property.
        /// </summary>
        public const string MinorRangeDivisionsModeName = "MinorRangeDivisionsMode";

        /// <summary>
        /// Name of the <see cref="MajorRangeDivisionsModeSymbol"/> property.
        /// </summary>
        public const string MajorRangeDivisionsModeName = "MajorRangeDivisionsMode";

        /// <summary>
        /// Name of the <see cref="RangeLabelsOrientationSymbol"/> property.
        /// </summary>
        public const string RangeLabelsOrientationName = "RangeLabelsOrientation";

        /// <summary>
        /// Name of the <see cref="RangeLabelsVisibilitySymbol"/> property.
        /// </summary>
        public const string RangeLabelsVisibilityName = "RangeLabelsVisibility";

        /// <summary>
        /// Name of the <see cref="TickBrushSymbol"/> property.
        /// </summary>
        public const string TickBrushName = "TickBrush";

        /// <summary>
        /// Name of the <see cref="LabelBrushSymbol"/> property.
        /// </summary>
        public const string LabelBrushName = "LabelBrush";

        /// <summary>
        /// Name of the <see cref="LabelPresenterSymbol"/> property.
        /// </summary>
        public const string LabelPresenterName = "LabelPresenter";

        /// <summary>
        /// Name of the <see cref="EnableTextLabelsSymbol"/> property.
        /// </summary>
        public const string EnableTextLabelsName = "EnableTextLabels";

        /// <summary>
        /// Name of the <see cref="ShowEndPointsOnCustomDivisionsSymbol"/> property.
        /// </summary>
        public const string ShowEndPointsOnCustomDivisionsName = "ShowEndPointsOnCustomDivisions";

        #region INumericPointerModel Members

        /// <inheritdoc/>
        public virtual Directionality Directionality
        {
            // Only the exact ReadOnly flag value counts as read-only (an indicator). Any other combination of
            // interaction modes, including an empty one, reports a control.
            get => (InteractionMode == NumericPointerInteractionModes.ReadOnly) ? Directionality.Indicator : Directionality.Control;

            set
            {
                // A control always restores the full AllInteractionModes set, so a narrower custom
                // set of modes is lost after a round trip through Directionality.
                switch (value)
                {
                    // Both cases assign through the InteractionMode property rather than the
                    // symbol, so that setter can detect the flip and announce the Directionality
                    // change.
                    case Directionality.Control:
                        InteractionMode = AllInteractionModes;
                        break;
                    case Directionality.Indicator:
                        InteractionMode = NumericPointerInteractionModes.ReadOnly;
                        break;
                    default:
                        // Directionality values other than Control and Indicator cannot be mapped
                        // to interaction modes and are rejected.
                        throw new NotSupportedException();
                }
            }
        }

        /// <inheritdoc/>
        public NumericPointerInteractionModes InteractionMode
        {
            // Reads the stored value or the symbol's default. The symbol was registered with
            // AllInteractionModes, so a model with no stored value reports itself as a control.
            get => ImmediateValueOrDefault<NumericPointerInteractionModes>(InteractionModeSymbol);
            set
            {
                // Captured before the write because Directionality is computed from
                // InteractionMode. Reading it after the write would see the new value, and no
                // change would ever be detected.
                var oldDirectionality = Directionality;
                this.SetOrReplaceImmediateValue(InteractionModeSymbol, value);

                // Only a move into or out of exactly ReadOnly changes Directionality. Going from
                // AllInteractionModes to a narrower set that is not ReadOnly leaves it a control,
                // so nothing extra is enlisted.
                if (oldDirectionality != Directionality)
                {
                    // Directionality has no stored value of its own, so its change has to be
                    // enlisted explicitly with the current transaction, next to the
                    // InteractionMode change.
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(Directionality));
                }
            }
        }

        /// <summary>
        /// Gets or sets the interval for Step up/Step down on the control.
        /// </summary>
        /// <value>A value of type <see cref="Object"/> that represents the interval for Step up/Step down on the control instance of Numeric control.</value>
        public override object Interval
        {
            get
            {
                // With coercion off, the interval is reported as null even when a value is stored.
                // Switching CoercionMode back on makes the stored interval visible again.
                if (CoercionMode == NumericPointerCoercionMode.None)
                {
                    return null;
                }

                return ImmediateValueOrDefault<object>(IntervalSymbol);
            }

            // Stores the value whatever CoercionMode is, so an interval set while coercion is None
            // is kept but hidden by the getter.
            set => this.SetOrReplaceImmediateValue(IntervalSymbol, value);
        }

        /// <summary>
        /// Gets or sets the coercion mode of a <see cref="T:NationalInstruments.PanelCommon.SourceModel.INumericPointerModel"/>.
        /// </summary>
        public NumericPointerCoercionMode CoercionMode
        {
            // Besides its own meaning, this value decides whether Interval returns its stored
            // value or null.
            get => ImmediateValueOrDefault<NumericPointerCoercionMode>(CoercionSymbol);
            set => this.SetOrReplaceImmediateValue(CoercionSymbol, value);
        }

        /// <inheritdoc />
        public MechanicalAction MechanicalAction
        {
            get => ImmediateValueOrDefault<MechanicalAction>(MechanicalActionSymbol);
            set => this.SetOrReplaceImmediateValue(MechanicalActionSymbol, value);
        }

        /// <inheritdoc />
        public SMBrush PointerBrush
        {
            get => ImmediateValueOrDefault<SMBrush>(PointerBrushSymbol);
            set => this.SetOrReplaceImmediateValue(PointerBrushSymbol, value);
        }

        /// <inheritdoc />
        public SMVisibility ScaleVisibility
        {
            get => ImmediateValueOrDefault<SMVisibility>(ScaleVisibilitySymbol);
            set => this.SetOrReplaceImmediateValue(ScaleVisibilitySymbol, value);
        }

        /// <inheritdoc />
        public string ScaleLabel
        {
            get => ImmediateValueOrDefault<string>(ScaleLabelSymbol);
            set => this.SetOrReplaceImmediateValue(ScaleLabelSymbol, value);
        }

        /// <inheritdoc />
        public SMVisibility ScaleLabelVisibility
        {
            get => ImmediateValueOrDefault<SMVisibility>(ScaleLabelVisibilitySymbol);
            set => this.SetOrReplaceImmediateValue(ScaleLabelVisibilitySymbol, value);
        }

        /// <inheritdoc />
        public RelativeOrientation ScaleLabelOrientation
        {
            get => ImmediateValueOrDefault<RelativeOrientation>(ScaleLabelOrientationSymbol);
            set => this.SetOrReplaceImmediateValue(ScaleLabelOrientationSymbol, value);
        }

        /// <inheritdoc />
        public double BaselineStrokeThickness
        {
            get { return ImmediateValueOrDefault<double>(BaselineStrokeThicknessSymbol); }
            set { this.SetOrReplaceImmediateValue(BaselineStrokeThicknessSymbol, value); }
        }

        /// <inheritdoc />
        public SMBrush BaselineStroke
        {
            get => ImmediateValueOrDefault<SMBrush>(BaselineStrokeSymbol);
            set => this.SetOrReplaceImmediateValue(BaselineStrokeSymbol, value);
        }

        /// <inheritdoc />
        public RangeScaleKind ScaleKind
        {
            get => ImmediateValueOrDefault<RangeScaleKind>(ScaleKindSymbol);
            set => this.SetOrReplaceImmediateValue(ScaleKindSymbol, value);
        }

        /// <inheritdoc />
        public Size MinorTickSize
        {
            get => ImmediateValueOrDefault<Size>(MinorTickSizeSymbol);
            set => this.SetOrReplaceImmediateValue(MinorTickSizeSymbol, value);
        }

        /// <inheritdoc />
        public Size MajorTickSize
        {
            get => ImmediateValueOrDefault<Size>(MajorTickSizeSymbol);
            set => this.SetOrReplaceImmediateValue(MajorTickSizeSymbol, value);
        }

        /// <inheritdoc />
        public TickShape MinorTickMark
        {
            get => ImmediateValueOrDefault<TickShape>(MinorTickMarkSymbol);
            set => this.SetOrReplaceImmediateValue(MinorTickMarkSymbol, value);
        }

        /// <inheritdoc />
        public TickShape MajorTickMark
        {
            get => ImmediateValueOrDefault<TickShape>(MajorTickMarkSymbol);
            set => this.SetOrReplaceImmediateValue(MajorTickMarkSymbol, value);
        }

        /// <inheritdoc />
        public SMVisibility MinorTickVisibility
        {
            get => ImmediateValueOrDefault<SMVisibility>(MinorTickVisibilitySymbol);
            set => this.SetOrReplaceImmediateValue(MinorTickVisibilitySymbol, value);
        }

        /// <inheritdoc />
        public SMVisibility MajorTickVisibility
        {
            get => ImmediateValueOrDefault<SMVisibility>(MajorTickVisibilitySymbol);
            set => this.SetOrReplaceImmediateValue(MajorTickVisibilitySymbol, value);
        }

        /// <inheritdoc />
        public RangeDivisionsMode MinorRangeDivisionsMode
        {
            get => ImmediateValueOrDefault<RangeDivisionsMode>(MinorRangeDivisionsModeSymbol);
            set => this.SetOrReplaceImmediateValue(MinorRangeDivisionsModeSymbol, value);
        }

        /// <inheritdoc />
        public RangeDivisionsMode MajorRangeDivisionsMode
        {
            get => ImmediateValueOrDefault<RangeDivisionsMode>(MajorRangeDivisionsModeSymbol);
            set => this.SetOrReplaceImmediateValue(MajorRangeDivisionsModeSymbol, value);
        }

        /// <inheritdoc />
        public RelativeOrientation RangeLabelsOrientation
        {
            get => ImmediateValueOrDefault<RelativeOrientation>(RangeLabelsOrientationSymbol);
            set => this.SetOrReplaceImmediateValue(RangeLabelsOrientationSymbol, value);
        }

        /// <inheritdoc />
        public SMVisibility RangeLabelsVisibility
        {
            get => ImmediateValueOrDefault<SMVisibility>(RangeLabelsVisibilitySymbol);
            set => this.SetOrReplaceImmediateValue(RangeLabelsVisibilitySymbol, value);
        }

        /// <inheritdoc />
        public SMBrush TickBrush
        {
            get => ImmediateValueOrDefault<SMBrush>(TickBrushSymbol);
            set => this.SetOrReplaceImmediateValue(TickBrushSymbol, value);
        }

        /// <inheritdoc />
        public SMBrush LabelBrush
        {
            get => ImmediateValueOrDefault<SMBrush>(LabelBrushSymbol);
            set => this.SetOrReplaceImmediateValue(LabelBrushSymbol, value);
        }

        /// <inheritdoc />
        public string LabelPresenter
        {
            // The same stored string is also read and written through ValueFormatter, so changing
            // the value formatter changes the range label format as well.
            get => ImmediateValueOrDefault<string>(LabelPresenterSymbol);
            set => this.SetOrReplaceImmediateValue(LabelPresenterSymbol, value);
        }

        /// <inheritdoc />
        public bool EnableTextLabels
        {
            get => ImmediateValueOrDefault<bool>(EnableTextLabelsSymbol);
            set => this.SetOrReplaceImmediateValue(EnableTextLabelsSymbol, value);
        }

        /// <inheritdoc />
        public bool ShowEndPointsOnCustomDivisions
        {
            get => ImmediateValueOrDefault<bool>(ShowEndPointsOnCustomDivisionsSymbol);
            set => this.SetOrReplaceImmediateValue(ShowEndPointsOnCustomDivisionsSymbol, value);
        }

        #endregion

        /// <inheritdoc />
        public override void SetValueType(ValriTor value)
        {
            // Only adjusts the custom divisions to the new type; the base SetValueType is not
            // called from here.
            UpdateCustomDivisions(value);
        }

        #region Protected Methods

        /// <inheritdoc/>
        protected virtual string DefaultFormat => ValueFormatterConverter.LVFormatterPrefix +
            ValueFormatterConverter.DefaultLVFormatterSuffix;

        /// <inheritdoc/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // Matches on the symbol's name, not its instance, so any symbol with one of these
            // names gets these defaults; names not listed fall through to the base model.
            switch (identifier.Name)
            {
                // The same default registered on InteractionModeSymbol, so a new control allows
                // every interaction mode except Scale.
                case InteractionModeName:
                    return AllInteractionModes;
                case CoercionModeName:
                    return NumericPointerCoercionMode.None;
                case MechanicalActionName:
                    return default(MechanicalAction);
                case ScaleVisibilityName:
                case ScaleLabelVisibilityName:
                case RangeLabelsVisibilityName:
                case MinorTickVisibilityName:
                case MajorTickVisibilityName:
                    return default(SMVisibility);
                case ScaleLabelName:
                    return null;
                case ScaleLabelOrientationName:
                    // Scale labels default to Natural orientation, while range labels, handled
                    // next, default to None.
                    return RelativeOrientation.Natural;
                case RangeLabelsOrientationName:
                    return RelativeOrientation.None;
                case BaselineStrokeThicknessName:
                    return 1.0;
                case ScaleKindName:
                    return RangeScaleKind.Linear;
                case MinorTickSizeName:
                case MajorTickSizeName:
                    // Minor and major ticks get the same default size, 1 wide by 5 high.
                    return new Size(1.0, 5.0);
                case MinorTickMarkName:
                case MajorTickMarkName:
                    return TickShape.Rectangle;
                case MinorRangeDivisionsModeName:
                case MajorRangeDivisionsModeName:
                    return RangeDivisionsMode.Auto;
                case BaselineStrokeName:
                case TickBrushName:
                case LabelBrushName:
                case PointerBrushName:
                    return null;
                case LabelPresenterName:
                    // Built from the same prefix and suffix that DefaultFormat uses.
                    return ValueFormatterConverter.LVFormatterPrefix + ValueFormatterConverter.DefaultLVFormatterSuffix;
                case EnableTextLabelsName:
                case ShowEndPointsOnCustomDivisionsName:
                    return false;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Lists the same names as DefaultValue, so each property's reported type fits its
            // default. For example, BaselineStrokeThickness reports double and defaults to 1.0.
            switch (identifier.Name)
            {
                case InteractionModeName:
                    return typeof(NumericPointerInteractionModes);
                case CoercionModeName:
                    return typeof(NumericPointerCoercionMode);
                case MechanicalActionName:
                    return typeof(MechanicalAction);
                case ScaleVisibilityName:
                case ScaleLabelVisibilityName:
                case RangeLabelsVisibilityName:
                case MinorTickVisibilityName:
                case MajorTickVisibilityName:
                    return typeof(SMVisibility);
                case ScaleLabelName:
                    return typeof(object);
                case ScaleLabelOrientationName:
                case RangeLabelsOrientationName:
                    return typeof(RelativeOrientation);
                case BaselineStrokeThicknessName:
                    return typeof(double);
                case ScaleKindName:
                    return typeof(RangeScaleKind);
                case MinorTickSizeName:
                case MajorTickSizeName:
                    return typeof(Size);
                case MinorTickMarkName:
                case MajorTickMarkName:
                    return typeof(TickShape);
                case MinorRangeDivisionsModeName:
                case MajorRangeDivisionsModeName:
                    return typeof(RangeDivisionsMode);
                case PointerBrushName:
                case BaselineStrokeName:
                case TickBrushName:
                case LabelBrushName:
                    return typeof(SMBrush);
                case LabelPresenterName:
                    return typeof(string);
                case EnableTextLabelsName:
                case ShowEndPointsOnCustomDivisionsName:
                    return typeof(bool);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc />
        protected override void UpdateEntangledProperties(ValriTor oldValriTor, ValriTor newValriTor, bool updateCurrentValue)
        {
            base.UpdateEntangledProperties(oldValriTor, newValriTor, updateCurrentValue);
            // Runs after the base update and recomputes the formatter from the old and new value
            // types, with DefaultValueFormatter as the fallback. ValueFormatter stores into
            // LabelPresenter, so this rewrites the label presenter string.
            ValueFormatter = GetNewEntangledValueFormatter(oldValriTor, newValriTor, ValueFormatter, DefaultValueFormatter);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Data type of the control model value, which affects the type of <see cref="P:NationalInstruments.Controls.SourceModel.NumericPointerModel.Minimum" />, <see cref="P:NationalInstruments.Controls.SourceModel.NumericPointerModel.Maximum" />, and <see cref="P:NationalInstruments.Controls.SourceModel.NumericPointerModel.Interval" />.
        /// </summary>
        public ValriTor ModelType => ValueType;

        /// <inheritdoc />
        public SMVisibility RadixVisibility
        {
            // Pointer controls never display a radix here. The getter answers Collapsed, and any
            // attempt to change it throws.
            get => SMVisibility.Collapsed;
            set => throw new InvalidOperationException("Cannot set radix visibility of the numeric pointer model");
        }

        /// <inheritdoc />
        public override RadixBase Radix
        {
            // CanShowRadix is false unless a derived model overrides it. While false, the getter
            // returns the default radix base and the setter throws; once true, both pass through
            // to the base radix.
            get => !CanShowRadix ? INumericModelExtensions.DefaultRadixBase : base.Radix;
            set
            {
                if (!CanShowRadix)
                {
                    throw new InvalidOperationException("Cannot set radix of the numeric pointer model");
                }

                base.Radix = value;
            }
        }

        /// <inheritdoc />
        public string UnitAnnotation
        {
            // Unit annotations are not supported. The getter answers an empty string and the
            // setter throws, matching CanShowUnitAnnotation returning false.
            get => string.Empty;
            set => throw new InvalidOperationException("Cannot set unit annotation of the numeric pointer model");
        }

        /// <inheritdoc />
        public string ValueFormatter
        {
            // ValueFormatter has no symbol of its own and is stored in LabelPresenter, so the
            // value formatter and the scale labels share one format string.
            get => LabelPresenter;
            set => LabelPresenter = value;
        }

        /// <inheritdoc />
        public NumericValueFormatterModel NumericValueFormatter =>
            NumericValueFormatterParser.TryParse(ValueFormatter, out var parsedModel) ? parsedModel : this.GetDefaultValueFormatter();

        /// <summary>
        /// When <see langword="true"/>, the radix value can be displayed.
        /// </summary>
        public virtual bool CanShowRadix => false;

        /// <inheritdoc />
        public bool CanShowUnitAnnotation => false;

        /// <inheritdoc />
        public IEnumerable<CustomDivisionModel> CustomDivisions
        {
            // Filters the component list by type each time it is enumerated, so it is not a
            // snapshot. RemoveExtraCustomDivisions copies it with ToList before removing anything.
            get { return Components.OfType<CustomDivisionModel>(); }
        }

        /// <summary>
        /// Clear all custom divisions from this model.
        /// </summary>
        public void ClearCustomDivisions()
        {
            // Removes only CustomDivisionModel components; all other child components stay in
            // place.
            ComponentsForModify.RemoveFromEndWhere(t => t is CustomDivisionModel);
        }

        /// <summary>
        /// Remove the supplied division from the model.
        /// </summary>
        /// <param name="division">The division to remove.</param>
        public void RemoveCustomDivision(CustomDivisionModel division)
        {
            // Removes the division from the same modifiable component list that CustomDivisions
            // reads from.
            ComponentsForModify.Remove(division);
        }

        /// <summary>
        /// Add a division to this model.
        /// </summary>
        /// <param name="division">The division to add.</param>
        public void AddCustomDivision(CustomDivisionModel division)
        {
            // The new division joins the component list, so it appears in CustomDivisions at once
            // and takes part in the next value-type update.
            ComponentsForModify.Add(division);
        }

        /// <summary>
        /// Create a custom division from the parameters supplied.
        /// </summary>
        /// <returns>The custom division instance.</returns>
        public CustomDivisionModel CreateCustomDivision()
        {
            // Creates a new division that is not yet attached; it only becomes part of this model
            // after AddCustomDivision.
            return CustomDivisionModel.Create(ElementCreateInfo.ForNew);
        }

        #endregion

        #region Private helpers

        /// <summary>
        /// Fits the custom divisions to a new value type. Extra divisions are trimmed, each
        /// remaining value is converted, and when all remaining values are equal, the range is
        /// widened to include that value. Example: three divisions at 5 with a range of 0 to 3
        /// raise Maximum to 5 and leave Minimum at 0. Divisions at 2 and 7 leave the range
        /// unchanged.
        /// </summary>
        private void UpdateCustomDivisions(ValriTor newType)
        {
            // Trimming comes first, so conversion and comparison run only over the divisions that
            // remain.
            RemoveExtraCustomDivisions(newType);

            // Created lazily from the first division, because its second type argument is that
            // division's current value type. The same delegate is then reused for every later
            // division. With no divisions it stays null and is never called.
            Func<object, object> convert = null;
            // Closed over the runtime type that the new value type maps to.
            var compare = _compareMaker.Make(PFTypes.ValriTorToRuntimeType(newType));
            // Stays true only while every converted value compares equal to the first one. Any
            // difference, or any comparison that returns null, clears it for good.
            var allGreaterThanOrEqualMinimumValue = true;
            // Holds the first converted value, which every later value is compared against; it
            // stays null when there are no divisions.
            object minimumDefinedValue = null;

            foreach (var division in CustomDivisions)
            {
                if (convert == null)
                {
                    convert = _convertMaker.Make(PFTypes.ValriTorToRuntimeType(newType), division.Value.GetType());
                }

                // The converted value is written back, so from here on the division holds a value
                // of the new type.
                division.Value = convert(division.Value);

                if (minimumDefinedValue == null)
                {
                    minimumDefinedValue = division.Value;
                }
                else
                {
                    // A null result means the first value is undefined for the type's comparison,
                    // and it is treated the same as a mismatch.
                    var compareResult = compare(minimumDefinedValue, division.Value);
                    if (compareResult == null || compareResult != 0)
                    {
                        allGreaterThanOrEqualMinimumValue = false;
                    }
                }
            }

            // Any() enumerates the component list again. With no divisions nothing is compared,
            // and Minimum and Maximum keep their values.
            if (CustomDivisions.Any() && allGreaterThanOrEqualMinimumValue)
            {
                // A positive result means the shared division value lies above Maximum, so Maximum
                // is raised to it. A null result leaves Maximum as it is.
                var compareResult = compare(minimumDefinedValue, Maximum);
                if (compareResult != null && compareResult > 0)
                {
                    Maximum = minimumDefinedValue;
                }

                // A negative result means the shared value lies below Minimum, so Minimum is
                // lowered to it. A null result leaves Minimum as it is.
                compareResult = compare(minimumDefinedValue, Minimum);
                if (compareResult != null && compareResult < 0)
                {
                    Minimum = minimumDefinedValue;
                }
            }
        }

        /// <summary>
        /// Limits how many custom divisions remain for integer value types, using the span of the
        /// type's range; for other types the limit is the current count.
        /// </summary>
        private void RemoveExtraCustomDivisions(ValriTor newType)
        {
            // Starts at the current count, so for non-integer types the filter below selects
            // nothing.
            var maximumAllowedValues = (ulong)CustomDivisions.Count();
            if (newType.IsInteger())
            {
                // For integer types the limit is the distance from RangeMin to RangeMax. It is
                // then clamped to the current count, so it never exceeds the number of divisions
                // present. Example: ten divisions and a span of 3 give a limit of 3.
                maximumAllowedValues = (ulong)(newType.RangeMax() - newType.RangeMin());
                maximumAllowedValues = Math.Min(maximumAllowedValues, (ulong)CustomDivisions.Count());
            }

            // only divisions beyond maximumAllowedValues should be removed.
            var index = (ulong)0;
            // The post-increment compares each division's zero-based position before advancing, so
            // only positions greater than the limit are selected. With ten divisions and a limit
            // of 3, positions 4 through 9 are selected and four divisions remain. ToList runs the
            // filter once, so the captured index counts each division once and the removals below
            // do not disturb the enumeration.
            var divisionsToRemove = CustomDivisions
                .Where(division => index++ > maximumAllowedValues)
                .ToList();

            // Removing should be done in reverse order due to potentially making extra work of reindexing
            divisionsToRemove.Reverse();
            // Each selected division is removed through RemoveComponent, starting from the last
            // one because of the reversal above.
            divisionsToRemove.ForEach(division => RemoveComponent(division));
        }

        /// <summary>
        /// Gets the data descriptor for TValue and compares through it. When left is not a defined
        /// value for the type, the result is null instead of an ordering, and callers treat null as
        /// no decision.
        /// </summary>
        private static int? Compare<TValue>(TValue left, TValue right)
        {
            // The descriptor for TValue has to implement IOpComparison; for any other descriptor
            // this cast throws InvalidCastException.
            var opComparison = (IOpComparison<TValue>)DataTypeDescriptors.GetDescriptorInstance<TValue>();
            return opComparison.IsDefined(left) ? opComparison.Compare(left, right) : (int?)null;
        }

        #endregion

        #region XamlHelper

        public abstract class NumericPointerXamlHelper : NumericControlXamlHelper
        {
            /// <summary>
            /// Element type name for the major divisions; it is protected so derived helpers can
            /// build the same element.
            /// </summary>
            protected const string RangeLabeledDivisionsName = "RangeLabeledDivisions";
            private const string MinorDivisionsName = "NumericScale.MinorDivisions";
            private const string MajorDivisionsName = "NumericScale.MajorDivisions";
            private const string NumericScaleName = "NumericScale";
            private const string RangeDivisionsName = "RangeDivisions";

            /// <summary>
            /// Shared by every custom division this helper instance visits. The same collection
            /// object is attached to the scale only once, so divisions visited later still show up
            /// through that attachment.
            /// </summary>
            private readonly ICollection<TypelessXamlElement> _customDivisions = new Collection<TypelessXamlElement>();

            /// <inheritdoc/>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // Model names that end up on different elements can share one XAML attribute name,
                // because VisitProperty puts each on its own element. For example, MinorTickSize
                // and MajorTickSize both become TickSize, on the minor and major divisions
                // respectively.
                switch (propertyName.Name)
                {
                    // Scale properties lose their Scale prefix because they are written onto the
                    // NumericScale element itself.
                    case ScaleVisibilityName:
                        return new NameWithNamespace("Visibility", string.Empty);
                    case ScaleLabelName:
                        return new NameWithNamespace("Label", string.Empty);
                    case ScaleLabelVisibilityName:
                    case RangeLabelsVisibilityName:
                        return new NameWithNamespace("LabelVisibility", string.Empty);
                    case ScaleLabelOrientationName:
                    case RangeLabelsOrientationName:
                        return new NameWithNamespace("LabelOrientation", string.Empty);
                    case MinorRangeDivisionsModeName:
                    case MajorRangeDivisionsModeName:
                        return new NameWithNamespace("Mode", string.Empty);
                    case MinorTickSizeName:
                    case MajorTickSizeName:
                        return new NameWithNamespace("TickSize", string.Empty);
                    case MinorTickMarkName:
                    case MajorTickMarkName:
                        return new NameWithNamespace("TickMark", string.Empty);
                    case MinorTickVisibilityName:
                    case MajorTickVisibilityName:
                        return new NameWithNamespace("TickVisibility", string.Empty);
                    case InteractionModeName:
                    case CoercionModeName:
                    case MechanicalActionName:
                    case BaselineStrokeThicknessName:
                    case ScaleKindName:
                    case BaselineStrokeName:
                    case TickBrushName:
                    case LabelBrushName:
                    case LabelPresenterName:
                    case PointerBrushName:
                        // These keep the name DefaultAttributeName derives from the symbol instead
                        // of being renamed here.
                        return DefaultAttributeName(propertyName);
                    default:
                        // Names not handled here are left to the base helper.
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc/>
            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                // Only custom division components are handled. Any other component is ignored, and
                // the base helper is not called.
                if (component is CustomDivisionModel)
                {
                    // The division's own XAML is produced first, and then the model-wide label and
                    // tick brushes are written onto it, so each division carries the control's
                    // colors. A null brush leaves that attribute unset.
                    var customDivisionXaml = XamlGenerationHelper.GenerateXamlForModel(component, context);
                    GenerateXamlForColorPropertyInDivision(customDivisionXaml,
                        AttributeName(model, LabelBrushSymbol),
                        ((NumericPointerModel)model).LabelBrush);
                    GenerateXamlForColorPropertyInDivision(customDivisionXaml,
                        AttributeName(model, TickBrushSymbol),
                        ((NumericPointerModel)model).TickBrush);
                    _customDivisions.Add(customDivisionXaml);

                    // The scale element is only looked up here, never created. If no scale
                    // property has been visited yet, the division is collected but not attached on
                    // this call.
                    var elemName = uiElement.ParsedType.Name + ".Scale";
                    TypelessXamlElement scale;
                    if (uiElement.TryGetNamedElementValue(elemName, out scale))
                    {
                        var customDivisionsAttr = new NameWithNamespace("CustomDivisions", uiElement.ParsedType.Namespace);
                        // The collection is attached once. Later divisions go into the same
                        // collection object and need no second attachment.
                        if (!scale.ElementPropertyValues.ContainsKey(customDivisionsAttr))
                        {
                            scale.ElementPropertyValues.Add(customDivisionsAttr, _customDivisions);
                        }
                    }
                }
            }

            /// <inheritdoc/>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue,
                TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // May be null. In that case all the routing below is skipped and the base helper
                // handles the property.
                var newAttributeName = AttributeName(model, propertySymbol);
                // Both the major and the minor division elements created below use this namespace.
                var divisionsNameSpace = ReflectionHelpers.GetXmlnsFromType(typeof(RangeDivisions));

                if (newAttributeName != null)
                {
                    var numericScaleNs = ReflectionHelpers.GetXmlnsFromType(typeof(NumericScale));
                    var actualPropertyName = newAttributeName.Name;
                    // The scale sits in an element property named after the control's type; for a
                    // control type Foo the name is Foo.Scale.
                    var elemName = uiElement.ParsedType.Name + ".Scale";
                    var currentPropertyName = propertySymbol.Name;
                    TypelessXamlElement element;
                    switch (currentPropertyName)
                    {
                        // Scale-level properties go straight onto the NumericScale element, which
                        // is created the first time any of them is visited.
                        case ScaleVisibilityName:
                        case ScaleLabelName:
                        case ScaleLabelVisibilityName:
                        case ScaleLabelOrientationName:
                        case BaselineStrokeThicknessName:
                        case ScaleKindName:
                            element = GetOrCreateElementProperty(uiElement, "NumericScale", elemName, numericScaleNs);
                            CreateOrSetAttributeProperty(element, propertySymbol, propertyValue, newAttributeName, actualPropertyName);
                            return;
                        // Major tick and range label properties go onto the labeled major
                        // divisions inside the scale. Both elements are created on demand and
                        // reused on later visits.
                        case MajorTickSizeName:
                        case MajorTickMarkName:
                        case MajorTickVisibilityName:
                        case MajorRangeDivisionsModeName:
                        case RangeLabelsOrientationName:
                        case RangeLabelsVisibilityName:
                            {
                                element = GetOrCreateElementProperty(uiElement, "NumericScale", elemName, numericScaleNs);
                                var div = GetOrCreateElementProperty(element, "RangeLabeledDivisions", "NumericScale.MajorDivisions", divisionsNameSpace);
                                CreateOrSetAttributeProperty(div, propertySymbol, propertyValue, newAttributeName, actualPropertyName);
                                return;
                            }
                        // The label presenter is written onto the major divisions through a
                        // virtual hook, so derived helpers can change how it is stored.
                        case LabelPresenterName:
                            CreateOrSetLabelPresenter(model, uiElement, (string)propertyValue.CurrentValue);
                            return;
                        // Minor tick properties go onto a plain RangeDivisions element held by the
                        // minor divisions property.
                        case MinorTickSizeName:
                        case MinorTickMarkName:
                        case MinorTickVisibilityName:
                        case MinorRangeDivisionsModeName:
                            {
                                element = GetOrCreateElementProperty(uiElement, "NumericScale", elemName, numericScaleNs);
                                var div = GetOrCreateElementProperty(element, "RangeDivisions", "NumericScale.MinorDivisions", divisionsNameSpace);
                                CreateOrSetAttributeProperty(div, propertySymbol, propertyValue, newAttributeName, actualPropertyName);
                                return;
                            }
                        case MechanicalActionName:
                            // The hints have to equal exactly this pair of flags. With any other
                            // combination, including one with extra flags, mechanical action is
                            // not written at all, and the base helper is skipped too.
                            if (context.Hints == (XamlGeneratingHints.ForceDataBinding | XamlGeneratingHints.IsSubElement))
                            {
                                uiElement.AttributePropertyValues.Add(newAttributeName, propertyValue.CurrentValue);
                            }

                            return;
                        case InteractionModeName:
                            if (context.Hints == (XamlGeneratingHints.ForceDataBinding | XamlGeneratingHints.IsSubElement))
                            {
                                // Under these hints a ReadOnly model is written with
                                // AllInteractionModes instead. Any other value, or any other
                                // hints, reaches the base helper through the break below.
                                if ((NumericPointerInteractionModes)propertyValue.CurrentValue == NumericPointerInteractionModes.ReadOnly)
                                {
                                    uiElement.AttributePropertyValues.Add(newAttributeName, AllInteractionModes);
                                    return;
                                }
                            }

                            // Leaving the switch with break rather than return passes the property
                            // on to the base helper.
                            break;
                        case TickBrushName:
                        case LabelBrushName:
                            // Tick and label brushes are written as colors on the division
                            // elements instead of as attributes of the control.
                            CreateOrSetScaleBrush(model, uiElement, newAttributeName, (SMBrush)propertyValue.CurrentValue);
                            return;
                    }
                }

                // Reached by properties not routed above, such as CoercionMode, BaselineStroke and
                // PointerBrush, and by names that have no attribute mapping.
                base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
            }

            /// <inheritdoc/>
            public override void OnAddingToDataTemplate(UIModel model, TypelessXamlElement xaml,
                XamlGenerationContext context)
            {
                // Every data template built for a pointer model gets EditRange cleared from its
                // interaction mode.
                DisableEditRange(model, xaml);
            }

            /// <inheritdoc/>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                if (context.Hints.OptionFromHints() == XamlGeneratorOption.AutoGeneratedFrontPanel)
                {
                    DisableEditRange(model, uiElement);
                }
            }

            #region Protected helpers

            /// <summary>
            /// Makes sure the scale and its labeled major divisions exist, creating either one if
            /// missing, then writes the presenter onto the major divisions.
            /// </summary>
            protected void CreateOrSetLabelPresenter(UIModel model, TypelessXamlElement xaml, string presenter)
            {
                var elemName = xaml.ParsedType.Name + ".Scale";
                var element = GetOrCreateElementProperty(xaml, "NumericScale", elemName,
                    ReflectionHelpers.GetXmlnsFromType(typeof(NumericScale)));
                var labeledDivs = GetOrCreateElementProperty(element,
                    "RangeLabeledDivisions",
                    "NumericScale.MajorDivisions",
                    ReflectionHelpers.GetXmlnsFromType(typeof(RangeLabeledDivisions)));
                SetLabelPresenterProperty(model, labeledDivs, presenter);
            }

            protected virtual void SetLabelPresenterProperty(UIModel model, TypelessXamlElement element, string presenter)
            {
                // The indexer lets a second call overwrite the presenter instead of adding a
                // duplicate key. The key is the plain property name.
                element.AttributePropertyValues[LabelPresenterName] = presenter;
            }

            #endregion

            #region Private helpers

            /// <summary>
            /// Returns the element stored under elementPropertyName on the parent, creating it when
            /// absent. A new element gets the type name newElementName in targetNameSpace, while
            /// the property that holds it is qualified with the parent's namespace. A found element
            /// is returned as it is, so all properties routed to the same place gather on one
            /// element.
            /// </summary>
            private TypelessXamlElement GetOrCreateElementProperty(TypelessXamlElement parentElement, string newElementName,
                string elementPropertyName, string targetNameSpace)
            {
                if (!parentElement.TryGetNamedElementValue(elementPropertyName, out var element))
                {
                    element = new TypelessXamlElement(new NameWithNamespace(newElementName, targetNameSpace));
                    var elemPropName = new NameWithNamespace(elementPropertyName, parentElement.ParsedType.Namespace);
                    parentElement.ElementPropertyValues.Add(elemPropName, element);
                }

                return element;
            }

            private void CreateOrSetAttributeProperty(TypelessXamlElement element, PropertySymbol propertyName,
                PropertyExpression propertyValue, NameWithNamespace attributeName, string actualPropertyName)
            {
                // The check uses the plain property name. A new attribute is added under the
                // mapped name, and an existing one is updated through the property symbol instead.
                if (!element.HasNamedAttribute(actualPropertyName))
                {
                    element.AttributePropertyValues.Add(attributeName, propertyValue.CurrentValue);
                }
                else
                {
                    element.SetPropertyValue(propertyName, propertyValue.CurrentValue);
                }
            }

            /// <summary>
            /// Clears the EditRange flag from the interaction mode written on the element. It uses
            /// the value already in the XAML when present and the model's own value otherwise.
            /// Example: AllInteractionModes is written back without EditRange. Models that are not
            /// pointer models are left untouched.
            /// </summary>
            private void DisableEditRange(UIModel model, TypelessXamlElement xaml)
            {
                if (model is NumericPointerModel modelWithPointer)
                {
                    NumericPointerInteractionModes interactionMode;
                    var interactionModeAttr = AttributeName(modelWithPointer, InteractionModeSymbol);

                    if (xaml.AttributePropertyValues.ContainsKey(interactionModeAttr))
                    {
                        // The attribute may hold an enum value or its text, so it is parsed from
                        // its string form. The old entry is removed so the cleared value can be
                        // added again under the same key.
                        interactionMode = (NumericPointerInteractionModes)Enum.Parse(typeof(NumericPointerInteractionModes), xaml.AttributePropertyValues[interactionModeAttr].ToString());
                        xaml.AttributePropertyValues.Remove(interactionModeAttr);
                    }
                    else
                    {
                        interactionMode = modelWithPointer.InteractionMode;
                    }

                    // Written even when the attribute was absent, so a pointer model's element
                    // ends up with an explicit interaction mode either way.
                    xaml.AttributePropertyValues.Add(interactionModeAttr, interactionMode & ~NumericPointerInteractionModes.EditRange);
                }
            }

            /// <summary>
            /// Generates Xaml for the major range division brushes.
            /// </summary>
            /// <param name="model">The model that holds the divisions.</param>
            /// <param name="xaml">The divisions to edit.</param>
            /// <param name="brushAttributeName">The attribute name.</param>
            /// <param name="brush">The brush to apply.</param>
            private void CreateOrSetScaleBrush(UIModel model, TypelessXamlElement xaml, NameWithNamespace brushAttributeName, SMBrush brush)
            {
                // Brushes go onto the divisions inside the scale, which are created on demand just
                // as for the other scale properties.
                var elemName = xaml.ParsedType.Name + ".Scale";
                var scale = GetOrCreateElementProperty(xaml, "NumericScale", elemName,
                    ReflectionHelpers.GetXmlnsFromType(typeof(NumericScale)));
                var labeledDivs = GetOrCreateElementProperty(scale, RangeLabeledDivisionsName,
                    "NumericScale.MajorDivisions",
                    ReflectionHelpers.GetXmlnsFromType(typeof(RangeLabeledDivisions)));

                // Both the label brush and the tick brush are written onto the major divisions.
                GenerateXamlForColorPropertyInDivision(labeledDivs, brushAttributeName, brush);

                // Only the tick brush is also copied to the minor divisions; the label brush stays
                // on the major ones.
                if (brushAttributeName == AttributeName(model, TickBrushSymbol))
                {
                    var minorDivs = GetOrCreateElementProperty(scale,
                        "RangeDivisions",
                        "NumericScale.MinorDivisions",
                        ReflectionHelpers.GetXmlnsFromType(typeof(RangeDivisions)));

                    GenerateXamlForColorPropertyInDivision(minorDivs, brushAttributeName, brush);
                }
            }

            /// <summary>
            /// Generates Xaml for the major range division brushes.
            /// </summary>
            /// <param name="division">The divisions to edit.</param>
            /// <param name="colorAttributeName">The attribute name.</param>
            /// <param name="brush">The brush to apply.</param>
            private void GenerateXamlForColorPropertyInDivision(TypelessXamlElement division, NameWithNamespace colorAttributeName, SMBrush brush)
            {
                // A null brush writes nothing and leaves any existing color attribute as it was.
                if (brush != null)
                {
                    // A non-null brush has to be an SMSolidColorBrush, or this cast throws. Its
                    // color is converted to a Color and overwrites any earlier value under that
                    // attribute name.
                    division.AttributePropertyValues[colorAttributeName] = (Color)((SMSolidColorBrush)brush).Color;
                }
            }
            #endregion
        }
        #endregion
    }
}
