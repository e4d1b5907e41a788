using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the GetVariantAttribute Primitive.
    /// </summary>   
    public sealed class GetVariantAttributeViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetVariantAttributeViewModel"/> class.
        /// </summary>
        public GetVariantAttributeViewModel(GetVariantAttribute element) : base(element)
        {
        }

        /// <summary>
        /// Gets foreground uri for this node.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // Resolved against VIModelResources, while RenderData below resolves the same path
            // against VIResourceKey, so the image is looked up in two places.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/GetVariantAttribute"); }
        }

        /// <summary>
        /// Get or sets whether the name/value pair list returns all attributes in the variant.
        /// </summary>
        public bool GetAllAttributes
        {
            // Reads through GetProperty so the value comes from the model element; the cast
            // assumes the model always yields a bool.
            get { return (bool)GetProperty<GetVariantAttribute>((e) => e.GetAllAttributes); }
            set
            {
                // Every write is wrapped in its own user-facing transaction so it can be undone as
                // a single step.
                using (var txn = TransactionManager.BeginTransaction("Set GetAllAttributes", TransactionPurpose.UserProgrammatic))
                {
                    // The change is made on the model, not stored here; the view model learns of
                    // it through ModelPropertyChanged.
                    Execute<GetVariantAttribute>((model) => { model.GetAllAttributes = value; });
                    txn.Commit();
                }
            }
        }

        private GetVariantAttribute GetVariantAttributeNode
        {
            get { return Element as GetVariantAttribute; }
        }

        /// <summary>
        /// Gets the render data for this node.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // Yields the primitive rectangle first and the image second, so the image is drawn on
            // top of the shape.
            get
            {
                // Generate the rectangle shape for the Node.
                yield return StockAssets.GetPrimitiveRectangle(this);

                // Generate the Node's foreground content.
                ViewModelImageData node = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(VIResourceKey),
                        "Design/Resources/GetVariantAttribute")
                };
                yield return node;
            }
        }

        /// <summary>
        /// Create the CommandPresentationContent for the node.
        /// </summary>
        /// <param name="context">context</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content is added first so the shared commands keep their place ahead of this
            // node's own entry.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // Puts the all-attributes checkbox in the Behavior group of the configuration
                    // pane.
                    context.Add(SetGetAllVariantAttributes);
                }
            }
        }

        /// <summary>
        /// Add context menu items to this objects's context menu.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // Keeps the base menu items; the toggle is only added below when the conditions hold.
            base.OnCreateContextMenu(args);

            // Only Primitive layers should have these functions
            if (args.CurrentKeywords.Contains(BindingKeyword.Editing) && (args.ViewModelSource == this))
            {
                args.Add(SetGetAllVariantAttributes);
            }
        }

        /// <summary>
        /// Execute code when properties on the model element are changed.
        /// </summary>
        /// <param name="modelElement">model element</param>
        /// <param name="propertyName">property name</param>
        /// <param name="transactionItem">int transaction item</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only this property is forwarded so that bindings to GetAllAttributes refresh after
            // model changes, undo and redo included.
            if (propertyName == "GetAllAttributes")
            {
                NotifyPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Always enabled; it only updates the checkbox to reflect the selection, which may be
        /// mixed and then reported as neither checked nor unchecked.
        /// </summary>
        private static bool OnCanSetGetAllAttributes(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cp = parameter as ICheckableCommandParameter;
            if (cp != null)
            {
                cp.IsChecked = CommandHelpers.GetCheckedState(selection.OfType<GetVariantAttributeViewModel>(),
                    (vm) => vm != null && vm.GetAllAttributes);
            }
            return true;
        }

        private static void OnSetGetAllAttributes(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var vms = selection.OfType<GetVariantAttributeViewModel>().WhereNotNull();
            if (vms.Any())
            {
                var currentState = CommandHelpers.GetCheckedState(selection.OfType<GetVariantAttributeViewModel>(), (vm) => vm != null && vm.GetAllAttributes);
                // A mixed or unchecked selection counts as not checked, so one click sets every
                // selected node to true; only an all-true selection is cleared to false.
                bool setChecked = currentState != null && (bool)currentState;
                // One outer transaction around all nodes makes the whole toggle undo as one step,
                // even though each setter opens its own transaction inside it.
                using (var txn = vms.First().TransactionManager.BeginTransaction("Set GetAllAttributes", TransactionPurpose.UserProgrammatic))
                {
                    vms.ForEach((vm) => vm.GetAllAttributes = !setChecked);
                    txn.Commit();
                }
            }
        }

        /// <summary>
        /// Builds the shared command once per type; every instance and both menus use this same
        /// object.
        /// </summary>
        static GetVariantAttributeViewModel()
        {
            SetGetAllVariantAttributes = new ShellSelectionRelayCommand(OnSetGetAllAttributes, OnCanSetGetAllAttributes)
            {
                LabelTitle = LocalizedStrings.GetAllAttributesLabel,
                UIType = "checkBox",
                UniqueId = FileDialogViewModel.FileDialogCommandsUniqueIdPrefix + "SetGetAllVariantAttributes",
            };
        }

        /// <summary>
        /// Command that toggles whether all attributes of the variant are returned.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetGetAllVariantAttributes;
    }
}
