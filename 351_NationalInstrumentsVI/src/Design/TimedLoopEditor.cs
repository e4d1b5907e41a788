using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// View Model for a timed loop.
  /// </summary>
  public class TimedLoopEditor : LoopEditor
  {
    /// <summary>
    /// Initializes a new instance of the TimedLoopEditor class.
    /// </summary>
    /// <param name="loop">A timed loop model.</param>
    public TimedLoopEditor(TimedLoop loop)
      : base(loop)
    {
    }

    /// <inheritdoc/>
    public override NineGridData ForegroundImageData
    {
      get
      {
        var data = base.ForegroundImageData;
        // The negative top and bottom margins let the image extend five pixels past the loop
        // bounds vertically.
        data.Margin = new System.Windows.Thickness(0, -5, 0, -5);
        // The slicing keeps 64-pixel left and right edges and 24-pixel top and bottom edges
        // unscaled, so only the middle stretches.
        data.Slicing = new System.Windows.Thickness(64, 24, 64, 24);

        data.HorizontalAlignment = HorizontalAlignment.Stretch;
        data.VerticalAlignment = VerticalAlignment.Stretch;
        return data;
      }
    }

    /// <summary>
    /// Notifies the specified property has been changed.
    /// </summary>
    /// <param name="name">The name of the property.</param>
    protected override void NotifyPropertyChanged(string name)
    {
      base.NotifyPropertyChanged(name);
      if (name == "Element")
      {
        // When the element is replaced, bindings to TimedLoop are also told to refresh.
        NotifyPropertyChanged(nameof(TimedLoop));
      }
    }

    /// <inheritdoc/>
    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);
      using (context.AddConfigurationPaneContent())
      {
        // The stop-terminal radio group sits inside the behavior group, so only one stop mode can
        // be chosen.
        using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
        using (context.AddGroup(StopTerminalGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
        {
          context.Add(LoopStopCommand);
          context.Add(LoopContinueCommand);
          context.Add(LoopRunInfinitelyCommand);
        }
      }
    }
  }
}
