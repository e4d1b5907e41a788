/*
 * Presents a range scale's custom divisions by filling a composite presenter with one child
 * presenter per CustomDivision. InitializeCore points a collection view synchronizer from the
 * scale's CustomDivisions view at the composite presenter, and GetPresenter turns each division
 * into its child presenter. UninitializeCore detaches the synchronizer and empties the composite.
 * Compatibility, desired visibility and parent notifications are passed on to the composite
 * presenter. CalculateDivisions turns one division's value into a data list of zero or one items
 * for the child presenters.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Presenter for custom division of a scale.
    /// </summary>
    internal class CustomDivisionsPresenter : ScaleDivisionsPresenter, INotifyingScalePresenter
    {
        private readonly CompositeScalePresenter _compositePresenter = new CompositeScalePresenter();
        /// <summary>
        /// The comparer matches child presenters by the Division they wrap, so a presenter and the
        /// division it came from count as the same item.
        /// </summary>
        private readonly CollectionViewSynchronizer _presenterSynchronizer = new CollectionViewSynchronizer(CustomDivisionEqualityComparer.Instance);

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDivisionsPresenter"/> class.
        /// </summary>
        public CustomDivisionsPresenter()
            : base(null, RangeScale.CustomDivisionsProperty)
        {
            // Each source item the synchronizer brings in is turned into a child presenter by
            // GetPresenter.
            _presenterSynchronizer.ItemConverter = GetPresenter;
        }

        /// <summary>
        /// Calculates the data values to display for a custom division.
        /// </summary>
        /// <typeparam name="TData">Type of value to calculate.</typeparam>
        /// <param name="division">Custom division to calculate values of.</param>
        /// <returns>Data values calculated from the custom division.</returns>
        public static IList<TData> CalculateDivisions<TData>(CustomDivision division)
        {
            // A null value gives one item holding default(TData). A value that converts gives one
            // item with the converted value. A failed conversion gives an empty list, so that
            // division shows no value.
            return (division.Value == null)
                ? new TData[1]
                : ((MathUtility.IsSuccess(ConversionUtility.TryConvertToType(division.Value, typeof(TData), out object result))) ? new TData[1] { (TData)result} : Default<TData>.EmptyArray);
        }

        #region ScaleDivisionsPresenter overrides
        protected override bool IsCompatibleCore(ScaleHost host, IScale scale)
        {
            // Both conditions must hold: the scale must be a RangeScale, and the composite
            // presenter must also accept it.
            return scale is RangeScale && _compositePresenter.IsCompatible(host, scale);
        }

        protected override Visibility CalculateDesiredVisibility(IScale scale)
        {
            return _compositePresenter.DesiredVisibility;
        }

        protected override void InitializeCore(ScaleHost host, IScale scale)
        {
            var rangeScale = GuardExtensions.AssertType<RangeScale>(scale);
            _compositePresenter.Initialize(host, scale);
            // The composite is initialized first, and only then does the synchronizer get its
            // source and its target.
            _presenterSynchronizer.SourceCollection = rangeScale.CustomDivisions.GetSimplifiedCollectionView();
            _presenterSynchronizer.TargetCollection = _compositePresenter;
        }

        protected override void UninitializeCore(ScaleHost host, IScale scale)
        {
            // The synchronizer is detached target first, then source, before the composite is
            // uninitialized. Clear then removes any child presenters still held.
            _presenterSynchronizer.TargetCollection = null;
            _presenterSynchronizer.SourceCollection = null;
            _compositePresenter.Uninitialize(host, scale);
            _compositePresenter.Clear();
        }
        #endregion

        /// <summary>
        /// Gets the string representation of the annotation presenter.
        /// </summary>
        /// <returns>String representation of the annotation presenter.</returns>
        public override string ToString()
        {
            return "{0}: Count={1}, DesiredVisibility={2}, Scale={3}".FormatWithCurrentCulture(
                                                                                               GetType().GetDisplayName(),
                                                                                               _compositePresenter.Count,
                                                                                               DesiredVisibility,
                                                                                               HostScale);
        }

        private object GetPresenter(object item)
        {
            CustomDivision division = GuardExtensions.AssertType<CustomDivision>(item);
            RangeScale rangeScale = GuardExtensions.AssertType<RangeScale>(HostScale);
            CustomDivisionsCollection customDivisions = rangeScale.CustomDivisions;
            // The division's index in CustomDivisions is passed on. Child presenters use it to
            // pick panel stack 300 + index and to look up their division again through
            // ElementAtOrDefault.
            return division.CreateDivisionsPresenter(Host, rangeScale, SourceProperty, customDivisions.IndexOf(division));
        }

        /// <summary>
        /// Only used for testing.
        /// </summary>
        internal CompositeScalePresenter TargetCollectionForTesting()
        {
            return _compositePresenter;
        }

        /// <summary>
        /// The INotifyingScalePresenter members below forward to the composite presenter, so parent
        /// links and visibility updates act on the children as a whole.
        /// </summary>
        private INotifyingScalePresenter NotifyingCompositePresenter
        {
            get { return _compositePresenter; }
        }

        INotifyingScalePresenter INotifyingScalePresenter.Parent
        {
            get { return NotifyingCompositePresenter.Parent; }
            set { NotifyingCompositePresenter.Parent = value; }
        }

        void INotifyingScalePresenter.UpdateDesiredVisibility()
        {
            NotifyingCompositePresenter.UpdateDesiredVisibility();
        }

        System.IDisposable INotifyingScalePresenter.DeferredUpdateDesiredVisibility()
        {
            return NotifyingCompositePresenter.DeferredUpdateDesiredVisibility();
        }

        /// <summary>
        /// Compares input objects against each other stringently, ensuring the same reference identity.
        /// </summary>
        private class CustomDivisionEqualityComparer : IEqualityComparer
        {
            /// <summary>
            /// Gets the singleton instance.
            /// </summary>
            public static readonly CustomDivisionEqualityComparer Instance = new CustomDivisionEqualityComparer();

            private CustomDivisionEqualityComparer()
            {
            }

            bool IEqualityComparer.Equals(object x, object y)
            {
                var xdivision = x as ICustomDivisionPresenter;
                var ydivision = y as ICustomDivisionPresenter;
                // If either argument is not a custom division presenter, object.Equals decides.
                // Otherwise the two presenters are equal when their Division values compare equal
                // with ==.
                return (xdivision == null || ydivision == null) ? object.Equals(x, y) : xdivision.Division == ydivision.Division;
            }

            [SuppressMessage("Microsoft.Design", "CA1720:Identifier 'obj' contains type name", Justification = "Moving to roslyn")]
            int IEqualityComparer.GetHashCode(object obj)
            {
                // The hash uses the Division for presenters, matching Equals. Other objects use
                // their own hash code.
                return ((obj as ICustomDivisionPresenter)?.Division.GetHashCode()) ?? obj.GetHashCode();
            }
        }
    }
}
