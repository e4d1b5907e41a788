/*
 * Draws a WaveformInRangeAndCoerce node and lets users switch its high and low limit flags. The
 * rendered image is one of four, chosen from those two flags. The flags are bool? properties that
 * read the model and write to it inside a user transaction. Two static checkbox commands, placed
 * in the configuration pane's behavior group, work on the whole selection: their can-execute
 * handlers refresh the checkbox state, and their execute handlers write one shared new value to
 * every selected node of this type within one outer transaction.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Composition;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Waveform In Range and Coerce
    /// </summary>
    public class  WaveformInRangeAndCoerceViewModel : NodeViewModel
    {
        #region Construction
        /// <summary>
        /// WaveformInRangeAndCoerceViewModel constructor
        /// </summary>
        /// <param name="model"></param>
        public WaveformInRangeAndCoerceViewModel(WaveformInRangeAndCoerce model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the paint data used by the render subsystem to paint this view model in the UI.
        /// This includes all layers that this element owns.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The stock rectangle is yielded before the image, so the node image is the second
                // layer returned for the same view model.
                yield return StockAssets.GetPrimitiveRectangle(this);

                var viewModelImageData = new ViewModelImageData(this);
                // Cases map as: low only gives the plain InRangeAndCoerce image, both give
                // BothFill, high only gives TopFill, and neither gives NoFill. For example, high
                // false and low true takes this first branch. Because the getters cast to bool,
                // neither flag is null here, and the else branch covers only both false.
                if(IncludeHighLimit != true && IncludeLowLimit == true)
                {
                    viewModelImageData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce");
                }
                else if (IncludeHighLimit == true && IncludeLowLimit == true)
                {
                    viewModelImageData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_BothFill");
                }
                else if (IncludeHighLimit == true && IncludeLowLimit == false)
                {
                    viewModelImageData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_TopFill");
                }
                else
                {
                    // The name passed here differs from the other branches only by the NoFill
                    // suffix. The doubled semicolon is just an empty statement.
                    viewModelImageData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce_NoFill");;
                }
                yield return viewModelImageData;
            }
        }
        
        #endregion

        #region Properties
        /// <summary>
        /// Gets the In Range and Coerce node represented by this instance of
        /// <see cref="WaveformInRangeAndCoerceViewModel"/>.
        /// </summary>
        public WaveformInRangeAndCoerce InRangeAndCoerceNode
        {
            // This is a direct cast of Element, so it throws InvalidCastException if Element holds
            // any other type.
            get { return (WaveformInRangeAndCoerce)Element; }
        }
        /// <summary>
        /// Include High Limit value
        /// </summary>
        public bool? IncludeHighLimit
        {
            // The result is cast to bool and then widened to bool?, so this getter returns true or
            // false and never null.
            get { return (bool)GetProperty<WaveformInRangeAndCoerce>(e => e.IncludeHighLimit); }
            set
            {
                   // Each assignment opens its own user transaction. When the command handlers
                   // below set many nodes, this transaction opens while their outer one is still
                   // open.
                   using (var transaction = TransactionManager.BeginTransaction("Set IncludeHighLimit", TransactionPurpose.User))
                   {
                       Execute<WaveformInRangeAndCoerce>(model =>
                       {
                           // value.Value throws InvalidOperationException if null is assigned, so
                           // callers must pass true or false.
                           model.IncludeHighLimit = value.Value;
                       });
                       // Commit runs only if Execute returns normally. If it throws, the using
                       // block disposes the transaction without committing it.
                       transaction.Commit();
                   }
            }
        }
        /// <summary>
        /// Include Low Limit value
        /// </summary>
        public bool? IncludeLowLimit
        {
            // Same pattern as IncludeHighLimit: the getter casts to bool, so it never yields null.
            get { return (bool)GetProperty<WaveformInRangeAndCoerce>(e => e.IncludeLowLimit); }
            set
            {
                   using (var transaction = TransactionManager.BeginTransaction("Set IncludeLowLimit", TransactionPurpose.User))
                   {
                       Execute<WaveformInRangeAndCoerce>(model =>
                       {
                           // Assigning null throws here, as in the high limit setter.
                           model.IncludeLowLimit = value.Value;
                       });
                       transaction.Commit();
                   }
            }
        }
        #endregion
        #region Commands

        // Here we have two different commands, each with its own icon and localized label.
        // It would be easy to consolidate the commands by localizing the labels to "Enabled" and "Disabled", but
        // that's not as user-friendly.
        static readonly string _uniqueIdPrefix = "NI.WaveformInRangeAndCoerceViewModel:";
        /// <summary>
        /// The command is shared by every instance and pairs an execute handler with a can-execute
        /// handler. UIType checkBox makes it show as a checkbox, and UniqueId combines the shared
        /// prefix with a per-command suffix.
        /// </summary>
        public static readonly ICommandEx IncludeHighLimitCommand = new ShellSelectionRelayCommand(
            OnSetIncludeHighLimit, OnCanSetIncludeHighLimit)
        {
            LabelTitle = LocalizedStrings.WaveformInRangeAndCoerceViewModel_SetIncludeHighLimitCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(WaveformInRangeAndCoerceViewModel), "Designer/Resources/BlockDiagram/IncludeHighLimit_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(WaveformInRangeAndCoerceViewModel), "Designer/Resources/BlockDiagram/IncludeHighLimit_16x16.png"),
            UniqueId = _uniqueIdPrefix + "SetIncludeHighLimitCommand",
            UIType = "checkBox"
        };

        /// <summary>
        /// Mirrors IncludeHighLimitCommand for the low limit, with its own label, images and id
        /// suffix.
        /// </summary>
        public static readonly ICommandEx IncludeLowLimitCommand = new ShellSelectionRelayCommand(
            OnSetIncludeLowLimit, OnCanSetIncludeLowLimit)
        {
            LabelTitle = LocalizedStrings.WaveformInRangeAndCoerceViewModel_SetIncludeLowLimitCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(WaveformInRangeAndCoerceViewModel), "Designer/Resources/BlockDiagram/IncludeLowLimit_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(WaveformInRangeAndCoerceViewModel), "Designer/Resources/BlockDiagram/IncludeLowLimit_16x16.png"),
            UniqueId = _uniqueIdPrefix + "SetIncludeLowLimitCommand",
            UIType = "checkBox"
        };
        private static void OnSetIncludeHighLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // This is a lazy query over the selection. Any, First and ForEach below each
            // re-enumerate it, so every step sees the same filtered, non-null view models.
            var numericConstants = selection.OfType<WaveformInRangeAndCoerceViewModel>().WhereNotNull();
            if (numericConstants.Any())
            {
                // The vm.IncludeHighLimit != null test always passes because the getter never
                // returns null. So each node's vote is its model's IncludeHighLimit value.
                bool? isChecked = CommandHelpers.GetCheckedState<WaveformInRangeAndCoerceViewModel>(selection.OfType<WaveformInRangeAndCoerceViewModel>(), vm => vm != null && vm.IncludeHighLimit != null && vm.InRangeAndCoerceNode.IncludeHighLimit);
                // setChecked is true only when the helper returns true. If it returns null or
                // false, every selected node is set to true. If it returns true, they are all set
                // to false.
                var setChecked = isChecked != null && isChecked.Value;
                // The outer transaction comes from the first selected view model's
                // TransactionManager. Each property setter then opens its own transaction inside
                // it.
                using (var transaction = numericConstants.First().TransactionManager.BeginTransaction("Set IncludeHighLimit", TransactionPurpose.User))
                {
                    numericConstants.ForEach(vm => vm.IncludeHighLimit = !setChecked);
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// This always returns true, so the command stays enabled whatever the selection. Its only
        /// side effect is writing the combined state into a checkable parameter.
        /// </summary>
        private static bool OnCanSetIncludeHighLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // update the checked state based on selection
            var checkableParam = parameter as ICheckableCommandParameter;
            if (checkableParam != null)
                checkableParam.IsChecked = CommandHelpers.GetCheckedState<WaveformInRangeAndCoerceViewModel>(selection.OfType<WaveformInRangeAndCoerceViewModel>(), vm => vm != null && vm.IncludeHighLimit != null && vm.InRangeAndCoerceNode.IncludeHighLimit);
            return true;
        }
        /// <summary>
        /// This works like OnSetIncludeHighLimit, but reads and writes IncludeLowLimit.
        /// </summary>
        private static void OnSetIncludeLowLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var numericConstants = selection.OfType<WaveformInRangeAndCoerceViewModel>().WhereNotNull();
            if (numericConstants.Any())
            {
                bool? isChecked = CommandHelpers.GetCheckedState<WaveformInRangeAndCoerceViewModel>(selection.OfType<WaveformInRangeAndCoerceViewModel>(), vm => vm != null && vm.IncludeLowLimit != null && vm.InRangeAndCoerceNode.IncludeLowLimit);
                // If the helper returns null or false, every node gets true. Only a true result
                // gives false.
                var setChecked = isChecked != null && isChecked.Value;
                using (var transaction = numericConstants.First().TransactionManager.BeginTransaction("Set IncludeLowLimit", TransactionPurpose.User))
                {
                    numericConstants.ForEach(vm => vm.IncludeLowLimit = !setChecked);
                    transaction.Commit();
                }
            }
        }
        /// <summary>
        /// Like OnCanSetIncludeHighLimit, this always enables the command and only refreshes the
        /// checkbox state for IncludeLowLimit.
        /// </summary>
        private static bool OnCanSetIncludeLowLimit(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // update the checked state based on selection
            var checkableParam = parameter as ICheckableCommandParameter;
            if (checkableParam != null)
                checkableParam.IsChecked = CommandHelpers.GetCheckedState<WaveformInRangeAndCoerceViewModel>(selection.OfType<WaveformInRangeAndCoerceViewModel>(), vm => vm != null && vm.IncludeLowLimit != null && vm.InRangeAndCoerceNode.IncludeLowLimit);
            return true;
        }
        /// <summary>
        /// The base content is added first. Then both commands go into the behavior group of the
        /// configuration pane, high limit before low limit. The nested using scopes close the group
        /// before the pane.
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
        #endregion
    }
}
