using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;

using NationalInstruments.Dfir;


namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
   /// <summary>
   /// Provides support to import VI templates associated with transforms.
   /// </summary>
   public static class TemplateHelper
   {
      /// <summary>
      /// Qualified name of the VI template located within the Native Target compiler plugin 
      /// </summary>
      public static QualifiedName GetNativeTargetTemplateVIName(string viName)
      {
         // Every template resolves under the fixed NI.NativeTarget.Template namespace, so a name
         // like "node_template_Sine.gvi" becomes NI.NativeTarget.Template.node_template_Sine.gvi.
         return new QualifiedName("NI", "NativeTarget", "Template", viName);
      }

      /// <summary>
      /// Creates a method call to the specified VI template node for the specified
      /// node to replace and populate the resulting nodes.
      /// </summary>
      /// <param name="nodeToReplace">Node to be replaced by the method call node.</param>
      /// <param name="template">DfirRoot of the template</param>
      /// <param name="replacementNodes">Resulting replacement nodes of the transformation</param>
      public static void HandleReplacementAsCall(Node nodeToReplace, DfirRoot template, out IEnumerable<Node> replacementNodes)
      {
            // Each terminal of the replaced node is mapped to its template data item, yielding the
            // terminal, its connector pane index and its direction.
            var terminals = nodeToReplace.Terminals.Select(t => {
                var dataItem = TerminalToDataAccessorHelper.MapMethodCallTerminalToDataAccessor(t, template).DataItem;
                // Need to disable the AUTO so the incoming type sticks onto the parameter call after creation (could end up with a polymorphic type).
                dataItem.AdaptToDiagramType = false;
                // Forcing the data item to the terminal's type makes the call's parameters take
                // the caller's types.
                dataItem.DataType = t.DataType;
                return Tuple.Create(t, dataItem.ConnectorPaneIndex,
                    dataItem.ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.Input ? Direction.Input : Direction.Output);
            }).ToList();

            // The call is created only after all data items are retyped, so its terminals are
            // built from the updated types.
            var methodCall = MethodCall.Create(nodeToReplace.ParentDiagram, template);
            // Unwired terminals are skipped; only existing wires move from the old node to the
            // matching call terminal.
            terminals.Where(tm => tm.Item1.IsConnected).ForEach(oldTerminalMapping => 
            {
                var call = methodCall.GetTerminalFromCallIndex(oldTerminalMapping.Item2, oldTerminalMapping.Item3);
                oldTerminalMapping.Item1.ReconnectTo(call);
            });

            replacementNodes = new[] { methodCall };
      }

      /// <summary>
      /// Inlines the specified VI template in place of the specified node: the node's wires go to a call of the
      /// template (as <see cref="HandleReplacementAsCall"/> makes it), and the call is replaced by the template's
      /// nodes. The node itself is left unwired for the caller to remove.
      /// </summary>
      /// <param name="nodeToReplace">Node to be replaced by the template's nodes.</param>
      /// <param name="template">DfirRoot of the template</param>
      /// <param name="replacementNodes">Resulting replacement nodes of the transformation</param>
      public static void HandleInline(Node nodeToReplace, DfirRoot template, out IEnumerable<Node> replacementNodes)
      {
            // Written new (the VI-template node decomposition calls it beside HandleReplacementAsCall).
            HandleReplacementAsCall(nodeToReplace, template, out var callNodes);
            var methodCall = callNodes.Single();
            replacementNodes = NationalInstruments.Dfir.Transforms.InlineSubroutineTransform.ReplaceNodeWithSubroutine(methodCall, template, methodCall.ParentDiagram).ToList();
      }
   }
}
