/*
 * Provides the diagram editor for an in-range-and-coerce node. It picks one of four node images
 * from the node's two limit-inclusion flags, and exposes those flags as nullable properties that
 * write to the model inside a user transaction. Two pairs of static checkbox commands toggle the
 * flags on every such editor in the selection. One pair goes into the configuration pane's
 * Behavior group, and the other into the context menu while editing. When the model reports a flag
 * change, ModelPropertyChanged raises the bound property names and invalidates rendering, so
 * RenderData is read again and the image follows the new state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.CompilerInterfaces.BackEndCompiler;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Validation;

namespace NationalInstruments.VI.Design
{
    public class InRangeAndCoerceEditor : ComparisonNodeEditor
    {
        #region Constructors and Destructors

        public InRangeAndCoerceEditor(InRangeAndCoerce model)
            : base(model)
        {
        }

        #endregion

        /// <summary>
        /// Yields the primitive's rectangle first, then one image chosen from the two flags: low
        /// only gives the base image, both gives BothFill, high only gives TopFill, and neither
        /// gives NoFill. The tests use == true and != true, so a null flag counts as not included.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return StockAssets.GetPrimitiveRectangle(this);

                ViewModelImageData inRangeAndCoerceImage = new ViewModelImageData(this);
                if (IncludeHighLimit != true && IncludeLowLimit == true)
                {
                    inRangeAndCoerceImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce");
                }
                else if (IncludeHighLimit == true && IncludeLowLimit == true)
                {
                    inRangeAndCoerceImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_BothFill");
                }
                else if (IncludeHighLimit == true && IncludeLowLimit != true)
                {
                    inRangeAndCoerceImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_TopFill");
                }
                else
                {
                    inRangeAndCoerceImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_NoFill");
                }
                yield return inRangeAndCoerceImage;
            }
        }

        /// <summary>
        /// Casts Element, so the element must be an InRangeAndCoerce, which is the type the
        /// constructor takes.
        /// </summary>
        public InRangeAndCoerce InRangeAndCoerceNode
        {
            get
            {
                return (InRangeAndCoerce)Element;
            }
        }

        /// <summary>
        /// The property is nullable so the command predicates can test it against null. The getter
        /// casts the model's value to bool, and the setter reads value.Value, so the setter needs a
        /// non-null value.
        /// </summary>
        public bool? IncludeHighLimit
        {
            get
            {
                return (bool)GetProperty<InRangeAndCoerce>(e => e.IncludeHighLimit);
            }
            set
            {
                // Each assignment runs in its own user transaction; when OnSetIncludeHighLimit
                // calls it, this transaction is opened inside that handler's outer one.
                using (var transaction = TransactionManager.BeginTransaction("Set IncludeHighLimit", TransactionPurpose.User))
                {
                    Execute<InRangeAndCoerce>(model =>
                    {
                        model.IncludeHighLimit = value.Value;
                    });

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as IncludeHighLimit, but for the lower limit.
        /// </summary>
        public bool? IncludeLowLimit
        {
            get
            {
                return (bool)GetProperty<InRangeAndCoerce>(e => e.IncludeLowLimit);
            }
            set
            {
                using (var transaction = TransactionManager.BeginTransaction("Set IncludeLowLimit", TransactionPurpose.User))
                {
                    Execute<InRangeAndCoerce>(model =>
                    {
                        model.IncludeLowLimit = value.Value;
                    });

                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// These context-menu commands are built in the static constructor with 32 and 16 pixel
        /// icons; their 16 pixel icons also back the SmallImage properties below.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetIncludeHighLimitCommand;

        public static readonly ShellSelectionRelayCommand SetIncludeLowLimitCommand;

        /// <summary>
        /// Lets bindings show the command's small icon; ModelPropertyChanged raises this name again
        /// when the upper-limit flag changes.
        /// </summary>
        public System.Windows.Media.ImageSource IncludeHighLimitSmallImage
        {
            get
            {
                return SetIncludeHighLimitCommand.SmallImageSource;
            }
        }

        public System.Windows.Media.ImageSource IncludeLowLimitSmallImage
        {
            get
            {
                return SetIncludeLowLimitCommand.SmallImageSource;
            }
        }


        /// <summary>
        /// Must stay declared above the command fields that follow, because static field
        /// initializers run in textual order and those commands read this prefix for their
        /// UniqueId.
        /// </summary>
        private static readonly string _uniqueIdPrefix = "NI.InRangeAndCoerceEditor:";

        /// <summary>
        /// Checkbox command for the configuration pane. It shares its handlers with
        /// SetIncludeHighLimitCommand but has a localized label and its own UniqueId.
        /// </summary>
        public static readonly ICommandEx IncludeHighLimitCommand = new ShellSelectionRelayCommand(OnSetIncludeHighLimit, OnCanSetIncludeHighLimit)
        {
            UniqueId = _uniqueIdPrefix + "IncludeHighLimitCommand",
            UIType = "checkBox",
            LabelTitle = LabVIEW.VI.Resources.LocalizedStrings.WaveformInRangeAndCoerceViewModel_SetIncludeHighLimitCommandName
        };

        public static readonly ICommandEx IncludeLowLimitCommand = new ShellSelectionRelayCommand(OnSetIncludeLowLimit, OnCanSetIncludeLowLimit)
        {
            UniqueId = _uniqueIdPrefix + "IncludeLowLimitCommand",
            UIType = "checkBox",
            LabelTitle = LabVIEW.VI.Resources.LocalizedStrings.WaveformInRangeAndCoerceViewModel_SetIncludeLowLimitCommandName
        };




        #region Methods

        /// <summary>
        /// Reacts only to the two limit properties. For each, it raises the property name and its
        /// small-image name for bindings, then invalidates rendering so RenderData picks the image
        /// again.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == "IncludeHighLimit")
            {
                NotifyPropertyChanged("IncludeHighLimit");
                NotifyPropertyChanged("IncludeHighLimitSmallImage");

                InvalidateRender();
            }

            if (propertyName == "IncludeLowLimit")
            {
                NotifyPropertyChanged("IncludeLowLimit");
                NotifyPropertyChanged("IncludeLowLimitSmallImage");
                InvalidateRender();
            }
        }

        /// <summary>
        /// Runs after all static field initializers, so _uniqueIdPrefix is already set when the
        /// context-menu commands are built.
        /// </summary>
        static InRangeAndCoerceEditor()
        {
            SetIncludeHighLimitCommand = new ShellSelectionRelayCommand(OnSetIncludeHighLimit, OnCanSetIncludeHighLimit)
            {
                LabelTitle = "Include Upper Limit",
                UniqueId = _uniqueIdPrefix + "SetIncludeHighLimitCommand",
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(InRangeAndCoerceEditor), "Designer/Resources/BlockDiagram/IncludeHighLimit_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(InRangeAndCoerceEditor), "Designer/Resources/BlockDiagram/IncludeHighLimit_16x16.png"),
                UIType = "checkBox"
            };

            SetIncludeLowLimitCommand = new ShellSelectionRelayCommand(OnSetIncludeLowLimit, OnCanSetIncludeLowLimit)
            {
                LabelTitle = "Include Lower Limit",
                UniqueId = _uniqueIdPrefix + "SetIncludeLowLimitCommand",
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(InRangeAndCoerceEditor), "Designer/Resources/BlockDiagram/IncludeLowLimit_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(InRangeAndCoerceEditor), "Designer/Resources/BlockDiagram/IncludeLowLimit_16x16.png"),
                UIType = "checkBox"
            };
        }

        /// <summary>
        /// Toggles the upper-limit flag on every selected editor of this type. setChecked is true
        /// only when GetCheckedState returns true, so a false or null result sets all of them to
        /// true, and a true result sets all of them to false. If the selection holds no such
        /// editor, nothing happens.
        /// </summary>
        private static void OnSetIncludeHighLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<InRangeAndCoerceEditor> generalModels = selection.OfType<InRangeAndCoerceEditor>().WhereNotNull();
            if (generalModels.Any())
            {
                bool? checkedState = CommandHelpers.GetCheckedState(generalModels.OfType<InRangeAndCoerceEditor>(), vm => vm != null && vm.IncludeHighLimit != null && vm.InRangeAndCoerceNode.IncludeHighLimit);
                bool setChecked = (checkedState != null) && ((bool)checkedState);

                // One outer transaction, taken from the first editor's manager, wraps the
                // per-editor setters, each of which opens its own transaction.
                using (IActiveTransaction transaction = generalModels.First().TransactionManager.BeginTransaction("Set IncludeHighLimit", TransactionPurpose.User))
                {
                    generalModels.ForEach(vm => vm.IncludeHighLimit = !setChecked);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// When the parameter is checkable, copies the selection's checked state into the checkbox.
        /// The command is never disabled.
        /// </summary>
        private static bool OnCanSetIncludeHighLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var checkableCommandParameter = parameter as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                checkableCommandParameter.IsChecked = CommandHelpers.GetCheckedState(selection.OfType<InRangeAndCoerceEditor>(), vm => vm != null && vm.IncludeHighLimit != null && vm.InRangeAndCoerceNode.IncludeHighLimit);
            }
            // Always return true so the command is always enabled
            return true;
        }

        /// <summary>
        /// Performs the same toggle as OnSetIncludeHighLimit for the lower-limit flag. For example,
        /// if GetCheckedState returns false, every selected editor gets IncludeLowLimit set to
        /// true.
        /// </summary>
        private static void OnSetIncludeLowLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<InRangeAndCoerceEditor> generalModels = selection.OfType<InRangeAndCoerceEditor>().WhereNotNull();
            if (generalModels.Any())
            {
                bool? checkedState = CommandHelpers.GetCheckedState(generalModels.OfType<InRangeAndCoerceEditor>(), vm => vm != null && vm.IncludeLowLimit != null && vm.InRangeAndCoerceNode.IncludeLowLimit);
                bool setChecked = (checkedState != null) && ((bool)checkedState);

                using (IActiveTransaction transaction = generalModels.First().TransactionManager.BeginTransaction("Set IncludeLowLimit", TransactionPurpose.User))
                {
                    generalModels.ForEach(vm => vm.IncludeLowLimit = !setChecked);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Works the same as OnCanSetIncludeHighLimit, but reflects the lower-limit flag.
        /// </summary>
        private static bool OnCanSetIncludeLowLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var checkableCommandParameter = parameter as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                checkableCommandParameter.IsChecked = CommandHelpers.GetCheckedState(selection.OfType<InRangeAndCoerceEditor>(), vm => vm != null && vm.IncludeLowLimit != null && vm.InRangeAndCoerceNode.IncludeLowLimit);
            }
            // Always return true so the command is always enabled
            return true;
        }


        /// <summary>
        /// Adds the two localized checkbox commands after the base content; the nested using blocks
        /// place them inside the configuration pane's Behavior group.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(IncludeHighLimitCommand);
                    context.Add(IncludeLowLimitCommand);
                }
            }
        }

        /// <summary>
        /// Adds the context-menu commands only when the binding keywords include Editing and the
        /// menu was raised for this editor itself rather than for another view model.
        /// </summary>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            if (args.GetBindingKeywords().Contains("Editing") && ReferenceEquals(args.ViewModelSource, this))
            {
                args.Add(SetIncludeHighLimitCommand);
                args.Add(SetIncludeLowLimitCommand);
            }
        }

        #endregion
    }
}
