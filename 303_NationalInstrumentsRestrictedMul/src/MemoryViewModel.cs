/*
 * The view model for a memory node chooses the node's foreground image from its execution order
 * and stretches the image to fill the node. It adds a Configure group to the command content and
 * binds double-click to the same configuration handler. That handler opens a configuration dialog
 * inside a transaction and commits the transaction only when the dialog returns true; otherwise
 * the transaction is disposed without a commit.
 */
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Dialogs;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
   /// <summary>
   /// The MemoryViewModel is used to override the source model defaults
   /// </summary>
   public class MemoryViewModel : NodeViewModel
   {
      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="node"></param>
      public MemoryViewModel(NationalInstruments.SourceModel.Node node) : base(node) { }

      /// <summary>
      /// An explicit cast, so a model of another non-null type throws InvalidCastException.
      /// </summary>
      private MemoryNode MemoryNode
      {
         get
         {
            return (MemoryNode)Model;
         }
      }

      /// <summary>
      /// Gets the render data for the view elements. Layers are rendered back to front.
      /// </summary>
      public override IEnumerable<RenderData> RenderData
      {
         get
         {
            return ViewModelUtilities.LoadCompositeNodeImage(
               this,
               ForegroundUri,
               (nodeImage) =>
               {
                  // Stretch alignment together with Fill scales the image to the node's bounds and
                  // ignores its aspect ratio.
                  nodeImage.VerticalAlignment = VerticalAlignment.Stretch;
                  nodeImage.HorizontalAlignment = HorizontalAlignment.Stretch;
                  nodeImage.Stretch = System.Windows.Media.Stretch.Fill;
               });
         }
      }

      protected override NationalInstruments.SourceModel.ResourceUri ForegroundUri
      {
         get
         {
            string uriString = null;
            // Only WriteBeforeRead and Simultaneous get their own images. ReadBeforeWrite,
            // ReadOperationFirst and any other value fall to the default, so ReadOperationFirst
            // yields "Resources/MemoryReadBeforeWrite".
            switch (MemoryNode.ExecutionOrder)
            {
               case ExecutionOrder.WriteBeforeRead:
                  uriString = "MemoryWriteBeforeRead";
                  break;
               case ExecutionOrder.Simultaneous:
                  uriString = "MemorySimultaneous";
                  break;
               default:
                  uriString = "MemoryReadBeforeWrite";
                  break;
            }
            return new NationalInstruments.SourceModel.ResourceUri(typeof(MemoryViewModel), "Resources/" + uriString);
         }
      }

      /// <summary>
      /// Creates the shell command.  Subclasses should overwrite this method and explicitly call it rather than creating their own commands.
      /// </summary>
      /// <param name="context">The shell command context</param>
      public override void CreateCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
      {
         base.CreateCommandContent(context);

         // The Configure group calls the same handler that double-click uses, so both paths behave
         // identically.
         ViewModelUtilities.AddConfigureGroup(context, HandleConfigureCommand);
      }


      /// <summary>
      /// Gets the command bindings.
      /// </summary>
      /// <value>The command bindings.</value>
      protected override IEnumerable<CommandBinding> CommandBindings
      {
         get
         {
            // The base bindings come first, and the double-click binding is appended after them.
            foreach (CommandBinding commandBinding in base.CommandBindings)
            {
               yield return commandBinding;
            }

            yield return new CommandBinding(ShellCommands.DoubleClick, HandleDoubleClick);
         }
      }
      private void HandleDoubleClick(object sender, ExecutedRoutedEventArgs e)
      {
         HandleConfigureCommand();
      }

      private void HandleConfigureCommand()
      {
         // Without a view there is nothing to own the dialog, so the command does nothing.
         if (View == null)
         {
            return;
         }

         IConfigurableNodeDialogViewModel viewModel = new MemoryConfigDialogViewModel(MemoryNode);

         // The transaction is opened before the dialog is shown, so edits the dialog view model
         // makes to the node fall inside it.
         using (NationalInstruments.SourceModel.IActiveTransaction transaction = ((NationalInstruments.SourceModel.Element)Model).TransactionManager.BeginTransaction("Memory Node Configuration"))
         {
            if (ConcreteConfigurableNodeDialogService.Instance.ShowConfigDialog(View, viewModel))
            {
               // The commit happens only on accept, and the command content is then refreshed so
               // it reflects the new settings.
               transaction.Commit();
               DocumentEditor.EditSite.RefreshCommandContent();
            }
         }
      }
   }
}
