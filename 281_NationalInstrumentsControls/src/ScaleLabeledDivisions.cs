using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Markup;

using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls
{
    /// <summary>Represents a set of labeled divisions displayed on a scale.</summary>
    [ContentProperty("LabelPresenter")]
    public class ScaleLabeledDivisions : ScaleDivisions
    {
        /// <summary>
        /// Built once per type and turned into a concrete presenter factory for each mapper data
        /// type, so the generic label presenter can be closed over whatever type the scale maps.
        /// </summary>
        private static readonly IGenericMaker<Func<ScaleLabeledDivisions, DependencyProperty, ScaleDivisionsPresenter>>
            _labelPresenterMaker;

        /// <summary>
        /// Same arrangement as the label factory, but builds the range tick presenter that draws
        /// the tick marks under the labels.
        /// </summary>
        private static readonly IGenericMaker<Func<ScaleLabeledDivisions, DependencyProperty, ScaleDivisionsPresenter>>
            _tickPresenterMaker;

        /// <summary>Identifies the <see cref="LabelOrientation"/> dependency property.</summary>
        public static readonly DependencyProperty LabelOrientationProperty;
        /// <summary>Identifies the <see cref="LabelVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty LabelVisibilityProperty;
        /// <summary>Identifies the <see cref="LabelBrush"/> dependency property.</summary>
        public static readonly DependencyProperty LabelBrushProperty;
        /// <summary>Identifies the <see cref="LabelPresenter"/> dependency property.</summary>
        public static readonly DependencyProperty LabelPresenterProperty;
        /// <summary>Identifies the <see cref="LabelAlignment"/> dependency property.</summary>
        public static readonly DependencyProperty LabelAlignmentProperty;
        
        /// <summary>
        /// Creates the presenter used to render a certain property from this type.
        /// </summary>
        /// <param name="host"><see cref="ScaleHost"/> this object is on.</param>
        /// <param name="scale"><see cref="IScale"/> this object is on.</param>
        /// <param name="sourceProperty">Property this object represents.</param>
        /// <returns>
        /// A new <see cref="ScaleDivisionsPresenter"/> for <paramref name="sourceProperty"/>.
        /// </returns>
        protected override IScalePresenter CreateDivisionsPresenterCore(ScaleHost host, IScale scale, DependencyProperty sourceProperty)
        {
            // The data type comes from the mapper for this host, so one divisions object placed on
            // scales of different data types gets a differently typed presenter for each.
            var mapper = scale.GetDataMapper(host);
            // The tick factory is looked up before the label presenter is built, but it is only
            // invoked after, so the label presenter is always created first.
            var tickPresenterMaker = _tickPresenterMaker.Make(mapper.DataType);
            var labelPresenter = _labelPresenterMaker.Make(mapper.DataType)(this, sourceProperty);
            var tickPresenter = tickPresenterMaker(this, sourceProperty);

            // Labels are added before ticks; any composite that draws or lays out children in
            // insertion order puts the ticks after the labels.
            var presenter = new CompositeScalePresenter();
            presenter.Add(labelPresenter);
            presenter.Add(tickPresenter);
            return presenter;
        }

        #region Orientation Properties

        /// <summary>Gets or sets the orientation of the labels.</summary>
        /// <value>The orientation.</value>
        /// <remarks>
        /// This property is used to position the labels relative to the ticks. For instance,
        /// if this is set to Leading and the scale is on horizontal axis, the labels will go on top
        /// of the ticks. If this is set to Opposite and the scale is on the vertical axis, 
        /// the labels will go on the left side of the ticks. 
        /// </remarks> 
        public RelativeOrientation LabelOrientation
        {
            get { return (RelativeOrientation)GetValue(LabelOrientationProperty); }
            set { SetValue(LabelOrientationProperty, value); }
        }

        #endregion

        #region Visibility Properties

        /// <summary>Gets or sets the visibility of the labels.</summary>
        /// <value>The visibility.</value>
        /// <remarks>
        /// This property can be used to prevent the labels from being shown even though
        /// the scale may be configured to show them. 
        /// </remarks>
        public Visibility LabelVisibility
        {
            get { return (Visibility)GetValue(LabelVisibilityProperty); }
            set { SetValue(LabelVisibilityProperty, value); }
        }

        #endregion

        #region Brush Properties

        /// <summary>Gets or sets the color of the label.</summary>
        /// <value>The brush used for the labels.</value>
        /// <remarks>If this property is set, it will override whatever is in the current theme.</remarks>
        public System.Windows.Media.Brush LabelBrush
        {
            get { return (System.Windows.Media.Brush)GetValue(LabelBrushProperty); }
            set { SetValue(LabelBrushProperty, value); }
        }

        #endregion

        #region Presenter Properties

        /// <summary>Gets or sets the type that presents labels.</summary>
        /// <value>The type that presents labels.</value>
        public ValuePresenter LabelPresenter
        {
            get { return (ValuePresenter)GetValue(LabelPresenterProperty); }
            set { SetValue(LabelPresenterProperty, value); }
        }

        #endregion

        #region Alignment Properties

        /// <summary>Gets or sets the alignment of the labels.</summary>
        /// <value>The alignment of the labels.</value>
        /// <remarks>This effects the same properties as <see cref="LabelOrientation"/>, but
        /// may allow a different alignment based on location of the scale. 
        /// For instance, <see cref="LabelOrientation"/> may be Leading and the labels might always
        /// appear on top of the tick marks. <see cref="LabelAlignment"/> may be Near, and when
        /// the scale is on the left side of the screen the labels appear to the right of the ticks,
        /// but when the scale is on the right side of the screen the labels appear to the left
        /// of the ticks.</remarks>
        public RelativeAlignment LabelAlignment
        {
            get { return (RelativeAlignment)GetValue(LabelAlignmentProperty); }
            set { SetValue(LabelAlignmentProperty, value); }
        }

        #endregion

        /// <summary>Creates a new object that is a copy of the current instance.</summary>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning calls this to get a blank instance of the exact derived type
            // before copying property values onto it; returning a base type would lose the label
            // properties.
            return new ScaleLabeledDivisions();
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static ScaleLabeledDivisions()
        {
            // The open generic presenter types are closed at runtime with the mapper's data type,
            // which lets one non-generic divisions class serve scales of any data type.
            _labelPresenterMaker = GenericMemberUtility.CreateTypeMaker<ScaleLabeledDivisions, DependencyProperty, ScaleDivisionsPresenter>(
                        typeof(ScaleLabeledDivisionsPresenter<>));
            _tickPresenterMaker = GenericMemberUtility.CreateTypeMaker<ScaleLabeledDivisions, DependencyProperty, ScaleDivisionsPresenter>(
                        typeof(RangeDivisionsPresenter<>));

            // A null orientation is coerced to None rather than rejected, so clearing the value
            // through a binding or style falls back to the same state as the default.
            LabelOrientationProperty = DependencyProperty.Register("LabelOrientation", typeof(RelativeOrientation),
                                                                   typeof(ScaleLabeledDivisions),
                                                                   new UIPropertyMetadata(
                                                                       RelativeOrientation.None,
                                                                       null,
                                                                       DependencyPropertyCallbacks.CoerceNullToNone<RelativeOrientation>));
            // Any value outside the defined Visibility members is refused at set time, so GetValue
            // never hands back an undefined enum value.
            LabelVisibilityProperty = DependencyProperty.Register("LabelVisibility", typeof(Visibility),
                                                                  typeof(ScaleLabeledDivisions),
                                                                  new PropertyMetadata(Visibility.Visible),
                                                                  DependencyPropertyCallbacks.IsValidEnum<Visibility>);
            // A null default means no override is in force and the current theme supplies the
            // label color.
            LabelBrushProperty = DependencyProperty.Register("LabelBrush", typeof(System.Windows.Media.Brush),
                                                             typeof(ScaleLabeledDivisions), new PropertyMetadata(null));
            // Null by default; no label presenter is supplied unless one is set, often as nested
            // XAML through the content property.
            LabelPresenterProperty = DependencyProperty.Register("LabelPresenter", typeof(ValuePresenter),
                                                                 typeof(ScaleLabeledDivisions),
                                                                 new PropertyMetadata(null));
            LabelAlignmentProperty = DependencyProperty.Register("LabelAlignment", typeof(RelativeAlignment),
                                                                 typeof(ScaleLabeledDivisions),
                                                                 new PropertyMetadata(RelativeAlignment.Center));

            // Labeled divisions default to ticks 1 wide and 10 long; the inherited property keeps
            // its own default for other divisions types.
            TickSizeProperty.OverrideMetadata(typeof(ScaleLabeledDivisions), new FrameworkPropertyMetadata(new Size(1, 10)));
        }
    }
}
