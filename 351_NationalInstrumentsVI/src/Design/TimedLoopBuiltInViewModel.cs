using System.Collections.Generic;
using System.Windows;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// View Model for the Timed Loop Built In border node.
  /// </summary>
  public class TimedLoopBuiltInViewModel : BorderNodeViewModel
  {
    /// <summary>
    /// Initializes a new instance of the TimedLoopBuiltInViewModel class.
    /// </summary>
    /// <param name="element">Element being converted to a view model.</param>
    public TimedLoopBuiltInViewModel(TimedLoopBuiltIn element)
        : base(element)
    {
    }

    /// <summary>
    /// Gets the TimedLoopBuiltIn.
    /// </summary>
    public TimedLoopBuiltIn TimedLoopBuiltIn
    {
      get { return (TimedLoopBuiltIn)Element; }
    }

    /// <summary>
    /// Gets the current RenderData for this node.
    /// </summary>
    public override IEnumerable<RenderData> RenderData
    {
      get
      {
        // The four-pixel slicing keeps the corners fixed while the background stretches vertically
        // to fill the border node.
        var background = new ViewModelImageData(this)
        {
          ImageUri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/TimedLoopBuiltInBackground"),
          Slicing = new Thickness(4, 4, 4, 4),
          HorizontalAlignment = HorizontalAlignment.Center,
          VerticalAlignment = VerticalAlignment.Stretch
        };
        // This returns only the background. Derived border nodes append their own glyph on top of
        // it.
        return background.ToReadOnlyList();
      }
    }

    /// <summary>
    /// Gets a value indicating whether the front border node is reparentable.
    /// </summary>
    public override bool Reparentable
    {
      get
      {
        // The node is tied to its timed loop and cannot be moved to another structure.
        return false;
      }
    }

    /// <see cref="IEditorBindings.SupportsTerminalConfiguration"/>
    public override bool SupportsTerminalConfiguration
    {
      get { return true; }
    }

    /// <inheritdoc />
    public override void CreateContextHelpServicesForTerminal(TerminalViewModel terminal)
    {
      base.CreateContextHelpServicesForTerminal(terminal);
      // Passing true makes the help service for this node's terminals use the terminal-specific
      // variant.
      terminal.SetService<IContextHelpInfoService>(new TerminalContextHelpInfoService(terminal, true));
    }

    /// <inheritdoc />
    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);
      using (context.AddConfigurationPaneContent())
      {
        // The wrap panel layout lets both help commands sit side by side in the configuration
        // pane.
        using (context.AddGroup(ConfigurationPaneCommands.DocumentationGroupCommand, WrapPanelLayoutFactory.ForConfigurationPane))
        {
          context.Add(HelpCommonHelpers.ContextHelpNoToggleCommand);
          context.Add(HelpCommonHelpers.ReferenceHelpCommand);
        }
      }
    }
  }
}
