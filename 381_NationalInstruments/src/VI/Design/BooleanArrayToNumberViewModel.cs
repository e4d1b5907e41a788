/*
 * Presents a Boolean-array-to-number diagram node in the editor and lets the user choose its sign
 * extension mode from three toggle commands: Never, IfOutputSigned and Always. The node is drawn
 * as a stretched primitive bullet with the node's image on top. The model stores the mode as an
 * integer, and the SignExtensionMode property converts it to and from the SignExtension enum,
 * writing changes inside a transaction. Each toggle has a query handler that checks it when the
 * first selected node's stored integer matches its mode, and an execute handler that assigns that
 * mode through the property. SignExtensionModeSmallImage picks the matching command's small image.
 * When the model reports a mode change, both the mode and the image properties are raised so bound
 * views refresh together. CreateCommandContent nests the three toggles in a sign extension group
 * inside the configuration pane's behavior group.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel version of <see cref="BooleanArrayToNumber"/> model.
    /// </summary>
    public class BooleanArrayToNumberViewModel : NodeViewModel
    {
        #region Static Commands

        // Sign Extension Mode Commands

        /// <summary>
        /// The set Sign Extension Mode to Never command.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetSignExtensionNeverCommand = new ShellSelectionRelayCommand(
                OnSetSignExtensionNever,
                OnCanSetSignExtensionNever)
        {
            UniqueId = "NI.VIDiagramNodeCommands:Never",
            LabelTitle = LocalizedStrings.BooleanArrayToNumberViewModel_SetSignExtensionNeverCommandName,
            UIType = "toggle"
        };

        /// <summary>
        /// The set Sign Extension Mode from Output Command.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetSignExtensionIfOutputSignedCommand = new ShellSelectionRelayCommand(
                OnSetSignExtensionIfOutputSigned,
                OnCanSetSignExtensionIfOutputSigned)
        {
            UniqueId = "NI.VIDiagramNodeCommands:SignExtensionIfOutputSigned",
            LabelTitle = LocalizedStrings.BooleanArrayToNumberViewModel_SetSignExtensionIfOutputSignedCommandName,
            UIType = "toggle"
        };

        /// <summary>
        /// The set Sign Extension Mode to Always command.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetSignExtensionAlwaysCommand = new ShellSelectionRelayCommand(
                OnSetSignExtensionAlways,
                OnCanSetSignExtensionAlways)
        {
            UniqueId = "NI.VIDiagramNodeCommands:SignExtensionAlways",
            LabelTitle = LocalizedStrings.BooleanArrayToNumberViewModel_SetSignExtensionAlwaysCommandName,
            UIType = "toggle"
        };

        /// <summary>
        /// The group command for the Sign Extension Mode command set.
        /// </summary>
        public static readonly ICommandEx SignExtensionModeGroupCommand = new ShellRelayCommand
        {
            UniqueId = "NI.ConfigurationPaneCommands:BooleanArray_SignExtensionModeGroupCommand",
            LabelTitle = LocalizedStrings.BooleanArrayToNumberViewModel_SignExtensionModeGroupCommandName
        };

        #endregion

        /// <summary>
        /// Constructs a <see cref="BooleanArrayToNumberViewModel"/> from a <see cref="BooleanArrayToNumber" />.
        /// </summary>
        /// <param name="model"><see cref="BooleanArrayToNumber" /> to back the <see cref="BooleanArrayToNumberViewModel" />.</param>
        public BooleanArrayToNumberViewModel(BooleanArrayToNumber model) :
            base(model)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The bullet's Stretch and both alignments are set to fill, so the shape scales to
                // the node's whole area instead of keeping its natural size.
                var bullet = StockAssets.GetPrimitiveBullet(this);
                bullet.Stretch = Stretch.Fill;
                bullet.HorizontalAlignment = HorizontalAlignment.Stretch;
                bullet.VerticalAlignment = VerticalAlignment.Stretch;
                yield return bullet;
                // The node image is yielded after the bullet, so it comes second in the render
                // sequence.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/BooleanArrayToNumber") };
            }
        }

        /// <summary>
        /// Returns the <see cref="BooleanArrayToNumber" /> model
        /// </summary>
        public BooleanArrayToNumber BooleanArrayToNumberNode
        {
            // Casts the backing Element directly. If the element is not a BooleanArrayToNumber,
            // this throws an InvalidCastException rather than returning null.
            get { return (BooleanArrayToNumber) Element; }
        }

        /// <summary>
        /// The Sign Extension Mode property.
        /// </summary>
        public SignExtension? SignExtensionMode
        {
            get
            {
                // The model's integer mode is read through GetProperty. The mode is handled as an
                // Int32 here and converted to the enum below.
                var modeId = GetProperty<BooleanArrayToNumber>(
                    model => (Int32)model.SignExtensionMode);
                // The cast from int to SignExtension always produces a value, so this getter never
                // returns null. An integer that matches no named member is still passed through as
                // it is.
                return (SignExtension)modeId;
            }
            set
            {
                // The model is changed only inside this named transaction, and the change is kept
                // only if Commit is reached.
                using (var transaction = TransactionManager.BeginTransaction("Set SignExtensionMode"))
                {
                    Execute<BooleanArrayToNumber>(model =>
                    {
                        // The enum is stored as its integer value, matching the integer
                        // comparisons used elsewhere in this class. Reading value.Value requires a
                        // non-null value.
                        model.SignExtensionMode = (int)value.Value;
                    });
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Small image for the Sign Extension Mode property.
        /// </summary>
        public ImageSource SignExtensionModeSmallImage
        {
            get
            {
                // Never's image is the default. Any stored mode other than IfOutputSigned or
                // Always, including an unrecognised integer, shows the Never image.
                ImageSource imageSource = SetSignExtensionNeverCommand.SmallImageSource;
                if (BooleanArrayToNumberNode.SignExtensionMode == (Int32)SignExtension.IfOutputSigned)
                {
                    imageSource = SetSignExtensionIfOutputSignedCommand.SmallImageSource;
                }
                else if (BooleanArrayToNumberNode.SignExtensionMode == (Int32)SignExtension.Always)
                {
                    imageSource = SetSignExtensionAlwaysCommand.SmallImageSource;
                }

                return imageSource;
            }
        }

        #region IModelObserver

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base handling runs first, and this class then adds its own notifications for the
            // mode change.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == "SignExtensionMode")
            {
                // Both names are raised because SignExtensionModeSmallImage is derived from the
                // mode. Without the second notification, the image bound in the view would keep
                // showing the previous mode.
                NotifyPropertyChanged("SignExtensionMode");
                NotifyPropertyChanged("SignExtensionModeSmallImage");
            }
        }

        #endregion

        #region Set Sign Extension Mode Commands

        private static bool OnCanSetSignExtensionNever(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            // Only the first Boolean-array-to-number node in the selection decides the toggle
            // state.
            BooleanArrayToNumberViewModel viewModel =
                selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();

            // The toggle state is set only when the parameter is checkable and a matching node is
            // selected. Otherwise the parameter is left untouched.
            if (parameter is ICheckableCommandParameter checkableCommandParameter && viewModel != null)
            {
                if (viewModel.SignExtensionMode.HasValue)
                {
                    // The check compares the model's raw integer with the enum's integer value.
                    // For example, a stored value equal to (Int32)SignExtension.Never checks this
                    // toggle and leaves the other two unchecked.
                    checkableCommandParameter.IsChecked = viewModel.BooleanArrayToNumberNode.SignExtensionMode == (Int32)SignExtension.Never;
                }
                else
                {
                    checkableCommandParameter.IsChecked = false;
                }
            }
            // Returns true in every case, so the toggle is always enabled, even with no matching
            // node selected.
            return true;
        }

        private static void OnSetSignExtensionNever(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            BooleanArrayToNumberViewModel viewModel =
                (BooleanArrayToNumberViewModel)selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();

            if (viewModel != null)
            {
                // Assigns the mode through the property, so the change goes through the
                // transaction in its setter. Only the first matching selected node is changed.
                viewModel.SignExtensionMode = SignExtension.Never;
            }
        }

        private static bool OnCanSetSignExtensionIfOutputSigned(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            BooleanArrayToNumberViewModel viewModel =
                selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();

            // Follows the same rule as the Never query: the toggle is updated only for a checkable
            // parameter with a matching node selected.
            if (parameter is ICheckableCommandParameter checkableCommandParameter && viewModel != null)
            {
                if (viewModel.SignExtensionMode.HasValue)
                {
                    // Checked only when the stored integer equals IfOutputSigned's value, so at
                    // most one of the three toggles is checked for a given node.
                    checkableCommandParameter.IsChecked = viewModel.BooleanArrayToNumberNode.SignExtensionMode == (Int32)SignExtension.IfOutputSigned;
                }
                else
                {
                    checkableCommandParameter.IsChecked = false;
                }
            }
            return true;
        }

        private static void OnSetSignExtensionIfOutputSigned(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            BooleanArrayToNumberViewModel viewModel =
                (BooleanArrayToNumberViewModel)selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();

            if (viewModel != null)
            {
                // Writes IfOutputSigned through the property's transaction for the first matching
                // selected node only.
                viewModel.SignExtensionMode = SignExtension.IfOutputSigned;
            }
        }

        private static bool OnCanSetSignExtensionAlways(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            BooleanArrayToNumberViewModel viewModel =
                selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();

            // Uses the same guard as the other two query handlers.
            if (parameter is ICheckableCommandParameter checkableCommandParameter && viewModel != null)
            {
                if (viewModel.SignExtensionMode.HasValue)
                {
                    // Checked only when the stored integer equals Always's value.
                    checkableCommandParameter.IsChecked = viewModel.BooleanArrayToNumberNode.SignExtensionMode == (Int32)SignExtension.Always;
                }
                else
                {
                    checkableCommandParameter.IsChecked = false;
                }
            }
            return true;
        }

        private static void OnSetSignExtensionAlways(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            BooleanArrayToNumberViewModel viewModel =
                (BooleanArrayToNumberViewModel)selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();

            if (viewModel != null)
            {
                // Writes Always through the property's transaction. A selection without a matching
                // node leaves everything unchanged.
                viewModel.SignExtensionMode = SignExtension.Always;
            }
        }

        #endregion

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base content is created first, and the sign extension controls are added after
            // it.
            base.CreateCommandContent(context);

            // The nested using blocks open the pane, the behavior group and the sign extension
            // group in that order. They are disposed in reverse order, so the three toggles land
            // inside the sign extension group.
            using (var sub = context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            using (context.AddGroup(SignExtensionModeGroupCommand))
            {
                // The toggles are added in the order Never, IfOutputSigned, Always.
                context.Add(SetSignExtensionNeverCommand);
                context.Add(SetSignExtensionIfOutputSignedCommand);
                context.Add(SetSignExtensionAlwaysCommand);
            }
        }
    }
}
