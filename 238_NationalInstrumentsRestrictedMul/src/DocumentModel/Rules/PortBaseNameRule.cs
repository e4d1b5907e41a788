/*
 * Keeps port names unique within their diagram model and copied into their labels. When a port is
 * inserted on a diagram, it gets a visible bottom label if it has none, and its name is made
 * unique. When a diagram label's text changes, the attached port, if any, is renamed from that
 * text. Both paths share one helper that normalizes the text and resolves clashes against the
 * model's ports.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using UniqueNameHelpers = NationalInstruments.SourceModel.UniqueNameHelpers;

namespace NationalInstruments.Restricted.MultirateDiagram.DocumentModel.Rules
{
   public class PortBaseNameRule : BatchRule
   {
      /// <inheritdoc />
      protected override void Execute(TransactionItem item, IRuleExecuteContext context)
      {
         var ports = item.AsOwnerChange<PortBase, Diagram>();
         if (ports.IsValid && ports.ChangeType == OwnerComponentChangeType.Insert)
         {
            var port = ports.Component;
            // A port arriving without a label gets one shown below it before the name is copied
            // into the label text.
            if (port.Label == null)
            {
               port.SetLabelPosition(LabelPosition.Bottom);
               port.SetLabelVisible(true);
            }
            port.Name = GetUniqueName(port, port.Name);
            port.Label.Text = port.Name;
         }

         var portName = item.AsPropertyChange(_textNameProperty);

         if (portName.IsValid)
         {
            var label = portName.TargetElement;
            // A label not attached to a port yields null here, which UpdatePortName ignores.
            UpdatePortName(label.AttachedTo as PortBase, label.Text);
         }
      }

      public static void UpdatePortName(PortBase portBase, string newName)
      {
         if (portBase != null)
         {
            portBase.Name = GetUniqueName(portBase, newName);
            portBase.Label.Text = portBase.Name;
         }
      }

      /// <inheritdoc />
      public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
      {
         return context.IsRootElementUnsetOrMatches<Diagram>() ? ModelBatchRuleExecuteLevels.Local : ModelBatchRuleExecuteLevels.None;
      }

      private static string GetUniqueName(PortBase portBase, string newName)
      {
         // A backslash followed by a space becomes a plain space, then surrounding whitespace is
         // trimmed, so the text Gain\ 2 with padding around it becomes Gain 2.
         newName = newName.Replace("\\ ", " ").Trim();
         var dspDiagramModel = portBase.GetFirstAncestorOfType<DspDiagramModel>();
         // The port itself is excluded, so renaming a port to its current name leaves it
         // unchanged.
         var containsSameName = dspDiagramModel.Ports.Any(port => port != portBase && port.Name == newName);
         // On a clash, the full list of port names, including this port's own current name, is
         // passed to CreateUniqueName.
         return containsSameName ? UniqueNameHelpers.CreateUniqueName(dspDiagramModel.Ports.Select(target => target.Name), newName) : newName;
      }

      private static readonly Expression<Func<DiagramLabel, string>> _textNameProperty = label => label.Text;
   }
}
