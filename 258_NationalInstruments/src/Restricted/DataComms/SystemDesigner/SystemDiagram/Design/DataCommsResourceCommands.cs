/*
 * Declares two static command instances that the configuration pane's right rail uses: a
 * separator, which is a group command, and a data type picker command. The generated half of the
 * partial class supplies their canExecute callbacks. That half also places both commands into the
 * pane when it builds the element group.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
  internal static partial class DataCommsResourceCommands
  {
    // Right rail commands
    [Command(LabelTitle = "_", UIType = "group", UniqueId = "DataCommsResourceCommands.Separator")]
    public static readonly ShellSelectionRelayCommand ElementSubgroupSeparator = new ShellSelectionRelayCommand(
      canExecute: CanExecuteElementSubgroupSeparator);

    /// <summary>
    /// CanSetDataType sets the picker's options on each evaluation. It enables the picker only
    /// while no selected content stores UseInitialValueDefault as false.
    /// </summary>
    [Command]
    public static readonly DataTypeCommand DataTypeCommand = new DataTypeCommand(canExecute: CanSetDataType);
  }
}
