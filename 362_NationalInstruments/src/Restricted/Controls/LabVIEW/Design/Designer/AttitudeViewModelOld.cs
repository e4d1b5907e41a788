/*
 * Keeps a design-time AttitudeIndicator in step with a model that stores roll and pitch as two
 * separate double properties. CreateView makes the indicator with all interaction modes enabled.
 * SetProperty copies roll, pitch and the four color or brush settings from the model onto the
 * indicator. OnBoundViewChanged hooks the indicator's roll and pitch events, whose handlers write
 * user drags back to the model, each in its own transaction. The handlers skip values equal to the
 * model's, and the model's interaction mode is never applied to the view.
 */
using System.Windows.Media;
using AttitudeIndicator = NationalInstruments.Controls.AttitudeIndicator;
using System.ComponentModel;
using NationalInstruments.Controls;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
  /// <summary>
  /// Provides support for Graphical Attitude indicator during Front Panel design time like update of the Visual, 
  /// saving property values to Model
  /// </summary>
  public class AttitudeViewModelOld : VisualViewModel
  {
    // The designer's indicator is always editable (its drags set the default value); the model's mode is not applied.
    private const NumericPointerInteractionModes DefaultInteractionMode = AttitudeModelOld.AllInteractionModes;

    /// <summary>
    /// Create a AttitudeViewModelOld based on the AttitudeIndicator model
    /// </summary>
    /// <param name="model">Model for the Attitude Indicator</param>
    public AttitudeViewModelOld(Element model)
      : base(model)
    {
    }

    protected override ResourceUri ForegroundUri
    {
      get
      {
        // The foreground resource is a fixed path, the same on every call.
        return new ResourceUri(typeof(AttitudeViewModelOld), "Resources/FrontPanel/NeutralAttitude_40x40.xml");
      }
    }

    protected override void SetProperty(PropertySymbol identifier, object value)
    {
      var ai = ProxiedElement as AttitudeIndicator;
      var property = identifier.Name;
      switch (property)
      {
        case "Roll":
          // A null value is shown as 0.0; any other value must be a boxed double, or the cast
          // throws.
          ai.Roll = value == null ? 0.0 : (double)value;
          break;
        case "Pitch":
          ai.Pitch = value == null ? 0.0 : (double)value;
          break;
        case "LowerBackground":
          var lowerBackground = value as SMBrush;
          ai.LowerBackground = lowerBackground == null ? null : lowerBackground.AsBrush;
          break;
        case "LowerForeground":
          // The local declared in the LowerBackground case is reused here to hold the solid brush
          // built from the color; a value that is not a color clears the foreground.
          lowerBackground = value is SMColor ? new SMSolidColorBrush((SMColor)value) : null;
          ai.LowerForeground = lowerBackground == null ? null : lowerBackground.AsBrush;
          break;
        case "UpperBackground":
          var upperForeground = value as SMBrush;
          ai.UpperBackground = upperForeground == null ? null : upperForeground.AsBrush;
          break;
        case "UpperForeground":
          // As with the lower foreground, the UpperBackground local is reused, and a value that is
          // not a color clears the upper foreground.
          upperForeground = value is SMColor ? new SMSolidColorBrush((SMColor)value) : null;
          ai.UpperForeground = upperForeground == null ? null : upperForeground.AsBrush;
          break;
        // The model's interaction mode is not copied, so the view keeps the mode set in
        // CreateView.
        case "InteractionMode":
          break;
        default:
          // Any other property is handled by the base view model.
          base.SetProperty(identifier, value);
          break;
      }
    }

    protected override void OnBoundViewChanged(PlatformVisual oldView)
    {
      base.OnBoundViewChanged(oldView);
      var ai = ProxiedElement as AttitudeIndicator;
      if (ai != null)
      {
        // These handlers are the only route from indicator drags to the model's roll and pitch.
        ai.RollChanged += OnAttitudeIndicatorRollChanged;
        ai.PitchChanged += OnAttitudeIndicatorPitchChanged;
      }
    }

    private void OnAttitudeIndicatorPitchChanged(object sender, ValueChangedEventArgs<double> e)
    {
      // Only changes the user makes by interacting with the indicator reach the model.
      if (e.Source == PropertyChangeSource.UserInteraction)
      {
        var attitudeModel = Model as AttitudeModelOld;
        var newPitch = e.NewValue;
        // Equal values are skipped, so no transaction is opened when the drag ends on the stored
        // pitch.
        if (newPitch != attitudeModel.Pitch)
        {
          using (var transaction = attitudeModel.TransactionManager.BeginTransaction("Update pitch", TransactionPurpose.Other))
          {
            // Setting the property inside the transaction commits the change as one step labelled
            // Update pitch.
            attitudeModel.Pitch = newPitch;
            transaction.Commit();
          }
        }
      }
    }

    private void OnAttitudeIndicatorRollChanged(object sender, ValueChangedEventArgs<double> e)
    {
      if (e.Source == PropertyChangeSource.UserInteraction)
      {
        var attitudeModel = Model as AttitudeModelOld;
        var newRoll = e.NewValue;
        // Same equality guard as the pitch handler, applied to roll.
        if (newRoll != attitudeModel.Roll)
        {
          using (var transaction = attitudeModel.TransactionManager.BeginTransaction("Update roll", TransactionPurpose.Other))
          {
            // Committed as one step labelled Update roll.
            attitudeModel.Roll = newRoll;
            transaction.Commit();
          }
        }
      }
    }

    /// <summary>
    /// Create the view associated with this view model.
    /// </summary>
    /// <returns>The created view.</returns>
    public override object CreateView()
    {
      // The interaction mode is fixed here for the life of the view, because SetProperty ignores
      // InteractionMode.
      var ai = new AttitudeIndicator()
      {
        InteractionMode = DefaultInteractionMode
      };
      return ai;
    }
  }
}
