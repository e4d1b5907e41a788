/*
 * View model for a native method call node. It draws one fixed image, redraws when the selected
 * method call target changes, and puts a shared Configure command in the configuration pane. The
 * can-execute handler shows that command only when exactly one native method call is selected and
 * a feature toggle is on. The execute handler opens a modal dialog seeded with that node's current
 * target. It writes a newly built target back inside one user transaction, and only if the dialog
 * reports a change.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NIRestricted = NationalInstruments.Restricted;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a call to a native method in the active editor.
    /// </summary>
    public sealed class NativeMethodCallViewModel : NodeViewModel
    {
        /// <summary>Initializes an instance of NativeMethodCall ViewModel using the specified NativeMethodCall model.</summary>
        public NativeMethodCallViewModel(NativeMethodCall methodCall)
            : base(methodCall)
        {
        }

        /// <summary>
        /// The NativeMethodCall node.
        /// </summary>
        public NativeMethodCall Model
        {
            get { return (NativeMethodCall)Element; }
        }

        /// <summary>
        /// Handles the case where a model element other than the activeContainer
        /// changes its property.
        /// </summary>
        /// <param name="modelElement">Model element reporting the change.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="transactionItem">Transaction item attached to the model change.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
                                                        TransactionItem transactionItem)
        {
            // The base handling runs for every property, but only a change to the selected target
            // also invalidates rendering.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (propertyName == "SelectedMethodCallTarget")
            {
                InvalidateRender();
            }
        }

        /// <summary>Gets the data bound to canvas to render the element.
        /// View-models for standard elements will override this property to
        /// customize their apperance.</summary>
        /// <seealso cref="M:ViewModelBase.Invalidate(RenderValidation)"/>
        /// <seealso cref="M:ViewModelBase.InvalidateRender"/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The same image is returned for every target, with a uniform slicing thickness of
                // 10 on each edge.
                return EnumerableHelper.ToEnumerable(new ViewModelImageData(this)
                {
                    ImageSource = ResourceHelpers.LoadImage(typeof(MocCommonResource), "Resources/Diagram/Nodes/TempNode.png"),
                    Slicing = new Thickness(10)
                });
            }
        }

        /// <summary>
        /// Shell command to Configure target.
        /// </summary>
        public static readonly ICommandEx ConfigureCommand;

        /// <summary>
        /// A static constructor runs once for the type, so every instance of this view model shares
        /// the same ConfigureCommand object and its handlers.
        /// </summary>
        static NativeMethodCallViewModel()
        {
            ConfigureCommand = new ShellSelectionRelayCommand(HandleExecuteConfigure, HandleCanExecuteConfigure)
            {
                UIType = "button",
                LabelTitle = "Configure...",
                UniqueId = "NI.NativeMethodCall.ConfigureCommand",
                SmallImageSource = ResourceHelpers.LoadImage(typeof(NativeMethodCallViewModel),
                "Designer/Resources/BlockDiagram/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadImage(typeof(NativeMethodCallViewModel),
                    "Designer/Resources/BlockDiagram/placeholder_32x32.png"),
            };
        }

        /// <summary>
        /// This is the execute handler of ConfigureCommand, so it gets the whole selection rather
        /// than this instance.
        /// </summary>
        private static void HandleExecuteConfigure(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The dialog is declared before ShowModal so the callback below can read its
            // configuration after the user closes it.
            NativeMethodCallConfigurationDialog dialog;
            // Selected view models are mapped to their models and filtered to native method calls.
            // With zero or several matches nothing happens, which matches the can-execute rule.
            NativeMethodCall[] methodCalls = selection.Select(e => e.Model).OfType<NativeMethodCall>().ToArray();
            if (methodCalls.Length == 1)
            {
                // The dialog starts from the node's current target, so the user edits the existing
                // configuration rather than a blank one.
                dialog = new NativeMethodCallConfigurationDialog(methodCalls[0].SelectedMethodCallTarget);
                dialog.ShowModal(site.ActiveDocumentEditor, (who, userState) =>
                                              {
                                                  // If the dialog reports no change, the model is left
                                                  // untouched and no transaction is opened.
                                                  if (dialog.MethodCallConfiguration.Changed)
                                                  {
                                                      using (IActiveTransaction transaction =
                                                          methodCalls[0].TransactionManager.BeginTransaction("Native Method Call Configuration",
                                                          TransactionPurpose.User))
                                                      {
                                                          // A new target is built from the dialog's
                                                          // configuration and set on the single selected node.
                                                          methodCalls[0].ForceSetSelectedMethodCallTarget(
                                                              dialog.MethodCallConfiguration.ToNativeMethodCallTargetBuilder().CreateNativeMethodCallTarget
                                                              ());
                                                          // The commit keeps the target change as one user
                                                          // transaction on that node's transaction manager.
                                                          transaction.Commit();
                                                      }
                                                  }
                                              }, null);
            }
        }

        private static bool HandleCanExecuteConfigure(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
            DocumentEditSite site)
        {
            // The same filtering as the execute handler is used, so both handlers agree on what
            // counts as a valid selection.
            NativeMethodCall[] methodCalls = selection.Select(e => e.Model).OfType<NativeMethodCall>().ToArray();
            bool visible = false;
            if (methodCalls.Length == 1 && NIRestricted.FeatureToggles.VIFeatureToggles.IsNativeMethodCallConfigurationDialogEnabled)
            {
                visible = true;
            }
            // Visible is set to the same value that is returned. With zero or several nodes
            // selected, or the toggle off, the button is hidden as well as not executable.
            parameter.Visible = visible;
            return visible;
        }

        /// <summary>
        /// Create ViewModel Specific Commands.
        /// </summary>
        /// <param name="context">Command Presentation context</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base commands are added first. The using scopes then place the Configure button
            // inside the behavior group of the configuration pane and close both when done.
            base.CreateCommandContent(context);
               // Configuration Pane
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                context.Add(ConfigureCommand);
            }
        }
    }
}
