/*
 * Keeps a display string of the output terminal's complex fixed-point type up to date. The
 * constructor observes the ValueOutTerminal and seeds the string from a factory value. A DataType
 * change only sets a flag and asks for the user-modification-complete callback; that callback
 * clears the flag and refreshes the string, but only when the output type is complex fixed-point.
 * Rendering stacks a stretched primitive bullet under the node image, and glyph creation drops the
 * dynamic type indicator.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// A viewmodel for ToComplexFixedPoint primitive node.
  /// </summary>
  public class ToComplexFixedPointViewModel : NodeViewModel
  {
    /// <summary>
    /// Defers the refresh, so several DataType changes in one edit lead to a single update at
    /// modification complete.
    /// </summary>
    private bool _dataTypeChanged;
    private string _cfxpConfiguration;

    /// <summary>
    /// Kept typed so ValueOutTerminal can be reached without casting Element.
    /// </summary>
    private NationalInstruments.VI.SourceModel.ToComplexFixedPoint _model;

    /// <summary>
    /// Initializes a new instance of the <see cref="ToComplexFixedPointViewModel"/> class.
    /// </summary>
    /// <param name="model">The model for this node.</param>
    public ToComplexFixedPointViewModel(NationalInstruments.VI.SourceModel.ToComplexFixedPoint model) : base(model)
    {
      _model = model;
      // Without this observer, terminal DataType changes would not reach ModelPropertyChanged,
      // which reacts to the property name whatever element sent it.
      AddListeners(model);

      this.ComplexFixedPointConfiguration = SolvaNia.Factory.MakeComplexFixedPoint(true, (short)16, (short)16).ToString();
    }

    /// <summary>
    /// Gets the complex fixed point configuration.
    /// </summary>
    public string ComplexFixedPointConfiguration
    {
      get
      {
        return _cfxpConfiguration;
      }

      // Raises a notification on every set, even when the value is unchanged.
      private set
      {
        _cfxpConfiguration = value;
        NotifyPropertyChanged(nameof(ComplexFixedPointConfiguration));
      }
    }

    /// <inheritdoc/>
    protected override void UserModificationComplete()
    {
      base.UserModificationComplete();
      if (_dataTypeChanged)
      {
        NotifyDataTypeChanged();
      }
    }

    /// <inheritdoc/>
    public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      if (propertyName == "DataType")
      {
        _dataTypeChanged = true;
        NeedUserModificationComplete();
      }
    }

    private void AddListeners(Element element)
    {
      NotificationManager.AddObserver(this._model.ValueOutTerminal, this);
    }

    private void NotifyDataTypeChanged()
    {
      _dataTypeChanged = false;
      // For any other type the previous string stays as it was.
      if (this._model.ValueOutTerminal.DataType.IsAnyComplexFixedPoint())
      {
        var complexFixedPointConfiguration = this._model.ValueOutTerminal.DataType;
        ComplexFixedPointConfiguration = complexFixedPointConfiguration.ToString();
      }
    }

    /// <inheritdoc/>
    public override IEnumerable<RenderData> RenderData
    {
      get
      {
        var bullet = StockAssets.GetPrimitiveBullet(this);
        bullet.Stretch = Stretch.Fill;
        bullet.HorizontalAlignment = HorizontalAlignment.Stretch;
        bullet.VerticalAlignment = VerticalAlignment.Stretch;
        yield return bullet;

        yield return new ViewModelImageData(this)
        {
          ImageUri = new ResourceUri(typeof(MocCommonResource),
            "Resources/Diagram/Nodes/ToComplexFixedPoint"),
          HorizontalAlignment = HorizontalAlignment.Center,
        };
      }
    }

    /// <inheritdoc/>
    protected override void CreateGlyphData(RenderDataCollection renderDataCollection)
    {
      base.CreateGlyphData(renderDataCollection);

      // The base adds this glyph, and it is removed here after the base call.
      renderDataCollection.RemoveWhere(c => c is NineGridGlyphData && ((NineGridGlyphData)c).GlyphType == GlyphType.DynamicTypeIndicator);
    }
  }
}
