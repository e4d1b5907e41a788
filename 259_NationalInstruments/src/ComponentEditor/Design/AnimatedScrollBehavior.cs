namespace NationalInstruments.ComponentEditor.Design
{
  #region using
  using NationalInstruments.Core;
  using NationalInstruments.Composition;
  using NationalInstruments.Controls.Shell;
  using NationalInstruments.Shell;
  using System;
  using System.Globalization;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media.Animation;
  #endregion

  /// <summary>
  /// Set attached properties for animated scrollbehavior
  /// </summary>
  internal static class AnimatedScrollBehavior
  {
    /// <summary>
    /// ScrollViewer.VerticalOffset is read-only and cannot be animated. This attached property is
    /// animated instead and forwards each value to ScrollToVerticalOffset. On elements other than a
    /// ScrollViewer the value is stored but does nothing.
    /// </summary>
    public static readonly DependencyProperty VerticalOffsetProperty = DependencyProperty.RegisterAttached(
      "VerticalOffset",
      typeof(double),
      typeof(AnimatedScrollBehavior),
      new UIPropertyMetadata(0.0, OnVerticalOffsetChanged));

    /// <summary>
    /// Gets easing mode
    /// </summary>
    private static EasingMode EasingMode { get; set; } = EasingMode.EaseOut;

    /// <summary>
    /// Gets easing power
    /// </summary>
    private static int EasingPower { get; set; } = 3;

    /// <summary>
    /// Gets or sets easing mode 
    /// </summary>
    internal static readonly ShellRelayCommand EasingModeCommand =
      new ShellRelayCommand(ExecuteEasingMode, CanExecuteEasingMode)
      {
        UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + nameof(EasingMode),
        LabelTitle = "Easing mode",
      };

    /// <summary>
    /// Gets or sets scrolling easing power which gives more weight to animation scrolling or not 
    /// </summary>
    internal static readonly ShellRelayCommand EasingPowerCommand =
      new ShellRelayCommand(ExecuteEasingPower, CanExecuteEasingPower)
      {
        UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + nameof(EasingPower),
        LabelTitle = "Easing power",
      };

    /// <summary>
    /// Sets vertical offset
    /// </summary>
    /// <param name="target">target frameworkelement</param>
    /// <param name="value">value</param>
    public static void SetVerticalOffset(FrameworkElement target, double value)
    {
      target.SetValue(VerticalOffsetProperty, value);
    }

    /// <summary>
    /// Gets vertical offset
    /// </summary>
    /// <param name="target">target frameworkelement</param>
    public static double GetVerticalOffset(FrameworkElement target)
    {
      return (double)target.GetValue(VerticalOffsetProperty);
    }

    /// <summary>
    /// Called when vertical offset changed
    /// </summary>
    /// <param name="target">target dependency object</param>
    /// <param name="e">dependencypropertychangedargs</param>
    private static void OnVerticalOffsetChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
    {
      (target as ScrollViewer)?.ScrollToVerticalOffset((double)e.NewValue);
    }

    /// <summary>
    /// Smooth scroll to the anchor, and if we click on the same Anchor again, it will stay in the same place as it does without smooth scrolling
    /// </summary>
    /// <param name="scrollViewer">Scrollviewer</param>
    /// <param name="offset">offset</param>
    public static void AnimateScrollToPosition(ScrollViewer scrollViewer, Point offset)
    {
      // The offset is relative, so the animation runs from the current position to the current
      // position plus offset.Y. For example, at 300 with a target 120 px down it goes 300 to 420.
      // Clicking the same anchor again gives 0, so From equals To and nothing moves.
      DoubleAnimation doubleAnimation = new DoubleAnimation()
      {
        From = scrollViewer.VerticalOffset,
        To = scrollViewer.VerticalOffset + offset.Y,
        Duration = GetDurationForScrollDistance(offset),
        EasingFunction = new PowerEase
        {
          Power = EasingPower,
          EasingMode = AnimatedScrollBehavior.EasingMode
        }
      };
      // Begin uses the default SnapshotAndReplace handoff, so a new click replaces an animation
      // still running on the same property.
      Storyboard storyboard = new Storyboard();
      storyboard.Children.Add(doubleAnimation);
      Storyboard.SetTarget(doubleAnimation, scrollViewer);
      Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(VerticalOffsetProperty));
      storyboard.Begin();
    }

    /// <summary>
    /// Gets scrolling duration
    /// </summary>
    /// <param name="offset">offset</param>
    private static Duration GetDurationForScrollDistance(SMPoint offset)
    {
      // Uses the absolute distance, so upward and downward scrolls take the same time. Up to 500
      // px takes 100 ms, up to 1000 px takes 250 ms, and anything longer takes 500 ms; for
      // example, -700 takes 250 ms.
      if (Math.Abs(offset.Y) <= 500)
      {
        return new Duration(new TimeSpan(0, 0, 0, 0, 100));
      }
      if (Math.Abs(offset.Y) <= 1000)
      {
        return new Duration(new TimeSpan(0, 0, 0, 0, 250));
      }
      return new Duration(new TimeSpan(0, 0, 0, 0, 500));
    }

    /// <summary>
    /// Can execute easing mode
    /// </summary>
    /// <param name="parameter">command parameter</param>
    /// <param name="host">composition host</param>
    /// <param name="site">documenteditsite</param>
    private static bool CanExecuteEasingMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
    {
      // The cast throws if the parameter is not an IChoiceCommandParameter. The choices are
      // refilled on every query and the command is always enabled.
      IChoiceCommandParameter choiceParameter = (IChoiceCommandParameter)parameter;
      // One choice per EasingMode value, labelled with the enum name.
      choiceParameter.Choices =
        Enum.GetValues(typeof(EasingMode)).Cast<EasingMode>()
        .Select(e => new ChoiceCommandParameterChoice(
          e, //data
          null, //icon
          e.ToString())); //label title
      // Selects the current setting so the list shows what is in use.
      choiceParameter.Chosen = EasingMode;
      return true;
    }

    /// <summary>
    /// Execute easing mode
    /// </summary>
    /// <param name="parameter">command parameter</param>
    /// <param name="host">composition host</param>
    /// <param name="site">documenteditsite</param>
    private static void ExecuteEasingMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
    {
      // The unboxing cast needs Chosen to hold an EasingMode, which the choices supply. The new
      // mode applies from the next scroll, because a running animation keeps its own ease.
      EasingMode = (EasingMode)((IChoiceCommandParameter)parameter).Chosen;
    }

    /// <summary>
    /// Can execute easing power
    /// </summary>
    /// <param name="parameter">command parameter</param>
    /// <param name="host">composition host</param>
    /// <param name="site">documenteditsite</param>
    private static bool CanExecuteEasingPower(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
    {
      IChoiceCommandParameter choiceParameter = (IChoiceCommandParameter)parameter;
      // Powers 1 to 5, labelled with invariant culture so the digits do not vary by locale.
      choiceParameter.Choices =
        new int[] { 1, 2, 3, 4, 5 }.Select(e => new ChoiceCommandParameterChoice(
          e, //data
          null, //icon
          e.ToString(CultureInfo.InvariantCulture))); //label title
      choiceParameter.Chosen = EasingPower;
      return true;
    }

    /// <summary>
    /// Execute easing power
    /// </summary>
    /// <param name="parameter">command parameter</param>
    /// <param name="host">composition host</param>
    /// <param name="site">documenteditsite</param>
    private static void ExecuteEasingPower(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
    {
      // Chosen must hold a boxed int. The new power applies from the next scroll only.
      EasingPower = (int)((IChoiceCommandParameter)parameter).Chosen;
    }
  }
}
