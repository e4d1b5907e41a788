/*
 * Presents an in-range-and-coerce node in the diagram editor. It draws the node as a rectangle
 * plus a glyph chosen from the node's two include-limit flags, and exposes those flags as
 * properties that read from the model and write to it inside user transactions. Static commands
 * toggle a flag on every selected editor: one pair carries icons and goes into the context menu,
 * the other carries localized labels and goes into the configuration pane's behavior group. When
 * the model reports a flag change, the editor raises notifications for the flag and its icon and
 * invalidates rendering, so RenderData picks the glyph again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The editor for <see cref="NationalInstruments.VI.SourceModel.InRangeAndCoerce"/>
    /// </summary>
    public class InRangeAndCoerceEditor : ComparisonNodeEditor
    {
        /// <summary>
        /// Creates an instance of <see cref="NationalInstruments.VI.Design.InRangeAndCoerceEditor"/>.
        /// </summary>
        /// <param name="model">The model of the node</param>
        public InRangeAndCoerceEditor(NationalInstruments.VI.SourceModel.InRangeAndCoerce model)
            : base(model)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The primitive rectangle is always the first render item, and the chosen glyph
                // follows as the second.
                yield return StockAssets.GetPrimitiveRectangle(this);
                var renderImage = new ViewModelImageData(this);

                // Glyph choice: low only gives the plain image, both gives BothFill, high only
                // gives TopFill, and neither falls through to NoFill. For example,
                // IncludeHighLimit false with IncludeLowLimit true takes this first branch.
                if (IncludeHighLimit != true && IncludeLowLimit == true)
                {
                    renderImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce");
                }
                else if (IncludeHighLimit == true && IncludeLowLimit == true)
                {
                    renderImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_BothFill");
                }
                else if (IncludeHighLimit == true && IncludeLowLimit != true)
                {
                    renderImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_TopFill");
                }
                else
                {
                    renderImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_NoFill");
                }
                yield return renderImage;
            }
        }

        #region Element Properties

        /// <summary>
        /// Gets the model.
        /// </summary>
        public NationalInstruments.VI.SourceModel.InRangeAndCoerce InRangeAndCoerceNode
        {
            // Returns the element as the in-range-and-coerce model, the type the constructor
            // receives.
            get { return (NationalInstruments.VI.SourceModel.InRangeAndCoerce)Element; }
        }

        /// <summary>
        /// Gets and sets the include high limit flag
        /// </summary>
        public bool? IncludeHighLimit
        {
            // Although typed bool?, the getter reads the model through GetProperty and casts the
            // result to bool, so it yields true or false and never null.
            get { return (bool)GetProperty<NationalInstruments.VI.SourceModel.InRangeAndCoerce>(e => e.IncludeHighLimit); }
            set
            {
                // The change runs in its own user-purpose transaction. The value must be non-null,
                // because it is cast to bool before it is assigned.
                using (var transaction = TransactionManager.BeginTransaction("Set IncludeHighLimit", TransactionPurpose.User))
                {   
                    Execute<NationalInstruments.VI.SourceModel.InRangeAndCoerce>(model =>
                    {
                            model.IncludeHighLimit = (bool)value;
                    });

                    // Commit is reached only if Execute returns without throwing.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets and sets the include low limit flag
        /// </summary>
        public bool? IncludeLowLimit
        {
            get { return (bool)GetProperty<NationalInstruments.VI.SourceModel.InRangeAndCoerce>(e => e.IncludeLowLimit); }
            set
            {
                // Same pattern as the high-limit setter: the value is cast to bool inside a user
                // transaction.
                using (var transaction = TransactionManager.BeginTransaction("Set IncludeLowLimit", TransactionPurpose.User))
                {   
                    Execute<NationalInstruments.VI.SourceModel.InRangeAndCoerce>(model =>
                    {
                            model.IncludeLowLimit = (bool)value;
                    });

                    transaction.Commit();
                }
            }
        }


        /// <summary>
        /// Gets the small image source
        /// </summary>
        public ImageSource IncludeHighLimitSmallImage
        {
            get
            {
                // Returns the static command's 16x16 icon, which every editor shares.
                // ModelPropertyChanged raises a notification for this property whenever the high
                // flag changes, although the image itself does not depend on the flag.
                return SetIncludeHighLimitCommand.SmallImageSource;
            }
        }

        /// <summary>
        /// Gets the small image source
        /// </summary>
        public ImageSource IncludeLowLimitSmallImage
        {
            get
            {
                return SetIncludeLowLimitCommand.SmallImageSource;
            }
        }

        #endregion Element Properties

        #region Overridden Methods

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Base handling runs first. Only the two flag names are handled here; each raises its
            // own property and icon notifications and invalidates render so that RenderData reruns
            // the glyph selection.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == "IncludeHighLimit")
            {
                NotifyPropertyChanged("IncludeHighLimit");
                NotifyPropertyChanged("IncludeHighLimitSmallImage");
                InvalidateRender();
            }
            else if (propertyName == "IncludeLowLimit")
            {
                NotifyPropertyChanged("IncludeLowLimit");
                NotifyPropertyChanged("IncludeLowLimitSmallImage");
                InvalidateRender();
            }
        }
        #endregion Methods

        #region Commands

        /// <summary>
        /// Shared prefix for the UniqueId of all four commands below; the suffixes keep the two
        /// commands for each flag distinct.
        /// </summary>
        private static readonly string _uniqueIdPrefix = "NI.InRangeAndCoerceEditor:";

        /// <summary>
        /// Command for <see cref="InRangeAndCoerceEditor.IncludeHighLimit"/>
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetIncludeHighLimitCommand =
            new ShellSelectionRelayCommand(OnSetIncludeHighLimit, OnCanSetIncludeHighLimit)
        {
            LabelTitle = "Include Upper Limit",
            UniqueId = _uniqueIdPrefix + "SetIncludeHighLimitCommand",
            LargeImageSource = ResourceHelpers.LoadImage(typeof(InRangeAndCoerceEditor), "Designer/Resources/BlockDiagram/IncludeHighLimit_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(InRangeAndCoerceEditor), "Designer/Resources/BlockDiagram/IncludeHighLimit_16x16.png"),
            UIType = "checkBox",
        };


        /// <summary>
        /// Command for <see cref="InRangeAndCoerceEditor.IncludeLowLimit"/>
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetIncludeLowLimitCommand =
            new ShellSelectionRelayCommand(OnSetIncludeLowLimit, OnCanSetIncludeLowLimit)
        {
            LabelTitle = "Include Lower Limit",
            UniqueId = _uniqueIdPrefix + "SetIncludeLowLimitCommand",
            LargeImageSource = ResourceHelpers.LoadImage(typeof(InRangeAndCoerceEditor), "Designer/Resources/BlockDiagram/IncludeLowLimit_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(InRangeAndCoerceEditor), "Designer/Resources/BlockDiagram/IncludeLowLimit_16x16.png"),
            UIType = "checkBox",
        };


        /// <summary>
        /// Command for <see cref="InRangeAndCoerceEditor.IncludeHighLimit"/>
        /// </summary>
        public static readonly ICommandEx IncludeHighLimitCommand =
            new ShellSelectionRelayCommand(OnSetIncludeHighLimit, OnCanSetIncludeHighLimit) { UniqueId  = _uniqueIdPrefix + "IncludeHighLimitCommand",
                                                                                          UIType    = "checkBox",
                                                                                          LabelTitle = LocalizedStrings.WaveformInRangeAndCoerceViewModel_SetIncludeHighLimitCommandName};

        /// <summary>
        /// Command for <see cref="InRangeAndCoerceEditor.IncludeLowLimit"/>
        /// </summary>
        public static readonly ICommandEx IncludeLowLimitCommand =
            new ShellSelectionRelayCommand(OnSetIncludeLowLimit, OnCanSetIncludeLowLimit) { UniqueId  = _uniqueIdPrefix + "IncludeLowLimitCommand",
                                                                                         UIType    = "checkBox",
                                                                                         LabelTitle = LocalizedStrings.WaveformInRangeAndCoerceViewModel_SetIncludeLowLimitCommandName};

        /// <summary>
        /// Executed method for <see cref="SetIncludeHighLimitCommand"/>
        /// </summary>
        private static void OnSetIncludeHighLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The filtered sequence is lazy, so Any, First and ForEach each enumerate the
            // selection again.
            var viewModels = selection.OfType<InRangeAndCoerceEditor>().WhereNotNull();
            if (viewModels.Any())
            {
                // setChecked is true only when GetCheckedState reports a definite true, and any
                // other result counts as unchecked. Every editor is then set to the opposite: a
                // reported true clears the flag on every node, and anything else sets it on every
                // node.
                var checkedState = selection.OfType<InRangeAndCoerceEditor>().GetCheckedState((vm) => vm != null && vm.IncludeHighLimit != null && vm.InRangeAndCoerceNode.IncludeHighLimit);
                bool setChecked = checkedState.HasValue && checkedState.Value;

                // The outer transaction is opened on the first editor's TransactionManager and
                // wraps the per-editor setters. Each setter begins its own transaction inside this
                // one before it commits.
                using (var transaction = viewModels.First().TransactionManager.BeginTransaction("Set IncludeHighLimit", TransactionPurpose.User))
                {
                    viewModels.ForEach(vm =>
                    {
                        vm.IncludeHighLimit = !setChecked;
                    });
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Can Execute checker for <see cref="SetIncludeHighLimitCommand"/>
        /// </summary>
        private static bool OnCanSetIncludeHighLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // When the shell passes a checkable parameter, its check mark is refreshed from the
            // same aggregate that decides the toggle. Returning true leaves the command enabled
            // for any selection, including one with no matching editors, where the execute handler
            // does nothing.
            var param = parameter as ICheckableCommandParameter;
            if (param != null)
                param.IsChecked = selection.OfType<InRangeAndCoerceEditor>().GetCheckedState((vm) => vm != null && vm.IncludeHighLimit != null && vm.InRangeAndCoerceNode.IncludeHighLimit);

            return true;
        }


        /// <summary>
        /// Executed method for <see cref="SetIncludeLowLimitCommand"/>
        /// </summary>
        private static void OnSetIncludeLowLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Same toggle as the high-limit handler, applied to IncludeLowLimit.
            var viewModels = selection.OfType<InRangeAndCoerceEditor>().WhereNotNull();
            if (viewModels.Any())
            {
                // A reported true clears the low flag on every selected node; anything else sets
                // it.
                var checkedState = selection.OfType<InRangeAndCoerceEditor>().GetCheckedState((vm) => vm != null && vm.IncludeLowLimit != null && vm.InRangeAndCoerceNode.IncludeLowLimit);
                bool setChecked = checkedState.HasValue && checkedState.Value;

                using (var transaction = viewModels.First().TransactionManager.BeginTransaction("Set IncludeLowLimit", TransactionPurpose.User))
                {
                    viewModels.ForEach(vm =>
                    {
                        vm.IncludeLowLimit = !setChecked;
                    });
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Can Execute checker for <see cref="SetIncludeLowLimitCommand"/>
        /// </summary>
        private static bool OnCanSetIncludeLowLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Refreshes the low-limit check mark from the selection's aggregate state and always
            // reports the command as enabled.
            var param = parameter as ICheckableCommandParameter;
            if (param != null)
                param.IsChecked = selection.OfType<InRangeAndCoerceEditor>().GetCheckedState((vm) => vm != null && vm.IncludeLowLimit != null && vm.InRangeAndCoerceNode.IncludeLowLimit);

            return true;
        }
        #endregion Commands

        #region Command Creation

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content is added first. The localized-label commands then go into the
            // configuration pane's behavior group, high before low; the using blocks scope the
            // pane and the group, so the Add calls must stay inside them.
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
        #endregion

        #region Context Menu

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // The icon commands are added only for an editing context menu, and only by the editor
            // the menu was raised for.
            if (args.CurrentKeywords.Contains("Editing"))
            {
                if (args.ViewModelSource == this)
                {
                    args.Add(SetIncludeHighLimitCommand);
                    args.Add(SetIncludeLowLimitCommand);
                }
            }
        }
        #endregion
    }
}
