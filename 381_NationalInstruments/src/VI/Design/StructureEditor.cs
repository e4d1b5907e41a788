using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Shell;
namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Base class for structure view models offering auto grow and remove structure commands.
    /// </summary>
    public class StructureEditor : StructureViewModel
    {
        /// <summary>
        /// Command for removing the structure.
        /// </summary>
        public static readonly ICommandEx RemoveStructureCommand;

        /// <summary>
        /// Command for auto grow property.
        /// </summary>
        public ICommandEx AutoGrowCommand { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StructureEditor"/> class.
        /// </summary>
        public StructureEditor(Structure element)
            : base(element)
        {
            // Built per instance, not static, because its handlers are virtual and bound to this
            // editor, so subclasses can change the behaviour.
            AutoGrowCommand = new ShellSelectionRelayCommand(HandleAutoGrow, HandleCanAutoGrow)
            {
                UniqueId = "StructureEditor.AutoGrowCommand",
                LabelTitle = LocalizedStrings.StructureEditor_AutoGrowCommandName,
                UIType = "checkBox",
                Weight = 3.1
            };
        }

        /// <summary>
        /// Gets or sets the AutoGrow property.
        /// </summary>
        public bool AutoGrow
        {
            get
            {
                // The nullable value from the selected model is mapped through ConvertToDefault to
                // a plain bool.
                return ConvertToDefault((bool?)GetProperty<Structure>(m => m.AutoGrow));
            }

            set
            {
                // One transaction so the change across all models undoes as one step.
                using (var transaction = TransactionManager.BeginTransaction("Auto Grow"))
                {
                    Execute<Structure>((model) =>
                    {
                        model.AutoGrow = value;
                    });
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the foreground image resource URI.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The image is chosen by the model's concrete type name, so each structure type
                // needs a resource of that exact name.
                return new ResourceUri(GetType(), "Design/Resources/" + Element.GetType().Name);
            }
        }

        /// <summary>
        /// Remove the structure.
        /// </summary>
        public void RemoveStructure()
        {
            using (var transaction = TransactionManager.BeginTransaction("Remove structure."))
            {
                // Moves the structure's contents to the parent diagram, so removing the loop keeps
                // the code inside it.
                Execute<Structure>(model => model.TransferToParentDiagram());
                transaction.Commit();
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == "AutoGrow")
            {
                NotifyPropertyChanged("AutoGrow");
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
            {
                context.Add(AutoGrowCommand);
            }
        }

        /// <summary>
        /// Called when context menu event occurs.
        /// </summary>
        /// <param name="args">The exposed routed event args.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // Only the structure itself, not tunnels or frames inside it, adds the remove entry.
            if (DesignerContextMenuSupport.GetBindingKeywords(args).Contains("Editing") && args.ViewModelSource == this)
            {
                // 'ViewModelSource == this' exempts tunnel and frame view models.
                args.Add(new ShellCommandInstance(RemoveStructureCommand)
                {
                    LabelTitle = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.StructureEditor_RemoveStructureCommandNameFormat, Name),
                    SmallImageSource = null
                });
                args.Add(CommandHelpers.CreateAdjacentSeparator(RemoveStructureCommand, true));
            }
        }

        #region Remove Structure Command Handlers

        /// <summary>
        /// Static constructor because the command needs resource loading and menu parents, not just
        /// constant fields.
        /// </summary>
        static StructureEditor()
        {
            RemoveStructureCommand = new ShellSelectionRelayCommand(HandleRemoveStructure)
            {
                UniqueId = "StructureEditor.RemoveStructureCommand",
                LabelTitle = "Remove Structure",
                SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/RemoveWhileLoop_32x32.png"),
                LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/RemoveWhileLoop_32x32.png"),
                MenuParent = VIDiagramNodeCommands.LoopMenu,
                PopupMenuParent = MenuPathCommands.RootMenu,
                Weight = 0.3
            };
        }

        /// <summary>
        /// Handles when the remove structure command is invoked.
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        /// <param name="selection">Selection.</param>
        /// <param name="host">Host.</param>
        /// <param name="site">Site.</param>
        private static void HandleRemoveStructure(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected structure is removed, even when several are selected.
            StructureEditor editor = selection.OfType<StructureEditor>().FirstOrDefault();
            if (editor != null)
            {
                editor.RemoveStructure();
            }
        }
        #endregion

        #region Auto Grow Command Handlers

        /// <summary>
        /// Handles the can execute auto grow command.
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        /// <param name="selection">Selection.</param>
        /// <param name="host">Host.</param>
        /// <param name="site">Site.</param>
        /// <returns>Always true.</returns>
        protected virtual bool HandleCanAutoGrow(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ICheckableCommandParameter param = parameter as ICheckableCommandParameter;
            if (param != null)
            {
                // The command is checked if auto grow is on for all items in the selection.
                param.IsChecked = selection.OfType<StructureEditor>().All(vm => vm.ConvertToDefault(vm.AutoGrow));
            }
            // Always enabled; only the check state depends on the selection.
            return true;
        }

        /// <summary>
        /// Handles the the auto grow command is invoked.
        /// </summary>
        /// <param name="parameter">Parameter.</param>
        /// <param name="selection">Selection.</param>
        /// <param name="host">Host.</param>
        /// <param name="site">Site.</param>
        protected virtual void HandleAutoGrow(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Each structure is flipped on its own, so a mixed selection stays mixed rather than
            // all being set to one value.
            selection.OfType<StructureEditor>().ForEach(vm => vm.AutoGrow = !vm.ConvertToDefault(vm.AutoGrow));
        }
        #endregion
    }
}
