using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;


namespace NationalInstruments.Controls.Internal
{
  /// <summary>
  /// Defines necessary logic and parameters for grid lines of smith axes.
  /// </summary>
  /// <typeparam name="TSmithAxis">The type of the axis associated with this grid line.</typeparam>
  internal sealed class SmithGridLinesOwner<TSmithAxis> : IGridLinesOwner where TSmithAxis : Scale
  {
    private readonly Func<TSmithAxis, ISupportChildren> _getHost;
    private readonly TSmithAxis _axis;

    /// <summary>
    /// Initializes a new instance of the <see cref="SmithGridLinesOwner{TSmithAxis}"/> class.
    /// </summary>
    /// <param name="axis">The axis that is hosting these grid lines.</param>
    /// <param name="getHost">A function that produces <see cref="ISupportChildren"/> from a smith axis.</param>
    /// <param name="dataMapper">The smith data mapper.</param>
    public SmithGridLinesOwner(TSmithAxis axis, Func<TSmithAxis, ISupportChildren> getHost, IDataMapper dataMapper)
    {
      _axis = axis;
      _getHost = getHost;
      DataMapper = dataMapper;
    }

    /// <inheritdoc/>
    public ISupportChildren Host
    {
      // The host is resolved from the axis on every access rather than cached, so it follows any
      // change in the axis's parent.
      get { return _getHost(_axis); }
    }

    /// <inheritdoc/>
    public IDataMapper DataMapper { get; }

    /// <inheritdoc/>
    public bool DrawMinimumGridLine
    {
      // The minimum grid line is always drawn and the maximum is never drawn.
      get { return true; }
    }

    /// <inheritdoc/>
    public bool DrawMaximumGridLine
    {
      get { return false; }
    }

    /// <inheritdoc/>
    public object GetValue(DependencyProperty gridLinesProperty)
    {
      return _axis.GetValue(gridLinesProperty);
    }

    public void PerformAdditionalRendererInitialization<TData>(GridLinesRenderer<TData> renderer)
    {
      // Only Smith grid line renderers are expected here.
      var smithRenderer = renderer.AssertType<SmithGridLinesRenderer>();

      // The density property is chosen by the renderer's own mode, so impedance and admittance
      // grids each follow their own density.
      DependencyProperty density = smithRenderer.TargetMode == SmithDisplayModes.Impedance ? SmithChart.ImpedanceGridDensityProperty : SmithChart.AdmittanceGridDensityProperty;
      var host = Host;
      // These bindings keep the renderer in sync with the host's display mode and density after
      // initialization.
      smithRenderer.SetBinding(SmithGridLinesRenderer.GraphDisplayModeProperty, Create.Binding(host, SmithChart.DisplayModeProperty));
      smithRenderer.SetBinding(SmithGridLinesRenderer.GridDensityProperty, Create.Binding(host, density));
    }
  }
}
