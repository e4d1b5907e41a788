/*
 * Axis presenter for a Smith graph that is visible only while the owning graph's display mode
 * includes its target mode. InitializeCore binds a private dependency property to the host's
 * Owner.DisplayMode, makes the scale's minimum and maximum non-editable and installs a fixed list
 * of major divisions; UninitializeCore undoes these steps. Every change of the bound mode
 * recomputes visibility through CalculateDesiredVisibility.
 */
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Primitives;
using System.Windows;
using System.Windows.Data;
using System.Linq;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The ScalePresenter for the Axis collection of a <see cref="Graph"/>
    /// </summary>
    internal sealed class SmithAxisPresenter : CompositeScalePresenter
    {
        static SmithAxisPresenter()
        {
            GraphDisplayModeProperty = DependencyProperty.Register("GraphDisplayMode",
                typeof(SmithDisplayModes),
                typeof(SmithAxisPresenter),
                new PropertyMetadata(SmithDisplayModes.None, GraphDisplayModeChangedShim));
        }

        public SmithAxisPresenter(SmithDisplayModes targetMode, bool real)
        {
            _targetMode = targetMode;
            _real = real;
        }

        public SmithDisplayModes TargetMode
        {
            get
            {
                return _targetMode;
            }
        }

        public bool Real
        {
            get
            {
                return _real;
            }
        }

        private readonly SmithDisplayModes _targetMode;
        private readonly bool _real;

        private static readonly DependencyProperty GraphDisplayModeProperty;

        private SmithDisplayModes GraphDisplayMode
        {
            get { return (SmithDisplayModes)GetValue(GraphDisplayModeProperty); }
            set { SetValue(GraphDisplayModeProperty, value); }
        }

        private static void GraphDisplayModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SmithAxisPresenter)d).OnGraphDisplayModeChanged();
        }
        
        protected override Visibility CalculateDesiredVisibility(IScale scale)
        {
            // HasFlag requires every bit of TargetMode to be set in the current mode. Otherwise
            // the axis collapses, whatever the base presenter would have chosen.
            if (GraphDisplayMode.HasFlag(TargetMode))
            {
                return base.CalculateDesiredVisibility(scale);
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        protected override void InitializeCore(ScaleHost host, IScale scale)
        {
            this.SetBinding(GraphDisplayModeProperty, Create.Binding(host, "Owner.DisplayMode", null, null, BindingMode.Default));

            RangeLabeledDivisions.SetIsMinimumEditable(host, false);
            RangeLabeledDivisions.SetIsMaximumEditable(host, false);
            // Real axes get the positive list; other axes get the symmetric list built from it
            // below.
            ScaleDivisions.SetMajorDivisionValues(host, (Real) ? _realDivisions : _imaginaryDivisions);
            base.InitializeCore(host, scale);
        }

        protected override void UninitializeCore(ScaleHost host, IScale scale)
        {
            // Teardown runs in the reverse order of InitializeCore: the base first, then the host
            // values, then the binding.
            base.UninitializeCore(host, scale);
            host.ClearValue(ScaleDivisions.MajorDivisionValuesProperty);
            host.ClearValue(RangeLabeledDivisions.IsMinimumEditableProperty);
            host.ClearValue(RangeLabeledDivisions.IsMaximumEditableProperty);

            this.ClearBinding(GraphDisplayModeProperty);
        }

        private static readonly double[] _realDivisions = { .1, .2, .3, .4, .5, .6, .7, .8, .9, 1, 1.2, 1.4, 1.6, 1.8, 2, 3, 4, 5, 10, 20, 50 };
        /// <summary>
        /// Mirrors the real divisions around zero: the negated values in reverse order, then 0,
        /// then the real values. This gives 43 ascending values from -50 to 50, with 0 at index 21.
        /// It depends on _realDivisions being declared above it, because static field initializers
        /// run in textual order.
        /// </summary>
        private static readonly double[] _imaginaryDivisions = _realDivisions
                                                                .Reverse().Select(value => -value)
                                                                .Concat(0d.MakeEnumerable())
                                                                .Concat(_realDivisions)
                                                                .ToArray();

        private void OnGraphDisplayModeChanged()
        {
            UpdateDesiredVisibility();
        }
    }
}
