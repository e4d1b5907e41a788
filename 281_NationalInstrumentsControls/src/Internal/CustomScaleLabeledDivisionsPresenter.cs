using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Presenter for a single custom divisions.
    /// </summary>
    /// <typeparam name="TData">Value type of custom divisions presenter.</typeparam>
    internal class CustomScaleLabeledDivisionsPresenter<TData> : ScaleLabeledDivisionsPresenter<TData>, ICustomDivisionPresenter
    {
        public CustomDivision Division
        {
            get { return _division; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomScaleLabeledDivisionsPresenter{TData}"/> class.
        /// </summary>
        /// <param name="division">Custom division which spawned this presenter.</param>
        /// <param name="sourceProperty">Property this presenter represents.</param>
        /// <param name="index">Index in the scale's CustomDivisions collection.</param>
        public CustomScaleLabeledDivisionsPresenter(CustomDivision division, DependencyProperty sourceProperty, int index)
            : base(division, sourceProperty, (RelativeScalePanelStack)(300 + index))
        {
            _division = division;
            // The handler holds a reference to this presenter for as long as the division lives,
            // and it is never detached.
            _division.Changed += (s, e) => ScheduleUpdate("custom division value changed");
            _index = index;
        }

        protected override IList<TData> CalculateDivisions()
        {
            return CustomDivisionsPresenter.CalculateDivisions<TData>(_division);
        }

        protected override UIElement Visualize(ValuePresenter presenter, TData value, ValuePresenterArgs args, UIElement existingVisual)
        {
            // The context is cleared before visualizing, so the base presenter does not receive
            // the caller's context.
            return base.Visualize(presenter, value, args.ChangeContext(null), existingVisual);
        }

        protected override ScaleDivisions GetScaleDivisions(IScale scale)
        {
            // The scale must be a DependencyObject whose SourceProperty holds a
            // NotifyingCollection<CustomDivision>; an index that is out of range yields null.
            return GuardExtensions.AssertType<NotifyingCollection<CustomDivision>>(GuardExtensions.AssertType<DependencyObject>(scale).GetValue(SourceProperty)).ElementAtOrDefault(_index);
        }

        private readonly CustomDivision _division;
        private readonly int _index;
    }
}
