/*
 * Adds data comms right-rail commands for a VI document selection. It builds a right-rail model
 * from the selection and, when one applies, lets that model fill the command context.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Shell;
namespace NationalInstruments.Restricted.DataComms.VI.Design
{
   [ExportPushCommandContent]
   [BindsToKeyword("VIDocument", "http://www.ni.com/LabVIEW.VI")]
   internal class ResourceContentProvider : PushCommandContent
   {
      public override void CreateCommandContentForElement(NationalInstruments.Core.ICommandPresentationContext context)
      {
         // Null when the selection is not exactly one supported element, so no content is added.
         var rightRailModel = DataCommsRightRailBaseModel.Create(context.Selection);
         rightRailModel?.PopulateContext(context);
      }
   }
}
