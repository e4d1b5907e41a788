using System;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A division that is tied to a value on a scale. It can be used to create tick divisions or range divisions.
    /// </summary>
    /// <remarks>
    /// The data type of the presenter for the division is bound to the data type result of the IDataMapper
    /// for the scale that this division is in. ValueDivision allows for a more type-safe approach
    /// to divisions if you are handling double, DateTime, etc.
    /// </remarks>
    public class CustomDivision : ScaleLabeledDivisions
    {
        /// <summary>
        /// The property descriptor for <see cref="Value"/>.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(CustomDivision), new PropertyMetadata(null));

        #region Statics + Constructor + Methods

        /// <summary>
        /// Builds a closed CustomScaleLabeledDivisionsPresenter&lt;T&gt; at run time, because T is
        /// known only once the scale's data mapper reports its DataType.
        /// </summary>
        static readonly IGenericMaker<Func<ScaleLabeledDivisions, DependencyProperty, int, ICustomDivisionPresenter>>
            _labelPresenterMaker = GenericMemberUtility.CreateTypeMaker<ScaleLabeledDivisions,
                DependencyProperty, int, ICustomDivisionPresenter>(
                    typeof(CustomScaleLabeledDivisionsPresenter<>));

        /// <summary>
        /// Same as the label maker, but closes CustomRangeDivisionsPresenter&lt;&gt; to draw the
        /// tick for the division.
        /// </summary>
        static readonly IGenericMaker<Func<ScaleLabeledDivisions, DependencyProperty, int, ICustomDivisionPresenter>>
            _tickPresenterMaker =
                GenericMemberUtility
                    .CreateTypeMaker<ScaleLabeledDivisions, DependencyProperty, int, ICustomDivisionPresenter>(
                        typeof(CustomRangeDivisionsPresenter<>));

        /// <summary>
        /// Initializes a new instance of the CustomDivision class.
        /// </summary>
        public CustomDivision()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CustomDivision class.
        /// </summary>
        /// <param name="value">Value for the division. Must match the type for an IDataMapper 
        /// associated with a scale that this will be used in.</param>
        public CustomDivision(object value)
        {
            Value = value;
        }

        /// <summary>
        /// Creates IScalePresenters as a composite for tick presenter and/or the label presenter.
        /// </summary>
        /// <param name="host">ScaleHost for the composite.</param>
        /// <param name="scale">Scale for the composite.</param>
        /// <param name="sourceProperty">Source value used to source the index value.</param>
        /// <param name="index">Value to use when collating divisions on the scale.</param>
        /// <returns>A composite tick presenter.</returns>
        public IScalePresenter CreateDivisionsPresenter(ScaleHost host, IScale scale,
            DependencyProperty sourceProperty, int index)
        {
            // The host must have an Owner before anything is built. Otherwise this throws here
            // rather than later inside a presenter.
            DalneLix.NotNull(host.GuardParam(nameof(host)))
                .Satisfies(host.Owner != null, "Cannot present in host without Owner.");
            // The scale must also be a DependencyObject, not only an IScale.
            DalneLix.NotNull(scale.GuardParam(nameof(scale))).Is<DependencyObject>();
            DalneLix.NotNull(sourceProperty.GuardParam(nameof(sourceProperty)));
            // The mapper's DataType picks the generic argument for both presenters, so Value has
            // to be of that same type.
            var dataMapper = scale.GetDataMapper(host);
            var labelPresenterCreator = _labelPresenterMaker.Make(dataMapper.DataType);
            var tickPresenterCreator = _tickPresenterMaker.Make(dataMapper.DataType);
            // The label presenter is created and added first, so it sits at index 0 of the
            // composite and its Division is the one the composite reports.
            var labelPresenter = labelPresenterCreator(this, sourceProperty, index);
            var tickPresenter = tickPresenterCreator(this, sourceProperty, index);

            return new CustomDivisionsCompositeScalePresenter(labelPresenter, tickPresenter);
        }

        /// <summary>
        /// Creates the IScalePresenters based on the index of this scale
        /// </summary>
        /// <param name="host">ScaleHost to create the presenters for.</param>
        /// <param name="scale">Scale to create the presenters for.</param>
        /// <param name="sourceProperty">Property that uniquely identifies the source of formatting information.</param>
        /// <returns>Composite of the labels/ticks.</returns>
        protected override IScalePresenter CreateDivisionsPresenterCore(ScaleHost host, IScale scale,
            DependencyProperty sourceProperty)
        {
            // The index is this division's position in the RangeScale's CustomDivisions. A scale
            // that is not a RangeScale, or a list that does not hold this division, yields -1 and
            // an empty presenter, so nothing is drawn.
            var index = (scale as RangeScale)?.CustomDivisions.IndexOf(this) ?? -1;
            if (index <= -1)
                return CompositeScalePresenter.Empty;

            return CreateDivisionsPresenter(host, scale, sourceProperty, index);
        }

        /// <summary>
        /// A string representation of this object instance.
        /// </summary>
        /// <returns>String type name and label content.</returns>
        public override string ToString()
        {
            // Formatted with the current culture, so a numeric or DateTime Value appears in the
            // user's locale.
            return "{0}: Value={1}".FormatWithCurrentCulture(GetType().GetDisplayName(), Value);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Value to initialize this division to.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods",
            Justification = "Property is distinct from DependencyObject.GetValue member.")]
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Here to manually override the documentation produced for this method simply by
        /// the use of Freezable.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning calls this to create the copy, so it must return the derived type.
            // Returning a base instance would make clones lose Value.
            return new CustomDivision();
        }

        #endregion

        #region CustomDivisionsCompositeScalePresenter private nested class

        /// <summary>
        /// A composite presenter for a <see cref="CustomDivision"/>.
        /// </summary>
        private sealed class CustomDivisionsCompositeScalePresenter :
            CompositeScalePresenter, ICustomDivisionPresenter
        {
            /// <summary>
            /// Initializes a new instance of the CustomDivisionsCompositeScalePresenter class.
            /// </summary>
            /// <param name="presenters">The composite scale presenters init'ed with.</param>
            public CustomDivisionsCompositeScalePresenter(params ICustomDivisionPresenter[] presenters)
            {
                AddRange(presenters);
            }

            /// <summary>
            /// The resulting <see cref="CustomDivision"/> for this presenter.
            /// </summary>
            public CustomDivision Division
            {
                // An empty composite reports null instead of indexing past the end. Otherwise the
                // first presenter's division stands for the whole composite.
                get { return Count == 0 ? null : ((ICustomDivisionPresenter)this[0]).Division; }
            }
        }

        #endregion
    }
}
