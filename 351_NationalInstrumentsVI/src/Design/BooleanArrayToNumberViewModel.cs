/*
 * Presents a BooleanArrayToNumber node on the diagram and lets the user choose its sign extension
 * mode through three toggle commands in the configuration pane. Each execute handler takes the
 * first BooleanArrayToNumberViewModel in the selection and writes the chosen mode through
 * SignExtensionMode, which stores it on the model as an int inside a transaction. The model
 * reports the change back through ModelPropertyChanged, which raises notifications for both the
 * mode and its matching image so bound UI refreshes. The can-execute handlers tick whichever
 * toggle matches the node's stored int, and CreateCommandContent nests all three under a
 * sign-extension group inside the behavior group.
 */
#region Using directives
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.Linq;
#endregion

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Contains the view logic for the BooleanArrayToNumber node.
    /// </summary>
    public class BooleanArrayToNumberViewModel : NodeViewModel
    {
        /// <summary>Command for setting sign extension to never.</summary>
        public static readonly ShellSelectionRelayCommand SetSignExtensionNeverCommand =
            new ShellSelectionRelayCommand(OnSetSignExtensionNever, OnCanSetSignExtensionNever)
                            {
                                UniqueId = "TELRAVIK.VIDiagramNodeCommands:Never",
                                LabelTitle = LocalizedStrings.BooleanArrayToNumberViewModel_SetSignExtensionNeverCommandName,
                                UIType = "toggle",
                            };

        /// <summary>Command for setting sign extension to If output is signed.</summary>
        public static readonly ShellSelectionRelayCommand SetSignExtensionIfOutputSignedCommand =
            new ShellSelectionRelayCommand(OnSetSignExtensionIfOutputSigned, OnCanSetSignExtensionIfOutputSigned)
                {
                    UniqueId = "TELRAVIK.VIDiagramNodeCommands:SignExtensionIfOutputSigned",
                    LabelTitle = LocalizedStrings.BooleanArrayToNumberViewModel_SetSignExtensionIfOutputSignedCommandName,
                    UIType = "toggle",
                };

        /// <summary>Command for setting sign extension to always.</summary>
        public static readonly ShellSelectionRelayCommand SetSignExtensionAlwaysCommand =
            new ShellSelectionRelayCommand(OnSetSignExtensionAlways, OnCanSetSignExtensionAlways)
                            {
                                UniqueId = "TELRAVIK.VIDiagramNodeCommands:SignExtensionAlways",
                                LabelTitle = LocalizedStrings.BooleanArrayToNumberViewModel_SetSignExtensionAlwaysCommandName,
                                UIType = "toggle",
                            };

        /// <summary>Group command for setting SignExtensionMode.</summary>
        public static readonly ICommandEx SignExtensionModeGroupCommand =
            new ShellRelayCommand
                {
                    UniqueId = "TELRAVIK.ConfigurationPaneCommands:BooleanArray_SignExtensionModeGroupCommand",
                    LabelTitle = LocalizedStrings.BooleanArrayToNumberViewModel_SignExtensionModeGroupCommandName
                };

        /// <summary>Initializes a new instance of the BooleanArrayToNumberViewModel class.</summary>
        /// <param name="model">Reference to the BooleanArrayToNumber model this view model represents.</param>
        public BooleanArrayToNumberViewModel(BooleanArrayToNumber model) : base(model)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            // Yields two render layers: a stretched stock primitive shape first, then the node's
            // own icon.
            get
            {
                // Fill stretch with stretched alignments makes the stock shape cover the node's
                // full bounds rather than keep its native size and aspect ratio.
                var primitiveData = StockAssets.GetPrimitiveBullet(this);
                primitiveData.Stretch = System.Windows.Media.Stretch.Fill;
                primitiveData.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                primitiveData.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                yield return primitiveData;

                // The icon comes second, so consumers receive the background shape before the
                // foreground image.
                yield return new ViewModelImageData(this)
                                 {
                                     ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/BooleanArrayToNumber")
                                 };
            }
        }

        /// <summary>
        /// Gets a properly cast reference to the BooleanArrayToNumber node.
        /// </summary>
        public BooleanArrayToNumber BooleanArrayToNumberNode => (BooleanArrayToNumber)Element;

        /// <summary>
        /// Gets or sets the sign extension mode property.
        /// </summary>
        public SignExtension? SignExtensionMode
        {
            get
            {
                // The model keeps the mode as an int, so the value read through GetProperty is
                // cast back to the SignExtension enum before it is handed out as a nullable.
                return (SignExtension)GetProperty<BooleanArrayToNumber>(model => model.SignExtensionMode);
            }

            set
            {
                // The edit is wrapped in a named transaction so it becomes a single undoable step;
                // Commit must run before the using block disposes the transaction.
                using (var transaction = TransactionManager.BeginTransaction("Set SignExtensionMode"))
                {
                    // Reading value.Value requires a non-null assignment; the enum is stored as
                    // its int to match the model's integer property.
                    Execute<BooleanArrayToNumber>(model => model.SignExtensionMode = (int)value.Value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets an image to show with the current map selected
        /// </summary>
        public System.Windows.Media.ImageSource SignExtensionModeSmallImage
        {
            get
            {
                // Starts from the Never image and only switches for the two other known modes, so
                // any other stored int also shows the Never image; for example, a stored Always
                // value returns SetSignExtensionAlwaysCommand's image.
                var imageSource = SetSignExtensionNeverCommand.SmallImageSource;
                if (BooleanArrayToNumberNode.SignExtensionMode == (int)SignExtension.IfOutputSigned)
                    imageSource = SetSignExtensionIfOutputSignedCommand.SmallImageSource;
                else if (BooleanArrayToNumberNode.SignExtensionMode == (int)SignExtension.Always)
                    imageSource = SetSignExtensionAlwaysCommand.SmallImageSource;
                return imageSource;
            }
        }
        
        /// <summary>
        /// Listen for model property changes on our Node and take any necessary action.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="transactionItem">A transaction item which can be associated with undo/redo.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // SignExtensionModeSmallImage is derived from the same model value, so both properties
            // must be raised or the image would go stale after an undo or an edit made elsewhere.
            if (propertyName == "SignExtensionMode")
            {
                NotifyPropertyChanged("SignExtensionMode");
                NotifyPropertyChanged("SignExtensionModeSmallImage");
            }
        }

        private static bool OnCanSetSignExtensionNever(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first matching view model in the selection decides the checked state; other
            // selected nodes are ignored.
            var vm = selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();
            // The checked state is set only for checkable parameters, and only when a matching
            // node is selected.
            if (parameter is ICheckableCommandParameter checkableParameter && vm is not null)
            {
                // The comparison reads the node's int directly rather than the cast enum property.
                if (vm.SignExtensionMode.HasValue)
                    checkableParameter.IsChecked = vm.BooleanArrayToNumberNode.SignExtensionMode == (int) SignExtension.Never;
                else
                    checkableParameter.IsChecked = false;
            }
            // Returns true in every case, so the command stays enabled even when no
            // BooleanArrayToNumber node is selected.
            return true;
        }

        private static void OnSetSignExtensionNever(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Applies the mode only to the first matching view model; with none selected, nothing
            // changes.
            var vm = selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();
            if (vm is not null)
                vm.SignExtensionMode = SignExtension.Never;
        }

        /// <summary>
        /// Same checking logic as the Never handler, but it ticks the box when the stored mode is
        /// IfOutputSigned.
        /// </summary>
        private static bool OnCanSetSignExtensionIfOutputSigned(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var vm = selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();
            if (parameter is ICheckableCommandParameter checkableParameter && vm is not null)
            {
                if (vm.SignExtensionMode.HasValue)
                    checkableParameter.IsChecked = vm.BooleanArrayToNumberNode.SignExtensionMode == (int)SignExtension.IfOutputSigned;
                else
                    checkableParameter.IsChecked = false;
            }
            // Always enabled, regardless of the selection.
            return true;
        }

        private static void OnSetSignExtensionIfOutputSigned(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Routes the change through the SignExtensionMode setter, so it gets its own undoable
            // transaction.
            var vm = selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();
            if (vm is not null)
                vm.SignExtensionMode = SignExtension.IfOutputSigned;
        }

        /// <summary>
        /// Ticks the box when the stored mode equals Always; with no node selected, IsChecked is
        /// left untouched.
        /// </summary>
        private static bool OnCanSetSignExtensionAlways(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var vm = selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();
            if (parameter is ICheckableCommandParameter checkableParameter && vm is not null)
            {
                if (vm.SignExtensionMode.HasValue)
                    checkableParameter.IsChecked = vm.BooleanArrayToNumberNode.SignExtensionMode == (int)SignExtension.Always;
                else
                    checkableParameter.IsChecked = false;
            }
            // Always enabled, regardless of the selection.
            return true;
        }

        private static void OnSetSignExtensionAlways(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first matching node is updated, even when several are selected.
            var vm = selection.OfType<BooleanArrayToNumberViewModel>().FirstOrDefault();
            if (vm is not null)
                vm.SignExtensionMode = SignExtension.Always;
        }

        /// <summary>
        /// Called during creation of the command content.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            // The three toggles sit three levels deep: configuration pane, then behavior group,
            // then the sign extension group.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    using (context.AddGroup(SignExtensionModeGroupCommand))
                    {
                        // The commands are added in the order Never, IfOutputSigned, Always.
                        context.Add(SetSignExtensionNeverCommand);
                        context.Add(SetSignExtensionIfOutputSignedCommand);
                        context.Add(SetSignExtensionAlwaysCommand);
                    }
                }
            }
        }
    }
}
