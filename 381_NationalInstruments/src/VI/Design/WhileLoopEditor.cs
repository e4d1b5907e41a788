using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Constraints;
using NationalInstruments.SourceModel.Persistence;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    public class WhileLoopEditor : LoopEditor
    {
        public static readonly ICommandEx ReplaceWithForLoopCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="WhileLoopEditor"/> class.
        /// </summary>
        /// <param name="loop">The source model.</param>
        public WhileLoopEditor(WhileLoop loop) : base(loop)
        {
        }

        /// <summary>
        /// Gets a property for getting the data required to load foreground images
        /// </summary>
        public override NineGridData ForegroundImageData
        {
            // A fresh base value is fetched and altered on every read; margin and slicing are
            // fixed in device-independent units.
            get
            {
                var result = base.ForegroundImageData;
                result.Margin = new Thickness(0.0d, -5.0d, 0.0d, -5.0d);
                // Slicing keeps a 34-unit border on the left and right and a 20-unit border on the
                // top and bottom unscaled, while the centre stretches with the loop.
                result.Slicing = new Thickness(34.0d, 20.0d, 34.0d, 20.0d);
                result.HorizontalAlignment = HorizontalAlignment.Stretch;
                result.VerticalAlignment = VerticalAlignment.Stretch;
                return result;
            }
        }

        /// <summary>
        /// Gets the source model.
        /// </summary>
        public WhileLoop WhileLoop
        {
            get
            {
                return (WhileLoop) Element;
            }
        }

        /// <summary>
        /// Called when [notify property changed].
        /// </summary>
        /// <param name="name">The name.</param>
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);
            // WhileLoop is derived from Element, so a change to Element has to be reported under
            // the typed property name too.
            if (name == "Element")
            {
                NotifyPropertyChanged("WhileLoop");
            }
        }

        private static bool HandleCanReplaceWithForLoop(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The command is always enabled; the execute handler is what skips a selection that
            // holds no while loop.
            return true;
        }

        private static void HandleReplaceWithForLoop(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first while loop in the selection is converted, even when several are
            // selected.
            WhileLoopEditor whileLoop = selection.OfType<WhileLoopEditor>().FirstOrDefault();
            if (null != whileLoop)
            {
                whileLoop.ProcessReplaceWithForLoop();
            }
        }

        /// <summary>
        /// Replaces this while loop node with a for loop node.
        /// </summary>
        public void ProcessReplaceWithForLoop()
        {
            // The conversion runs inside one user transaction, so it can be undone as a single
            // step; leaving the block without Commit discards the change.
            using (var transaction = TransactionManager.BeginTransaction("ReplaceWithForLoop", TransactionPurpose.User))
            {
                Execute<WhileLoop>(model => model.ConvertToForLoop());
                transaction.Commit();
            }
        }

        /// <summary>
        /// Creates the context menu for this view model.
        /// </summary>
        /// <param name="args">The arguments to be used to create the context menu.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // The command is offered only in an editing context, and only when this loop is the
            // element the menu was opened on, not when it is a container of that element.
            if (DesignerContextMenuSupport.GetBindingKeywords(args).Contains("Editing") &&
                (args.ViewModelSource == this))
            {
                args.Add(ReplaceWithForLoopCommand);
            }
        }

        /// <summary>
        /// Creates the command content for this view model.
        /// </summary>
        /// <param name="context">The context in which the panel is being created.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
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
            // The command is built in the static constructor so one shared instance is used by
            // every WhileLoopEditor.
            var ReplaceWithForLoopTemp = new ShellSelectionRelayCommand(HandleReplaceWithForLoop, HandleCanReplaceWithForLoop);
            ReplaceWithForLoopTemp.UniqueId = "WhileLoopEditor.ReplaceWithForLoopCommand";
            ReplaceWithForLoopTemp.LabelTitle = LocalizedStrings.WhileLoopEditor_ReplaceWithForLoop;
            ReplaceWithForLoopCommand = ReplaceWithForLoopTemp;
        }
    }
}
