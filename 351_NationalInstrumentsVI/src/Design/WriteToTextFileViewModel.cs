/*
 * Acts as the view-model for a WriteToTextFile node and exposes its ConvertEndOfLine flag as a
 * checkbox command. The command appears in the Behavior group of the configuration pane and in the
 * editing context menu. Its can-execute handler reports the checked state of the selection. The
 * execute handler sets the flag on every selected text-file view-model inside one transaction.
 * When the model reports a ConvertEndOfLine change, notifications fire and rendering is
 * invalidated, so RenderData picks the image that matches the flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
#pragma warning disable CA1010
{
    /// <summary>
    /// The view-model for the WriteToTextFile node.
    /// </summary>
    public sealed class WriteToTextFileViewModel : NodeViewModel
#pragma warning restore CA1010
    {
        /// <summary />
        public WriteToTextFileViewModel(WriteToTextFile element) : base(element)
        {
        }

        /// <summary />
        protected override ResourceUri ForegroundUri
        {
            // The foreground image is resolved relative to the VIModelResources assembly, while
            // RenderData below resolves its images relative to VIResourceKey.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/WriteToTextFile"); }
        }

        /// <summary>
        /// Returns the render data for the view-model.
        /// </summary>
        /// <remarks>This is the primary way you should render a view-model.
        /// </remarks>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // A stock primitive rectangle comes first, then the icon image.
                yield return StockAssets.GetPrimitiveRectangle(this);
                var renderData = new ViewModelImageData(this);
                // The image name gets a "ConvertEOL" suffix only when the flag is set.
                if (ConvertEndOfLine)
                {
                    renderData.ImageUri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/WriteToTextFileConvertEOL");
                }
                else
                {
                    renderData.ImageUri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/WriteToTextFile");
                }

                yield return renderData;
            }
        }

        /// <summary>The model being viewed.</summary>
        public WriteToTextFile WriteToTextFileNode
        {
            get
            {
                // The cast holds for the element passed to the constructor, which only accepts a
                // WriteToTextFile.
                return (WriteToTextFile)Element;
            }
        }

        /// <summary>
        /// Creates the command content.
        /// </summary>
        /// <param name="context">The command preseneation context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The command is added without a factory, so its checkBox UIType decides how
                    // it is shown.
                    context.Add(SetConvertEndOfLineCommand);
                }
            }
        }

        /// <summary>Used by the framework to create the context menu. Use args to add a command to the context menu.</summary>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // The command is added only in editing menus that were opened on this view-model, not
            // in menus raised from another source.
            if (args.CurrentKeywords.Contains(BindingKeyword.Editing) &&
                args.ViewModelSource == this)
            {
                args.Add(SetConvertEndOfLineCommand);
            }
        }

        /// <summary>
        /// The ConvertEndOfLine property value.
        /// </summary>
        public bool ConvertEndOfLine
        {
            // GetProperty returns an object, which is unboxed to bool here.
            get { return (bool)GetProperty<WriteToTextFile>(e => e.ConvertEndOfLine); }
            set
            {
                // The setter opens its own User transaction even when it is called from
                // OnSetConvertEOL inside the outer one.
                using (var trans = TransactionManager.BeginTransaction("Set ConvertEOL", TransactionPurpose.User))
                {
                    Execute<WriteToTextFile>(model => model.ConvertEndOfLine = value);
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// The ConvertEndOfLineSmallImage property value.
        /// </summary>
        public ImageSource ConvertEndOfLineSmallImage
        {
            get
            {
                return SetConvertEndOfLineCommand.SmallImageSource;
            }
        }

        /// <summary>Called when the Model property is modified.</summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == nameof(ConvertEndOfLine))
            {
                // The same property name is raised again for bindings on this view-model.
                NotifyPropertyChanged(propertyName);
                InvalidateRender();
            }
        }

        private static void OnSetConvertEOL(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var vms = selection.OfType<WriteToTextFileViewModel>().WhereNotNull();
            if (vms.Any())
            {
                // Only a checked state of true turns every selected node off; when the helper
                // returns false or null, every selected node is turned on.
                var firstChecked = CommandHelpers.GetCheckedState<WriteToTextFileViewModel>(vms, (vm) => vm != null && vm.ConvertEndOfLine);
                var setChecked = firstChecked.HasValue && firstChecked.Value;

                // The transaction comes from the first view-model's manager and wraps the writes
                // to all selected nodes.
                using (var trans = vms.First().TransactionManager.BeginTransaction("Set ConvertEOL", TransactionPurpose.User))
                {
                    vms.ForEach(vm => vm.ConvertEndOfLine = !setChecked);
                    trans.Commit();
                }
            }
        }

        private static bool OnCanSetConvertEOL(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The checked state is set only for checkable parameters, and the method returns true
            // in every case.
            var checkedCommand = parameter as ICheckableCommandParameter;
            if (checkedCommand != null)
            {
                checkedCommand.IsChecked = CommandHelpers.GetCheckedState
                    <WriteToTextFileViewModel>(selection.OfType<WriteToTextFileViewModel>(),
                    (vm) => vm != null && vm.ConvertEndOfLine);
            }
            return true;
        }

        /// <summary>
        /// SetConvertEndOfLine Command
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetConvertEndOfLineCommand = new ShellSelectionRelayCommand(OnSetConvertEOL, OnCanSetConvertEOL)
        {
            LabelTitle = LocalizedStrings.SetConvertEndOfLineCommandLabel,
            UniqueId = FileDialogViewModel.FileDialogCommandsUniqueIdPrefix + "SetConvertEndOfLineCommand",
            UIType = "checkBox"
        };
    }
}
