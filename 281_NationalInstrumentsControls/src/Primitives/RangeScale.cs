using System.Windows;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Base class for scales with an underlying range.
    /// </summary>
    public abstract class RangeScale : Scale
	
    {
        /// <summary>
        /// Registered as read-only so callers can change the items in the collection but never
        /// replace the collection itself.
        /// </summary>
        static readonly DependencyPropertyKey CustomDivisionsPropertyKey = DependencyProperty.RegisterReadOnly(
            "CustomDivisions",
            typeof(CustomDivisionsCollection),
            typeof(RangeScale),
            new PropertyMetadata(null));
        /// <summary>
        /// Identifies the <see cref="CustomDivisions"/> property.
        /// </summary>
        public static readonly DependencyProperty CustomDivisionsProperty = CustomDivisionsPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="MajorDivisions"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MajorDivisionsProperty = DependencyProperty.Register(
            "MajorDivisions",
            typeof(RangeLabeledDivisions),
            typeof(RangeScale),
            new PropertyMetadata(new RangeLabeledDivisions()));

        /// <summary>
        /// Identifies the <see cref="MinorDivisions"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinorDivisionsProperty = DependencyProperty.Register(
            "MinorDivisions",
            typeof(RangeDivisions),
            typeof(RangeScale),
            new PropertyMetadata(new RangeDivisions()));

        /// <summary>
        /// Initializes a new instance of the RangeScale class.
        /// </summary>
        protected RangeScale()
        {
            // The key is read-only, so this private setter is the only way to assign the
            // collection. Each scale gets its own instance here, because the registered default is
            // null.
            CustomDivisions = new CustomDivisionsCollection();
        }

        /// <summary>
        /// Gets a collection of custom divisions for this scale.
        /// </summary>
        public CustomDivisionsCollection CustomDivisions
        {
            get { return (CustomDivisionsCollection)GetValue(CustomDivisionsProperty); }
            private set { SetValue(CustomDivisionsPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the major divisions parameters.
        /// </summary>
        public RangeLabeledDivisions MajorDivisions
        {
            get { return (RangeLabeledDivisions)GetValue(MajorDivisionsProperty); }
            set { SetValue(MajorDivisionsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the minor divisions parameters.
        /// </summary>
        public RangeDivisions MinorDivisions
        {
            get { return (RangeDivisions)GetValue(MinorDivisionsProperty); }
            set { SetValue(MinorDivisionsProperty, value); }
        }

        /// <summary>
        /// Creates a scale presenter that positions labels and divisions using 
        /// the specified cartesian positioning properties.
        /// </summary>
        /// <param name="orientationProperty">A property through which this scale can indicate how it should be oriented.</param>
        /// <param name="positionProperty">A property that indicates where along the scale a particular entity should be located.</param>
        /// <returns>A scale presenter that positions labels and divisions using 
        /// the specified cartesian positioning properties.</returns>
        protected CompositeScalePresenter CreateDefaultCartesianPresenter(DependencyProperty orientationProperty, DependencyProperty positionProperty)
        {
            // Both identifiers are checked here, so a null fails at this call and not later inside
            // the panel presenter.
            DalneLix.NotNull(DalneLix.GuardParam(orientationProperty, "orientationProperty"));
            DalneLix.NotNull(DalneLix.GuardParam(positionProperty, "positionProperty"));

            var panelPresenter = new ScaleCartesianPanelPresenter(orientationProperty, positionProperty);
            return CreateDefaultRangeScalePresenter(panelPresenter);
        }

        /// <summary>
        /// Creates a scale presenter that positions labels and divisions using 
        /// the specified radial positioning properties.
        /// </summary>
        /// <param name="positionProperty">A property that indicates where along the scale a particular entity should be located.</param>
        /// <returns>A scale presenter that positions labels and divisions using 
        /// the specified radial positioning properties.</returns>
        protected CompositeScalePresenter CreateDefaultRadialPresenter(DependencyProperty positionProperty)
        {
            // Checked before the radial panel presenter is built from it.
            DalneLix.NotNull(DalneLix.GuardParam(positionProperty, "positionProperty"));

            var panelPresenter = new ScaleRadialPanelPresenter(positionProperty);
            return CreateDefaultRangeScalePresenter(panelPresenter);
        }

        /// <summary>
        /// Both public factories end here, so cartesian and radial scales get the same parts in the
        /// same order and differ only in the panel presenter that places them.
        /// </summary>
        static CompositeScalePresenter CreateDefaultRangeScalePresenter(ScaleComponentPresenter panelPresenter)
        {
            var presenter = new CompositeScalePresenter();
            // The panel presenter goes in first, ahead of the baseline, labels and divisions that
            // it positions.
            presenter.Add(panelPresenter);
            presenter.Add(new ScaleBaselinePresenter());
            presenter.Add(new ScaleLabelPresenter());
            // Major and minor divisions are added by property identifier rather than as presenter
            // instances, so the composite reads the current MajorDivisions and MinorDivisions
            // values from the scale instead of fixed objects.
            presenter.Add(MajorDivisionsProperty);
            presenter.Add(MinorDivisionsProperty);
            // Custom divisions are added last, after the major and minor divisions.
            presenter.Add(new CustomDivisionsPresenter());
            return presenter;
        }
    }
}
