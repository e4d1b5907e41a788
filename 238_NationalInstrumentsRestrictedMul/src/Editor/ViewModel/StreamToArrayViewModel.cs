/*
 * Gives the stream-to-array node its diagram image and one configuration-pane setting, the array
 * length. The static constructor builds ArrayLengthCommand once and shares it across all
 * instances. The pane shows the command as a UInt32 text box limited to the range 1 through
 * uint.MaxValue. The can-execute handler loads the selected node's current length into the
 * parameter and returns true every time, and the execute handler passes a getter and a setter to a
 * helper that applies the new length as a configuration change.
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
  /// View model for the Stream to Array node
  /// </summary>
  public class StreamToArrayViewModel : NodeViewModel
  {
    #region Commands

    /// <summary>
    /// Command for obtaining the Array Length
    /// </summary>
    public static readonly ICommandEx ArrayLengthCommand;

    #endregion Commands
    
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="StreamToArrayViewModel"/> class.
    /// </summary>
    /// <param name="node">The node.</param>
    public StreamToArrayViewModel(Node node)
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
        // The image is looked up by the key "StreamToArray".
        return ViewModelUtilities.LoadCompositeNodeImage(this, "StreamToArray");
      }
    }

    #region Methods

    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      // The base content comes first; this method adds only the Behavior group holding the length
      // editor.
      base.CreateCommandContent(context);
      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
        {
          // The lower bound is 1, so the editor's range excludes an empty array.
          context.Add(ArrayLengthCommand, new NumericTextBoxFactory(PFTypes.UInt32, new Range<uint>(1, uint.MaxValue)));
        }
      }
    }

    #endregion
    #region Command execution handlers

    private static bool CanExecuteArrayLength(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      // Used to load the current length into the parameter for display; the command is never
      // disabled.
      MultirateCommandHelpers.SetParameterValue<StreamToArray>(parameter, selection, streamToArray =>
                                                                                            streamToArray.ArrayLength);
      return true;
    }

    private static void OnExecuteArrayLength(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      // The helper reads ArrayLength through the getter and writes the new value through the
      // setter.
      MultirateCommandHelpers.TransactConfigurationValueChange<StreamToArray, uint>(parameter, selection,
        streamToArray => streamToArray.ArrayLength,
        (streamToArray, newValue) => streamToArray.ArrayLength = newValue);
    }

    #endregion
    #region Constructors

    static StreamToArrayViewModel()
    {
      // The id is built from the node name and the setting name, keeping it distinct from the
      // max-and-min command.
      ArrayLengthCommand = new ShellSelectionRelayCommand(OnExecuteArrayLength, CanExecuteArrayLength)
                             {
                               LabelTitle = LocalizedStrings.StreamToArrayViewModel_ArrayLengthCommand_Label,
                               UniqueId = GeneralUtilities.GenerateUniqueCommandId("StreamToArray", "ArrayLength")
                             };
    }

    #endregion
  }
}
