using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataValues;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments;
using NationalInstruments.Restricted;
using System.Linq;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This class provides the representation of a colorscale inside of panels. 
    /// It adds the properties shown in the docs to the proxy, ough it doesn't always keep a 
    /// 1-1 mapping of actual colorscale properties, like range adjustment.
    /// </summary>
    [HasLocalizableResources("ColorScaleProxy")]
    public class ColorScaleProxy : RangeAxisProxy
    {
        /// <summary>
        /// Custom diagram type Id for ColorScaleProxy_ColorMarkers
        /// </summary>
        public const string ColorMarkersCustomDiagramTypeId = "ColorScaleProxy_ColorMarkers";

        /// <summary>
        /// Field names of the clusters exchanged with native code; they must match the names in the
        /// type descriptors.
        /// </summary>
        private const string MinimumPropertyName = "Minimum";
        private const string MaximumPropertyName = "Maximum";
        private const string ColorPropertyName = "Color";
        private const string ValuePropertyName = "Value";

        /// <summary>
        /// Descriptors read once in Initialize; Range and ColorMarkers depend on them for every
        /// conversion.
        /// </summary>
        private string _rangeTypeDescriptor;
        private string _colorMarkersTypeDescriptor;

        ///<inheritdoc/>
        protected override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            DependencyObject proxiedObject = ProxiedObject;
            this._rangeTypeDescriptor = RuntimeAttachedProperties.GetRangeProxyTypeDescriptor(proxiedObject);
            this._colorMarkersTypeDescriptor = RuntimeAttachedProperties.GetColorMarkersProxyTypeDescriptor(proxiedObject);
        }

        /// <summary>
        /// Assumes the proxied control is a ColorScaleDouble; anything else throws when accessed.
        /// </summary>
        internal ColorScaleDouble View => (ColorScaleDouble)ProxiedObject;

        /// <summary>
        /// Gets or sets the range of the scale, in all cases refers to the range used by explicit
        /// labels
        /// </summary>
        [CustomDiagramTypeId("ScaleProxy_Range")]
        public Int64 Range
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return this.InvokeGetter(() =>
                {
                    var executionSupport = Owner.ExecutableFunction as IDotNetExecutionSupport;
                    // Builds a Minimum and Maximum cluster, so the native layout must list the
                    // same two fields.
                    var cluster = new DynamicCluster(
                        new[] { MinimumPropertyName, MaximumPropertyName },
                        new object[] { View.Range.Minimum, View.Range.Maximum });
                    var pointer = executionSupport.CopyToNativeBuffer(this._rangeTypeDescriptor, cluster);
                    return pointer.ToInt64();
                });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // Unflattening and validation happen on the caller's thread, so invalid input
                // throws before any UI work is queued.
                var setCluster = (Owner.ExecutableFunction as IDotNetExecutionSupport).UnflattenToManagedData(_rangeTypeDescriptor, new IntPtr(value)) as ICluster;
                double min = (double)setCluster.GetValueFromName(MinimumPropertyName);
                double max = (double)setCluster.GetValueFromName(MaximumPropertyName);

                // An empty or inverted range, such as min 5 and max 5, is rejected with error
                // 363531.
                if (min >= max)
                {
                    throw new NIErrorException(363531);
                }

                ForceInvokeSetter(delegate () { SetRange(View, new Range<double>(min, max)); }, nameof(Range));
            }
        }

        private static void SetRange(ColorScaleDouble view, Range<double> newRange)
        {
            // The range is set on the unwrapped data mapper, so it applies to value mapping rather
            // than being a plain view property.
            Proxy.UnwrapTo<IRangeDataMapper<double>>(view.GetDataMapper()).Range = newRange;
        }

        /// <summary>
        ///  Gets or sets the color that is used when the value is at the maximum extent
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public UInt32 HighColor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return this.InvokeGetter(() => ColorToUInt32Converter.ConvertColorToUInt32(View.HighColor));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(delegate { View.HighColor = ColorToUInt32Converter.ConvertUInt32ToColor(value); }, nameof(HighColor));
            }
        }

        /// <summary>
        /// Gets or sets the color that is used when the value is at the minimum extent
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public UInt32 LowColor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return this.InvokeGetter(() => ColorToUInt32Converter.ConvertColorToUInt32(View.LowColor));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                // The cast to uint has no effect, since value is already UInt32.
                ForceInvokeSetter(delegate { View.LowColor = ColorToUInt32Converter.ConvertUInt32ToColor((uint)value); }, nameof(LowColor));
            }
        }

        /// <summary>
        /// Gets or sets the type of fit the scale uses.
        /// </summary>
        public FitType FitType
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return this.InvokeGetter(delegate                {
                    // The fit type is derived from the current adjuster rather than stored
                    // separately.
                    return AxisHelpers.GetFitType(View.Adjuster);
                });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(
                    delegate
                    {
                        // Replaces the adjuster with one chosen for this scale and the requested
                        // fit type.
                        View.Adjuster = AxisHelpers.GetSuitableRangeAdjusterFromScale(View, value);
                    }, nameof(FitType));
            }
        }

        /// <summary>
        /// Gets or sets the color markers 
        /// </summary>
        [CustomDiagramTypeId(ColorMarkersCustomDiagramTypeId)]
        public Int64 ColorMarkers
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(delegate
                {
                    var executionSupport = Owner.ExecutableFunction as IDotNetExecutionSupport;
                    // Each marker is flattened as a Value and Color pair, with the color packed to
                    // 32 bits.
                    var colorMarkers = new DynamicCluster[View.Markers.Count];
                    for (int i = 0; i < colorMarkers.Length; i++)
                    {
                        ColorScaleMarker marker = View.Markers[i];
                        colorMarkers[i] = new DynamicCluster(
                            new[] { ValuePropertyName, ColorPropertyName },
                            new object[] { marker.Value, ColorToUInt32Converter.ConvertColorToUInt32(marker.Color) });
                    }
                    var pointer = executionSupport.CopyToNativeBuffer(this._colorMarkersTypeDescriptor, colorMarkers);
                    return pointer.ToInt64();
                });
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                var executionSupport = Owner.ExecutableFunction as IDotNetExecutionSupport;
                var setValue = executionSupport.UnflattenToManagedData(this._colorMarkersTypeDescriptor, new IntPtr(value)) as IList<ICluster>;
                // An empty input array leaves the existing markers unchanged.
                if (setValue.IsEmpty())
                {
                    return;
                }
                
                // Markers whose value is NaN are dropped; if all are NaN, the existing markers are
                // kept.
                ForceInvokeSetter(delegate                {
                    var newMarkers = new List<ColorScaleMarker>();
                    foreach (var marker in setValue)
                    {
                        var markerValue = (double)marker.GetValueFromName(ValuePropertyName);
                        // NaNs are automatically ignored from the array
                        if (!double.IsNaN(markerValue))
                        {
                            var markerColor = (uint)marker.GetValueFromName(ColorPropertyName);
                            newMarkers.Add(new ColorScaleMarker(markerValue, ColorToUInt32Converter.ConvertUInt32ToColor(markerColor)));
                        }
                    }
                    
                    // Ignore empty collections, ColorScale will end up with a collection that has the default, 
                    // equal values marker. Since that will come from an array that had all NaNs.
                    if (newMarkers.IsEmpty())
                    {
                        return;
                    }
                    // Markers are sorted by value after any padding marker is added, so the added
                    // marker lands in order.
                    AddMinOrMaxMarkerIfNecessary(newMarkers);
                    // ReplaceAll swaps in the whole set at once rather than editing the markers
                    // one by one.
                    View.Markers.ReplaceAll(newMarkers.OrderBy(maker => maker.Value));
                }, nameof(ColorMarkers));
            }
        }

        /// <summary>
        /// If every marker has the same value, one extra marker is added at the opposite end of the
        /// range. For example, with range 0 to 10 and all markers at 10, a marker at 0 is added
        /// using the first new marker's color. In every other case a marker at 10 is added
        /// using the last new marker's color. This reads the new markers, not View.Markers, which
        /// still hold the old set at this point.
        /// </summary>
        private void AddMinOrMaxMarkerIfNecessary(IList<ColorScaleMarker> newMarkers)
        {
            // If all markers are equal, add the min or max and make them clamp to that color.
            double firstValue = (double)newMarkers[0].Value;
            if (newMarkers.All(x => firstValue == (double)x.Value))
            {
                if (firstValue == View.Range.Maximum)
                {
                    newMarkers.Add(new ColorScaleMarker(View.Range.Minimum, newMarkers[0].Color));
                }
                else
                {
                    newMarkers.Add(new ColorScaleMarker(View.Range.Maximum, newMarkers[newMarkers.Count - 1].Color));
                }
            }
        }
    }
}
