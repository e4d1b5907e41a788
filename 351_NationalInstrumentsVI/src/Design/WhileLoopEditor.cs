/*
 * Edits a while loop on a VI diagram and offers one extra action, replacing it with a for loop.
 * The shared command is built once in the static constructor. It appears in the context menu only
 * in editing mode, and only for this editor itself. Running it takes the first selected while-loop
 * editor and converts its model inside a committed transaction. The configuration pane gets a
 * Behavior group with a radio group of stop and continue choices. The foreground nine-grid artwork
 * is also adjusted.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using Thickness = System.Windows.Thickness;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Presents a <see cref="WhileLoop"/> instance for interaction and editing.
    /// </summary>
    public class WhileLoopEditor : LoopEditor
    {
        /// <summary>
        /// Assigned once in the static constructor and shared by every instance; it is not tied to
        /// any editor until it runs against the current selection.
        /// </summary>
        public static readonly ICommandEx ReplaceWithForLoopCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="WhileLoopEditor"/> class
        /// for the specified <see cref="WhileLoop"/>.
        /// </summary>
        /// <param name="loop"></param>
        public WhileLoopEditor(VI.SourceModel.WhileLoop loop) : base(loop)
        {
        }

        /// <summary>
        /// Gets the artwork for the editor's foreground.
        /// </summary>
        /// <remarks>
        /// The <see cref="WhileLoopEditor"/> lets the underlying nine grid extend 5 pixels beyond its borders
        /// on top and bottom.
        /// </remarks>
        public override NineGridData ForegroundImageData
        {
            get
            {
                NineGridData data = base.ForegroundImageData;
                // The Thickness values are left, top, right, bottom, so only the top and bottom
                // edges are pushed outward.
                data.Margin = new Thickness(0, -5, 0, -5);
                // Left and right slices are 34 and top and bottom slices are 20, in the same left,
                // top, right, bottom order.
                data.Slicing = new Thickness(34, 20, 34, 20);
                data.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                data.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                return data;
            }
        }

        /// <summary>
        /// Gets the represented <see cref="WhileLoop"/>.
        /// </summary>
        public VI.SourceModel.WhileLoop WhileLoop => (VI.SourceModel.WhileLoop)Element;

        /// <inheritdoc />
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);
            // WhileLoop is just a cast of Element, so a change to Element is re-raised under the
            // WhileLoop name for bindings that use it.
            if (name == "Element")
            {
                NotifyPropertyChanged("WhileLoop");
            }
        }

        private static bool HandleCanReplaceWithForLoop(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The command is always enabled; whether a while loop is actually selected is checked
            // only when it runs.
            return true;
        }

        private static void HandleReplaceWithForLoop(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // If several loops are selected, only the first while-loop editor is converted; with
            // none, nothing happens.
            WhileLoopEditor loop = selection.OfType<WhileLoopEditor>().FirstOrDefault();
            loop?.ProcessReplaceWithForLoop();
        }

        /// <summary>
        /// Converts this while loop to a for loop.
        /// </summary>
        public void ProcessReplaceWithForLoop()
        {
            // The conversion runs as one model-change transaction. Commit is reached only if the
            // conversion returns without throwing; otherwise the transaction is disposed
            // uncommitted.
            using (IActiveTransaction transaction = TransactionManager.BeginTransaction("ReplaceWithForLoop", TransactionPurpose.ModelChange))
            {
                Execute<VI.SourceModel.WhileLoop>(model => model.ConvertToForLoop());
                transaction.Commit();
            }
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // Requiring ViewModelSource to be this editor keeps the entry off menus raised for
            // elements nested inside the loop.
            if (args.CurrentKeywords.Contains((BindingKeyword)"Editing") && args.ViewModelSource == this)
            {
                args.Add(ReplaceWithForLoopCommand);
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            // Configuration
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The radio-group layout shows the stop and continue commands as a single pair
                    // of alternatives in the pane.
                    using (context.AddGroup(StopTerminalGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(LoopStopCommand);
                        context.Add(LoopContinueCommand);
                    }
                }
            }
        }

        static WhileLoopEditor()
        {
            // The selection relay command passes the current selection to both handlers, which is
            // how the static command finds the editor it acts on.
            ICommandEx command = new ShellSelectionRelayCommand(HandleReplaceWithForLoop, HandleCanReplaceWithForLoop)
            {
                UniqueId = "WhileLoopEditor.ReplaceWithForLoopCommand",
                LabelTitle = VI.Resources.LocalizedStrings.WhileLoopEditor_ReplaceWithForLoop
            };
            ReplaceWithForLoopCommand = command;
        }
    }
}
