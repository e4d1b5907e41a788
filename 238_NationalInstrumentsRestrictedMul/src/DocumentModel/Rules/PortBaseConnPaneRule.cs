/*
 * Keeps a diagram model's connector pane in step with its diagram. Ports inserted directly on a
 * diagram are added as pane parameters, and when a disable structure is removed from a diagram,
 * pane terminals bound to parameters inside it are unbound. Each transaction item is inspected
 * separately, and the rule runs only when the transaction's root element is unset or a diagram.
 */
using NationalInstruments.Restricted.MultirateDiagram.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace NationalInstruments.Restricted.MultirateDiagram.DocumentModel.Rules
{
   public class PortBaseConnPaneRule : BatchRule
   {
      /// <summary>
      /// Construct the port base connector pane.
      /// </summary>
      /// <param name="dspDiagramModel">Contains the connector pane that gets updated.</param>
      public PortBaseConnPaneRule(DspDiagramModel dspDiagramModel)
      {
         // The model must also be a FunctionDefinition, because Execute casts it to reach its
         // connector pane.
         _dspDiagramModel = dspDiagramModel;
      }

      /// <inheritdoc />
      protected override void Execute(TransactionItem item, IRuleExecuteContext context)
      {
         // Only an insert of a PortBase whose owner is a Diagram counts here.
         var ports = item.AsOwnerChange<PortBase, Diagram>();
         if (ports.IsValid && ports.ChangeType == OwnerComponentChangeType.Insert)
         {
            ((FunctionDefinition)_dspDiagramModel).ConnectorPane.AddParameter(ports.Component);
         }
         var disableStructure = item.AsOwnerChange<DisableStructure, Diagram>();
         if (disableStructure.IsValid && disableStructure.ChangeType == OwnerComponentChangeType.Remove)
         {
            var container = disableStructure.Component;
            // Every descendant implementing IDiagramParameter is searched, so parameters nested at
            // any depth inside the removed structure are handled.
            var parameters = container.GetDescendantsBreadthFirst().OfType<IDiagramParameter>();
            foreach (var parameter in parameters)
            {
               var connPaneTerminal = ((FunctionDefinition)_dspDiagramModel).ConnectorPane.FindTerminalForParameter(parameter);
               if (connPaneTerminal != null)
               {
                 // The terminal stays on the pane; only its parameter link is cleared.
                 connPaneTerminal.Parameter = null;
               }
            }
         }
      }

      /// <inheritdoc />
      public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
      {
         return context.IsRootElementUnsetOrMatches<Diagram>() ? ModelBatchRuleExecuteLevels.Local : ModelBatchRuleExecuteLevels.None;
      }

      private readonly DspDiagramModel _dspDiagramModel;
   }
}
