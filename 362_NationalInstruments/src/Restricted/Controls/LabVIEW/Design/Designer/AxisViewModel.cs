using System;
using System.Runtime.CompilerServices;
using System.Windows.Media;

using SMColor = NationalInstruments.Core.SMColor;
using SMColorExtensions = NationalInstruments.Core.SMColorExtensions;
using SMSolidColorBrush = NationalInstruments.Core.SMSolidColorBrush;
using AxisModel = NationalInstruments.Controls.SourceModel.AxisModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
  /// <summary>
  /// Provides a view model for newly added Axis elements, to specialize the Scale element view model to the properties of the Axis elements.
  /// </summary>
  public abstract class AxisViewModel : ScaleBaseViewModel
  {
    /// <summary>
    /// Sets the color of the RangeLabeledDivision's LabelBrush and MajorDivisions TickBrush
    /// </summary>
    /// <param name="gridLinesColor"> color of the grid lines </param>
    protected abstract void SetMinorGridLinesColor(System.Windows.Media.Color gridLinesColor);

    /// <summary>
    /// Initialize a new instance of this class.
    /// </summary>
    /// <param name="model">The model to create a view for.</param>
    protected AxisViewModel(AxisModel model)
        : base(model)
    {
    }

    /// <summary>
    /// Adds a new component to the axis
    /// </summary>
    /// <param name="componentViewModel">View model that is to be added to the axis.</param>
    public override void AddComponent(IUIViewModel componentViewModel)
    {
      // The view must exist before ProxiedElement is read below.
      componentViewModel.EnsureViewCreated();
      if (componentViewModel is RangeLabeledDivisionsViewModel)
      {
        // Cast is safe only because the type test above matched; the proxied element must be
        // RangeLabeledDivisions.
        var rangeLabeledDivision =
          (RangeLabeledDivisions)((RangeLabeledDivisionsViewModel)componentViewModel).ProxiedElement;
        // New major divisions take the model's current scale color, so they match before any
        // ScaleColor change arrives.
        InitializeMajorDivisionsBrushProperties(rangeLabeledDivision);
      }

      // Brushes are set before the base adds the component, so it is shown in the right color from
      // the start.
      base.AddComponent(componentViewModel);
    }

    /// <summary>
    /// Create context menu command content for this object.
    /// </summary>
    /// <param name="context">The context used to create command content.</param>
    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);
      // Grid line color commands appear only when the feature toggle is on.
      if (ControlsDesignFeatureToggles.AreGridLineColorCommandsEnabled)
      {
        using (context.AddConfigurationPaneContent())
        {
          using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
          {
            context.Add(GraphScaleCommands.MajorGridLinesColorCommand, new ColorBoxFactory() { ColorOnly = true });
            context.Add(GraphScaleCommands.MinorGridLinesColorCommand, new ColorBoxFactory() { ColorOnly = true });
          }
        }
      }
    }

    /// <summary>
    /// Sets the value of an element property.
    /// </summary>
    /// <param name="identifier">The property to set.</param>
    /// <param name="value">The value to set the property to.</param>
    protected override void SetProperty(PropertySymbol identifier, object value)
    {
      switch (identifier.Name)
      {
        case "ScaleColor":
          // Unboxing throws if the value is null or not an SMColor, even when the element is not a
          // RangeScale.
          var scaleColor = (SMColor)value;

          if (ProxiedElement is RangeScale)
          {
            var brush = new SolidColorBrush(SMColorExtensions.ToPlatformColor(scaleColor));
            ApplyScaleColorChangeToView(brush);
          }
          break;

        case "MinorGridLinesColor":
          // The color is read from the model, not from value, so the model must already hold the
          // new color.
          SetMinorGridLinesColor(((AxisModel)Model).MinorGridLinesColor);
          break;

        default:
          base.SetProperty(identifier, value);
          break;
      }
    }

        /// <summary>
    /// This is a protected virtual method that changes the scale color once it has been modified. 
    /// </summary>
    /// <param name="scaleBrush"> the brush from the SourceModel for the scale's color </param>
    protected virtual void ApplyScaleColorChangeToView(SolidColorBrush scaleBrush)
    {
      // Null unless the element is a RangeScale; SetProperty only calls this after that check.
      var scale = ProxiedElement as RangeScale;
      scale.MajorDivisions.LabelBrush = scaleBrush;
      scale.MajorDivisions.TickBrush = scaleBrush;
      scale.MinorDivisions.TickBrush = scaleBrush;
      scale.BaselineStroke = scaleBrush;
    }

    /// <summary>
    /// Private method used to initialize RangeLabeledDivision's properties.
    /// </summary>
    /// <param name="majorDivisions"> Range Labeled Divisions that are being initialized </param>
    private void InitializeMajorDivisionsBrushProperties(RangeLabeledDivisions majorDivisions)
    {
      // Built from the platform color held by the model; later ScaleColor changes go through
      // ApplyScaleColorChangeToView.
      var brush = new SolidColorBrush(((AxisModel)Model).ScaleColor);
      majorDivisions.TickBrush = brush;
      majorDivisions.LabelBrush = brush;
    }
  }
}
