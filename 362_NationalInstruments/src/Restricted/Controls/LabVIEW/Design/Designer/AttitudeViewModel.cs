/*
 * Mirrors an attitude model onto a design-time AttitudeIndicator and writes the user's drags on
 * that indicator back to the model. CreateView builds the indicator with every interaction mode
 * enabled. SetProperty then copies model properties onto it, unpacking the Value cluster into Roll
 * (field 0) and Pitch (field 1) and turning colors and brushes into platform brushes. After a view
 * is bound, OnBoundViewChanged hooks RollChanged and PitchChanged. Their handlers react only to
 * user-interaction changes, skip values already stored, and otherwise rebuild the two-field
 * cluster inside a transaction.
 */
using System.Globalization;
using System.Windows.Media;
using AttitudeIndicator = NationalInstruments.Controls.AttitudeIndicator;
using Cluster = NationalInstruments.DataValues.DynamicCluster;
using System.ComponentModel;
using NationalInstruments.Controls;
using NationalInstruments.DataValues;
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
  public class AttitudeViewModel : VisualViewModel
  {
    // The designer's indicator is always editable (its drags set the default value); the model's mode is not applied.
    private const NumericPointerInteractionModes DefaultInteractionMode = AttitudeModel.AllInteractionModes;

    /// <summary>
    /// Create a AttitudeViewModel based on the AttitudeIndicator model
    /// </summary>
    /// <param name="model">Model for the Attitude Indicator</param>
    public AttitudeViewModel(Element model)
      : base(model)
    {
    }

    protected override ResourceUri ForegroundUri
    {
      get
      {
        // Both format arguments are constants, so every call yields the same
        // Resources/FrontPanel/NeutralAttitude path.
        return new ResourceUri(typeof(AttitudeViewModel),
                                                string.Format(CultureInfo.InvariantCulture, "Resources/FrontPanel/{0}", "NeutralAttitude"));
      }
    }

    protected override void SetProperty(PropertySymbol identifier, object value)
    {
      var ai = ProxiedElement as AttitudeIndicator;
      var property = identifier.Name;
      switch (property)
      {
        case "Value":
          // The model value is a cluster with roll at index 0 and pitch at index 1, and both are
          // unboxed as double, so the cluster must hold doubles in that order.
          var aiModelValue = value as ICluster;
          ai.Roll = (double)aiModelValue[0];
          ai.Pitch = (double)aiModelValue[1];
          break;
        case "LowerBackground":
          var lowerBackground = value as SMBrush;
          // A null value or one that is not an SMBrush clears the background.
          ai.LowerBackground = lowerBackground == null ? null : lowerBackground.AsBrush;
          break;
        case "LowerForeground":
          // Foregrounds arrive as a color rather than a brush, so each is wrapped in a solid
          // brush; any value that is not a color clears it.
          ai.LowerForeground = value is SMColor ? (new SMSolidColorBrush((SMColor)value)).AsBrush : null;
          break;
        case "UpperBackground":
          var upperBackground = value as SMBrush;
          ai.UpperBackground = upperBackground == null ? null : upperBackground.AsBrush;
          break;
        case "UpperForeground":
          ai.UpperForeground = value is SMColor ? (new SMSolidColorBrush((SMColor)value)).AsBrush : null;
          break;
        // The model's interaction mode is deliberately not copied, so the view keeps the mode it
        // was given in CreateView.
        case "InteractionMode":
          break;
        default:
          // Properties not handled above fall through to the base view model.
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
        // These subscriptions are the only path from indicator drags back into the model.
        ai.RollChanged += OnAttitudeIndicatorRollChanged;
        ai.PitchChanged += OnAttitudeIndicatorPitchChanged;
      }
    }

    private void OnAttitudeIndicatorPitchChanged(object sender, ValueChangedEventArgs<double> e)
    {
      // Changes whose source is not user interaction are not written back to the model.
      if (e.Source == PropertyChangeSource.UserInteraction)
      {
        var attitudeModel = Model as AttitudeModel;
        var newPitch = e.NewValue;
        var cluster = attitudeModel.Value;
        // An equal value would only open a transaction that changes nothing, so it is skipped.
        if (newPitch != (double)cluster[1])
        {
          using (var transaction = attitudeModel.TransactionManager.BeginTransaction("Update pitch", TransactionPurpose.Other))
          {
            // The cluster is rebuilt rather than edited: roll is kept from the old value and the
            // field names stay Roll and Pitch, so SetProperty reads the same layout. For example,
            // old (10, 5) and new pitch 7 give (10, 7).
            attitudeModel.Value = new Cluster(new[] { "Roll", "Pitch" }, new[] { cluster[0], newPitch });
            transaction.Commit();
          }
        }
      }
    }

    private void OnAttitudeIndicatorRollChanged(object sender, ValueChangedEventArgs<double> e)
    {
      if (e.Source == PropertyChangeSource.UserInteraction)
      {
        var attitudeModel = Model as AttitudeModel;
        var newRoll = e.NewValue;
        var cluster = attitudeModel.Value;
        if (newRoll != (double)cluster[0])
        {
          using (var transaction = attitudeModel.TransactionManager.BeginTransaction("Update roll", TransactionPurpose.Other))
          {
            // Mirror of the pitch handler: old (10, 5) and new roll 12 give (12, 5).
            attitudeModel.Value = new Cluster(new[] { "Roll", "Pitch" }, new[] { newRoll, cluster[1] });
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
      // The mode is fixed here once for the life of the view, because SetProperty ignores
      // InteractionMode.
      var ai = new AttitudeIndicator()
      {
        InteractionMode = DefaultInteractionMode
      };
      return ai;
    }
  }
}
