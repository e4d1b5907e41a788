/*
 * Adapts the Cartesian graph component manager to an intensity graph: axes are created to fit
 * their range exactly, and color scales are handled apart from the axes. A color scale reports no
 * orientation and is tracked by a ColorScaleObserver that is reused across scale changes, while
 * other scales go through the base logic. When changes are classified, a change of the data
 * mapper's range source counts as a layout change, and a change to HighColor or LowColor counts as
 * a data change.
 */
#pragma warning disable 618
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class IntensityGraphComponentManager : CartesianGraphComponentManager
    {
        #region constructor

        public IntensityGraphComponentManager(string logCategory, IGraphComponentManagerTarget parent, PlotCollection plots)
            : base(logCategory, parent, plots, new AxisCollection(), true)
        {
        }
        #endregion

        //for an intensity graph, the primary range adjuster of the axis should be FitExactly, so it
        //will fill its end-to-end dimension of the frame to its appropriate axis.
        protected override ICartesianAxis CreateAxis(Orientation orientation)
        {
            var result = base.CreateAxis(orientation);
            result.Adjuster = RangeAdjuster.FitExactly;
            return result;
        }

        protected override Orientation? GetScaleOrientation(IScaleObserver scaleObserver)
        {
            // A color scale is not laid out along an axis direction, so it reports no orientation,
            // while every other scale uses the base result.
            return scaleObserver.AssertType<ScaleObserver>().Scale is IColorScale ?
                null : base.GetScaleOrientation(scaleObserver);
        }

        // We need to give the ColorScaleObserver to the ScaleManagerStep
        protected override void UpdateScaleObserver(IScale scale,
            ref IScaleObserver scaleObserver, out IScale oldScale)
        {
            if (scale is IColorScale)
            {
                // An existing ColorScaleObserver is kept and given the new scale; if there is
                // none, a new one is made and there is no previous scale to report.
                var colorScaleObserver = scaleObserver.AssertTypeOrNull<ColorScaleObserver>();
                if (colorScaleObserver == null)
                {
                    oldScale = null;
                    colorScaleObserver = new ColorScaleObserver(Parent, scale);
                }
                else
                {
                    // The previous scale is read before UpdateScale replaces it, so the caller
                    // gets the scale that was swapped out.
                    oldScale = colorScaleObserver.Scale;
                    colorScaleObserver.AssertType<ColorScaleObserver>().UpdateScale(scale);
                }
                scaleObserver = colorScaleObserver;
            }
            else
            {
                base.UpdateScaleObserver(scale, ref scaleObserver, out oldScale);
            }
        }

        protected override ChangeKinds GetScaleChangeKind(IScaleObserver scaleObserver, ObservedChangeEventArgs e)
        {
            var propertyChanged = e.EventArgs as PropertyChangedEventArgs;

            if (propertyChanged != null)
            {
                // Any property change other than the range source returns None here and never
                // reaches the base classification.
                return DataMapperChangedEventArgs.RangeSource.OrdinalEqual(propertyChanged.PropertyName)
                    ? ChangeKinds.LayoutData : ChangeKinds.None;
            }
            
            // The color end points change how values are colored rather than the layout, so they
            // count as a data change.
            if (e.Source == ObservedChangeSource.ComponentProperty && (("HighColor".OrdinalEqual(e.MemberName))
                || ("LowColor".OrdinalEqual(e.MemberName))))
            {
                return ChangeKinds.Data;
            }

            return base.GetScaleChangeKind(scaleObserver, e);
        }
    }
}
