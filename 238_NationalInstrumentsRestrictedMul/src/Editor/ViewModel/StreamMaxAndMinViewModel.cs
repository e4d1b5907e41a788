/*
 * Gives the stream max-and-min node its diagram image and one configuration-pane setting, the
 * input sample count. The static constructor builds InputSampleCountCommand once for all
 * instances. The pane shows the command as a UInt32 text box limited to the range 2 through
 * uint.MaxValue. When the command is queried, the can-execute handler loads the selected node's
 * current count into the parameter and returns true every time. Executing it hands a getter and a
 * setter for the count to a helper that applies the new value as a configuration change.
 */
using System.Collections.Generic;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using ComponentModel=System.ComponentModel;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
  /// <summary>
  /// View model for the Stream Max and Min node
  /// </summary>
  public class StreamMaxAndMinViewModel : NodeViewModel
  {
    #region Commands

    /// <summary>
    /// Command for obtaining the Input Sample Count
    /// </summary>
    public static readonly ICommandEx InputSampleCountCommand;

    #endregion Commands
    
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="StreamMaxAndMinViewModel"/> class.
    /// </summary>
    /// <param name="node">The node.</param>
    public StreamMaxAndMinViewModel(Node node)
      : base(node)
    {
    }

    #endregion

    // Use the following to fit glyphs to our node.

    /// <inheritdoc />
    public override IEnumerable<RenderData> RenderData
    {
      get
      {
        // The image is looked up by the key "StreamMaxAndMin".
        return ViewModelUtilities.LoadCompositeNodeImage(this, "StreamMaxAndMin");
      }
    }

    #region Methods

    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      // The base content is added first; this method then adds only the Behavior group with the
      // count editor.
      base.CreateCommandContent(context);
      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
        {
          // The lower bound of 2 is the smallest count the editor offers.
          context.Add(InputSampleCountCommand, new NumericTextBoxFactory(PFTypes.UInt32, new Range<uint>(2, uint.MaxValue)));
        }
      }
    }

    #endregion
    #region Command execution handlers

    private static bool CanExecuteInputSampleCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      // Used to fill the parameter with the selected node's current count so the text box displays
      // it; the command itself is never disabled.
      MultirateCommandHelpers.SetParameterValue<StreamMaxAndMin>(parameter, selection, streamMaxAndMin =>
                                                                                            streamMaxAndMin.InputSampleCount);
      return true;
    }

    private static void OnExecuteInputSampleCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      // The getter and the setter passed here are the only ways the helper reads and writes
      // InputSampleCount.
      MultirateCommandHelpers.TransactConfigurationValueChange<StreamMaxAndMin, uint>(parameter, selection,
        streamMaxAndMin => streamMaxAndMin.InputSampleCount,
        (streamMaxAndMin, newValue) => streamMaxAndMin.InputSampleCount = newValue);
    }

    #endregion
    #region Constructors

    static StreamMaxAndMinViewModel()
    {
      // The unique id is built from the node name and the setting name, so each node's commands
      // get distinct ids.
      InputSampleCountCommand = new ShellSelectionRelayCommand(OnExecuteInputSampleCount, CanExecuteInputSampleCount)
                                  {
                                    LabelTitle = LocalizedStrings.StreamMaxAndMinViewModel_InputSampleCountCommand_Label,
                                    UniqueId = GeneralUtilities.GenerateUniqueCommandId("StreamMaxAndMin", "InputSampleCount")
                                  };
    }

    #endregion
  }
}
