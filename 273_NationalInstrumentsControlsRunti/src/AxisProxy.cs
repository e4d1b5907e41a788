using System;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using System.Windows;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Common;

namespace NationalInstruments.Controls.Runtime
{
/// <summary>
/// Provides proxy support for the Axis Control.
/// </summary>
/// <threadsafety static="true" instance="false"/>
[HasLocalizableResources(nameof(NIRuntimeControlsResources.AxisProxy))]
public class AxisProxy : RangeAxisProxy
{
    private const string MinimumPropertyName = "Minimum";
    private const string MaximumPropertyName = "Maximum";

    /// <summary>
    /// This is the descriptor for the Minimum/Maximum range cluster, read during Initialize and
    /// used for both native copies and unflattening.
    /// </summary>
    private string _rangeTypeDescriptor = null;

    /// <inheritdoc />
    protected override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
    {
        base.Initialize(host, control, owner);
        DependencyObject rangeAxis = ProxiedObject;
        _rangeTypeDescriptor = RuntimeAttachedProperties.GetRangeProxyTypeDescriptor(rangeAxis);
    }

    /// <summary>
    /// Gets or sets the mapping distribution for the Divisions between the Minimum and the Maximum.
    /// </summary>
    /// <value><see cref="Mapping"/> value specifying the distribution</value>
    public Mapping Mapping
    {
        get
        {
            if (IsOnHtmlPanel)
            {
                return (Mapping)GetHtmlProperty<uint>("Mapping");
            }
            // Every scale kind other than Linear is reported as Logarithmic.
            return InvokeGetter(() => View.ScaleKind == RangeScaleKind.Linear ? Mapping.Linear :
                Mapping.Logarithmic);
        }
        set
        {
            if (IsOnHtmlPanel)
            {
                InvokeSetPackedHtmlProperty("Mapping", (uint)value, false);
            }
            else
            {
                // Every Mapping value other than Linear is stored as a base-10 logarithmic scale.
                ForceInvokeSetter(() => View.ScaleKind = value == Mapping.Linear ?
                    RangeScaleKind.Linear : RangeScaleKind.LogarithmBase10, "Mapping");
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the mapping distribution for the Divisions between the Minimum and the
    /// Maximum can be changed.
    /// </summary>
    /// <value><see langword="true"/> if mapping distribution can be changed, otherwise <see langword="false"/></value>
    public bool DisableMappingChanges
    {
        get
        {
            ThrowUnsupportedIfOnHtml();
            return InvokeGetter(() => ScaleLegendCommandHost.GetDisableMappingChanges(ProxiedObject));
        }

        set
        {
            ThrowUnsupportedIfOnHtml();
            ForceInvokeSetter(() => ScaleLegendCommandHost.SetDisableMappingChanges(ProxiedObject, value), "DisableMappingChanges");
        }
    }

    /// <summary>
    /// Gets the <see cref="AxisDouble"/> represented by this proxy.
    /// </summary>
    internal AxisDouble View { get { return (AxisDouble)ProxiedObject; } }

    /// <summary>
    /// Gets or sets the range of the <see cref="AxisProxy"/>. The range is
    /// provided as a <see cref="Cluster"/> having the following elements - Minimum(<see cref="Double"/>)
    /// and Maximum(<see cref="Double"/>) ... in that order. This object identifies
    /// the endcaps of an axis. This does not necessarily imply that the
    /// axis will display the range exactly in terms of divisions, etc. This
    /// has no relation to the visible range of the control.
    /// </summary>
    /// <value>The range of the proxy.</value>
    [CustomDiagramTypeId("ScaleProxy_Range")]
    public Int64 Range
    {
        get
        {
            if (IsOnHtmlPanel)
            {
                return GetHtmlProperty("Range", _rangeTypeDescriptor).ToInt64();
            }

            return InvokeGetter(() =>
            {
                // The "as" cast gives null if the executable function does not support .NET
                // execution, and the CopyToNativeBuffer call then throws NullReferenceException.
                var executionSupport = Owner.ExecutableFunction as IDotNetExecutionSupport;
                // The names and their order, Minimum then Maximum, must match the range type
                // descriptor's cluster layout.
                var range = new DynamicCluster(
                    new string[] { MinimumPropertyName, MaximumPropertyName },
                    new object[] { View.Range.Minimum, View.Range.Maximum });
                return executionSupport.CopyToNativeBuffer(_rangeTypeDescriptor, range).ToInt64();
            });
        }
        set
        {
            if (IsOnHtmlPanel)
            {
                InvokeSetPackedHtmlProperty("Range", _rangeTypeDescriptor, new IntPtr(value), false);
            }
            else
            {
                var executionSupport = Owner.ExecutableFunction as IDotNetExecutionSupport;
                var range = executionSupport.UnflattenToManagedData(_rangeTypeDescriptor,
                    new IntPtr(value)) as ICluster;

                double minimum = (double)range.GetValueFromName(MinimumPropertyName);
                double maximum = (double)range.GetValueFromName(MaximumPropertyName);

                // Equal or reversed limits are rejected before any dispatch, so the axis keeps its
                // old range. For example, (5,5) and (10,0) both throw error 363531.
                if (minimum >= maximum)
                {
                    throw new NIErrorException(363531);
                }

                ForceInvokeSetter(() =>
                {
                    View.Range = new Range<double>(minimum, maximum);
                }, "Range");
            }
        }
    }

    /// <summary>
    /// Gets or sets the format of the major division labels, as a string understood by
    /// <see cref="ValueFormatterConverter"/>.
    /// </summary>
    /// <value>A <see cref="String"/> that gets or sets the format of the labels.</value>
    public string Format
    {
        get
        {
            ThrowUnsupportedIfOnHtml();
            return InvokeGetter(() => View.MajorDivisions.LabelPresenter.ToString());
        }
        set
        {
            ThrowUnsupportedIfOnHtml();
            ForceInvokeSetter(() =>
            {
                var oldValuePresenter = (ValueFormatter)View.MajorDivisions.LabelPresenter;
                var valueFormatterConverter = new ValueFormatterConverter();
                // A string that does not convert to a ValueFormatter leaves the old label
                // presenter in place with no error.
                if (valueFormatterConverter.ConvertFromInvariantString(value) is ValueFormatter valueFormatter)
                {
                    // propagates the font settings from the previous value presenter to the new value presenter
                    View.MajorDivisions.LabelPresenter = valueFormatter;
                    // The old presenter is cast directly, so a non-ValueFormatter presenter throws
                    // here. The font settings are copied after the new presenter is assigned.
                    if (oldValuePresenter != null)
                    {
                        valueFormatter.FontFamily = oldValuePresenter.FontFamily;
                        valueFormatter.FontSize = oldValuePresenter.FontSize;
                        valueFormatter.FontStyle = oldValuePresenter.FontStyle;
                        valueFormatter.FontWeight = oldValuePresenter.FontWeight;
                    }
                }
            }, "Format");
        }
    }
    
    /// <summary>
    /// Gets or sets a short-hand way to change certain properties of the control.
    /// </summary>
    /// <value>A <see cref="FitType"/> value that specifies the Fit Type to be used.</value>
    public NationalInstruments.Controls.Primitives.FitType FitType
    {
        get
        {
            if (IsOnHtmlPanel)
            {
                return (NationalInstruments.Controls.Primitives.FitType)GetHtmlProperty<uint>("FitType");
            }

            return InvokeGetter(() => AxisHelpers.GetFitType(View.Adjuster));
        }
        set
        {
            if (IsOnHtmlPanel)
            {
                InvokeSetPackedHtmlProperty("FitType", (uint)value, false);
            }
            else
            {
                ForceInvokeSetter(() =>
                {
                    var axis = View;
                    var suitableRangeAdjuster = AxisHelpers.GetSuitableRangeAdjusterFromScale(axis, value);
                    axis.Adjuster = suitableRangeAdjuster;
                }, "FitType");
            }
        }
    }

    /// <summary>
    /// Adjusts the range of the axis to fit all plot data on the graph.
    /// </summary>
    /// <param name="fitType">Specifies whether the axis
    /// range should match the plot data exactly or fit the data loosely.</param>
    public void FitScaleOnce(NationalInstruments.Controls.Primitives.CondensedFitType fitType)
    {
        // The fit runs at Input dispatcher priority. The returned 0 only satisfies InvokeMethod's
        // need for a result.
        InvokeMethod(PlatformDispatcherPriority.Input, FitScaleOnceCore, fitType);
    }

    private uint FitScaleOnceCore(NationalInstruments.Controls.Primitives.CondensedFitType fitType)
    {
        (View.GraphParent as IInteractiveGraph)?.ZoomToFit(View,
            fitType == CondensedFitType.Exact ? RangeAdjuster.FitExactly : RangeAdjuster.FitLoosely);
        return 0;
    }
}
}
