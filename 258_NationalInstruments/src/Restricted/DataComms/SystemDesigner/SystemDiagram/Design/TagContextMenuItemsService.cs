/*
 * Supplies the right-click menu items for tag resource elements. It takes the module resource
 * items from the base service and appends Find References with weight 0.5. It also appends the
 * rename-to-custom-label command, relabelled with SystemDiagramConstants.UserRename and given
 * weight 0.7.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.DataComms.SystemModel;
namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
internal class TagContextMenuItemsService : ModuleResourceContextMenuItemsService
{
    protected override IEnumerable<ShellCommandInstance> GetItemsCore(IElementViewModel elementViewModel, ISystemDocumentContent content)
    {
      var findReferences = new ShellCommandInstance(CommonContextMenuCommands.FindReferences) 
      { 
        Weight = 0.5
      
      };
      var rename = new ShellCommandInstance(CommonContextMenuCommands.RenameToCustomLabel)
      {
        LabelTitle = SystemDiagramConstants.UserRename
        , Weight = 0.7
      };
      // Base items stay first in the sequence. The two instances are created anew on each call, so
      // their property settings are not shared between menus.
      return base.GetItemsCore(elementViewModel, content)
        .Concat(new ShellCommandInstance[]
        {
          findReferences,
          rename
        });
    }
}
}
