using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Wraps an internal type to expose members required by a specific run time.
    /// Timing requirements require us to hoist the update process into code and disable bindings.
    /// </summary>
    /// <remarks>
    /// In order to reduce complexity and improve understandability the full range of scale requirements
    /// are not exposed. Only the subset necessary to provide functional parity are exposed.
    /// </remarks>
    public abstract class AxisViewHelper
    {
        /// <summary>Forwards RangeChanged notifications.</summary>
        public abstract event EventHandler RangeChanged;

        /// <summary>Gets and sets the axis display range.</summary>
        public abstract IRange Range { get; set; }

        /// <summary>Gets the Axis label.</summary>
        public abstract object Label { get; }

        /// <summary>Gets the graph parent of the axis.</summary>
        public abstract IQueryableGraph GraphParent { get; }

        /// <summary>Gets the axis grid lines property.</summary>
        public abstract PlatformDependencyProperty GridLinesProperty { get; }

        /// <summary>Gets the major division.</summary>
        public abstract RangeLabeledDivisions MajorDivisions { get; }

        /// <summary>Gets the minor division.</summary>
        public abstract RangeDivisions MinorDivisions { get; }

        /// <summary>Generic implementation.</summary>
        [Foundation.Preserve(AllMembers = true)]
        private class AxisViewHelperImpl<TData> : AxisViewHelper
        {
            /// <summary>Composed Axis.</summary>
            readonly Axis<TData> _view;

            /// <summary>Default constructor.</summary>
            /// <param name="view">
            /// The axis to compose.
            /// </param>
            public AxisViewHelperImpl(ICartesianAxis view)
            {
                {
                    // The cast throws InvalidCastException when the axis is not an Axis of the
                    // requested data type, so the helper must be created with the axis's own value
                    // type.
                    _view = (Axis<TData>)view;
                    // The axis holds the handler, so capturing this weakly keeps the axis from
                    // keeping the helper alive once nothing else references it.
                    var weakThis = new WeakReference(this);
                    var axis = _view;
                    EventHandler<ValueChangedEventArgs<Range<TData>>> changed = null;
                    // The handler names itself so it can detach itself; it must be declared null
                    // first because a lambda cannot refer to a variable it is still initialising.
                    changed = (s, e) =>
                    {
                        var strong = (AxisViewHelperImpl<TData>)weakThis.Target;
                        if (strong != null)
                        {
                            strong.RangeChanged(s, e);
                        }
                        else
                        {
                            // The handler detaches only on the first event raised after the helper
                            // has been collected, not at the moment of collection.
                            axis.RangeChanged -= changed;
                        }
                    };
                    _view.RangeChanged += changed;
                }
            }

            /// <summary>Forwards RangeChange notifications.</summary>
            public override event EventHandler RangeChanged = (a, b) => { };

            /// <inheritdoc/>
            public override IRange Range
            {
                get { return _view.Range; }
                set
                {
                    // We need to expand a full range as we can't use a partial.
                    var tRange = value as Range<TData>?
                        ?? ConvertRange(value ?? (IRange)CartesianAxisModel.RangeSymbol.DefaultMetadata.DefaultValue);
                    _view.Range = tRange;
                }
            }

            /// <summary>Forwards Label.</summary>
            public override object Label
            {
                get { return _view.Label; }
            }

            /// <summary>Forwards GraphParent.</summary>
            public override IQueryableGraph GraphParent
            {
                get { return _view.GraphParent; }
            }

            /// <summary>Forwards GridLinesProperty.</summary>
            public override PlatformDependencyProperty GridLinesProperty
            {
                get { return Axis<TData>.MajorGridLinesProperty; }
            }

            /// <summary>Forwards MajorDivisions.</summary>
            public override RangeLabeledDivisions MajorDivisions
            {
                get { return _view.MajorDivisions; }
            }

            /// <summary>Forwards MinorDivisions.</summary>
            public override RangeDivisions MinorDivisions
            {
                get { return _view.MinorDivisions; }
            }

            /// <summary>Duck types convert an IRange pair to a proper Range.</summary>
            /// <param name="range">A range.</param>
            private static Range<TData> ConvertRange(IRange range)
            {
                var min = range.GetMinimum();
                var max = range.GetMaximum();
                // min is either the min value or it is already the expected TData type
                var minimum = (TData)Convert.ChangeType(min, typeof(TData), CultureInfo.InvariantCulture);
                var maximum = (TData)Convert.ChangeType(max, typeof(TData), CultureInfo.InvariantCulture);
                return new Range<TData>(minimum, maximum);
            }
        }

        /// <summary>Creates a helper.</summary>
        /// <param name="valueType">The type to use for strategy determination.</param>
        /// <param name="view">The IView being wrapped.</param>
        public static AxisViewHelper CreateHelper(Type valueType, ICartesianAxis view)
        {
            Type strategyType = typeof(AxisViewHelperImpl<>);
            // The generic type is closed over valueType at run time, so valueType must match the
            // axis's data type or the constructor cast fails.
            return (AxisViewHelper)Activator.CreateInstance(strategyType.MakeGenericType(valueType), view);
        }
    }
}
