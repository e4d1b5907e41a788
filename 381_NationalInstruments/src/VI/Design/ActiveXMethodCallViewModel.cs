/*
 * Presents an ActiveX method call node on the diagram and lets the user pick which method it
 * invokes. Rendering adds the method name as wrapped text after the base render items; the name is
 * the node's method type with a localized prefix stripped. The shared invoke command is a combo
 * box in the configuration pane. UpdateActiveXMethodOptions fills its choices once from the
 * methods of the ActiveX class behind the node's refnum type and preselects the current method.
 * ActiveXMethodSelectionChanged then writes the picked method back as a new call target on every
 * selected node in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.SourceModel.Validation;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.NativeTarget;
using NationalInstruments.DataTypes;
using NationalInstruments.PlatformFramework;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for an ActiveXMethodCall
    /// </summary>
    internal class ActiveXMethodCallViewModel : NodeViewModel
    {
        /// <summary>
        /// Padding between the ActiveMethod name and individual parameter names
        /// </summary>
        public const int Padding = 5;

        /// <summary>
        /// Invoke the selected ActiveX Method
        /// </summary>
        public static readonly ICommandEx ActiveXMethodInvokeCommand = new ShellSelectionRelayCommand(ActiveXMethodSelectionChanged, UpdateActiveXMethodOptions)
        {
            UniqueId = "NI.LabVIEW.VI:ActiveXMethodCall.ActiveXMethodInvoke",
            LabelTitle = LocalizedStrings.ActiveXMethodCallViewModel_ActiveXMethodCommandName,
            UIType = "comboBox"
        };

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modelElement">ActiveXMethodCall model element</param>
        public ActiveXMethodCallViewModel(Node modelElement)
            : base(modelElement)
        {
        }

        /// <summary>
        /// Gets the foreground Uri to use in rendering an ActiveXMethodCall-compatible Node
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(MocCommonResource), @"/Resources/Diagram/Nodes/ActiveXMethodCall"); }
        }

        /// <summary>
        /// Gets the ActiveXMethodCall associated with this ViewModel
        /// </summary>
        public ActiveXMethodCall ActiveXMethodCall
        {
            // Null when the element is not an ActiveXMethodCall, since the cast uses as.
            get { return Element as ActiveXMethodCall; }
        }

        /// <summary>
        /// Gets the name of the Invoke Node for rendering
        /// </summary>
        /// <returns>the RenderData with the Normalized name for the invoke nodes including the padding.</returns>
        private TextData GetActiveMethodNameAsRenderData(SMSize size)
        {
            // The text is the method type's string form with its first n characters dropped, n
            // being the length of the localized method prefix, then trimmed; wrapping lets long
            // names break across lines.
            var invokeRenderData =
                new TextData
                {
                    Text =
                        ActiveXMethodCall.ActiveXMethodType.ToString()
                            .Substring(LocalizedStrings.ActiveXMethodCallViewModel_ActiveXMethodPrefix.Length)
                            .Trim(),
                    TextWrapping = true
                };
            // Height and fit area are both reduced by Padding; for bounds of 40 by 30 the text
            // gets height 25 and is fitted into 35 by 25.
            invokeRenderData.Height = size.Height - Padding;
            invokeRenderData.ComputeFitSize(new SMSize(size.Width - Padding, size.Height - Padding));
            // The left margin is 1 and the other three sides use Padding (5), keeping the name
            // clear of the node's edges.
            invokeRenderData.Margin = new SMThickness(1, Padding, Padding, Padding);
            return invokeRenderData;
        }

        /// <summary>
        /// Gets an enumeration of data required to render this element.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Base items come first, so the method name is yielded last, after the node's
                // standard render data.
                foreach (var renderData in base.RenderData)
                {
                    yield return renderData;
                }

                // The size is read from the model's current bounds on every enumeration, so a
                // resized node gets a refitted name.
                yield return GetActiveMethodNameAsRenderData(new SMSize(Model.Bounds.Width, Model.Bounds.Height));
            }
        }

        /// <summary>
        /// Applies the combo box choice by building one call target from the chosen method and
        /// assigning it to every selected node.
        /// </summary>
        private static void ActiveXMethodSelectionChanged(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            List<ActiveXMethodCallViewModel> activeXMethodViewModels = selection.OfType<ActiveXMethodCallViewModel>().ToList();
            ActiveXMethodCallViewModel activeXMethodViewModel = activeXMethodViewModels.First();

            var choice = parameter as ChoiceCommandParameter;

            // Runs only when every selected node has the same refnum type as the first one and a
            // choice was actually selected; otherwise nothing changes.
            if (activeXMethodViewModels.All(x => { return object.Equals(x.ActiveXMethodCall.RefnumInTerminalType, activeXMethodViewModel.ActiveXMethodCall.RefnumInTerminalType); }) && choice != null && choice.SelectedChoice != null)
            {
                // The selected choice's value is the method ValriTor that was stored when the
                // choices were built in UpdateActiveXMethodOptions.
                ValriTor newInvokeValriTor = (ValriTor)((ValueCommandParameter)choice).Value;
                // One target object is created and shared by all selected nodes.
                ActiveXMethodCallTarget newMethodCall = new ActiveXMethodCallTarget(newInvokeValriTor);

                //Change the call target
                using (NationalInstruments.SourceModel.IActiveTransaction poolTransaction = activeXMethodViewModel.ActiveXMethodCall.TransactionManager.BeginTransaction("Method selection changed"))
                {
                    // All assignments happen inside one transaction, so they commit together as a
                    // single change.
                    activeXMethodViewModels.ForEach(x => { x.ActiveXMethodCall.CallTarget = newMethodCall; });
                    poolTransaction.Commit();
                }
                // Redraws the first node so its displayed method name reflects the new target.
                activeXMethodViewModel.InvalidateRender();
            }
        }

        /// <summary>
        /// Fills the combo box choices; returns false only when no ActiveX class for the refnum
        /// type is found through the host's library manager, and true in every other case.
        /// </summary>
        private static bool UpdateActiveXMethodOptions(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            List<ActiveXMethodCallViewModel> activeXMethodCallViewModels = selection.OfType<ActiveXMethodCallViewModel>().ToList();
            ActiveXMethodCallViewModel activeXMethodCallViewModel = activeXMethodCallViewModels.First();
            var choice = parameter as ChoiceCommandParameter;

            ActiveXMethodCall activeXMethodCall = activeXMethodCallViewModel.ActiveXMethodCall;
            // True when every selected node shares the first node's refnum type.
            bool allAreActiveXControls = activeXMethodCallViewModels.All(x => { return object.Equals(activeXMethodCall.RefnumInTerminalType, x.ActiveXMethodCall.RefnumInTerminalType); });

            // Choices are built only while Choices is still null, and only for an ActiveX refnum
            // shared by the whole selection; later calls skip straight to returning true.
            if (activeXMethodCallViewModel != null && choice != null && choice.Choices == null && ActiveXNITypeHelper.IsActiveXRefnum(activeXMethodCall.RefnumInTerminalType) && allAreActiveXControls)
            {
                //create new choices
                ValriTor refnumInTerminalType = activeXMethodCall.RefnumInTerminalType;
                List<ChoiceCommandParameterChoice> choices = new List<ChoiceCommandParameterChoice>();
                var activeXClass = ActiveXLibraryManagerHelper.FindActiveXClassForValriTor(ActiveXLibraryManagerHelper.GetActiveXLibraryManager(host), refnumInTerminalType);

                if (activeXClass == null)
                {
                    //don't have the right information from this machine
                    return false;
                }

                //try to get select the right method
                string oldActiveXMethodName = null;
                // The old name is captured only when the current method type is a function;
                // otherwise no choice is preselected.
                if (activeXMethodCall.ActiveXMethodType.IsFunction())
                {
                    oldActiveXMethodName = activeXMethodCall.ActiveXMethodType.GetName();
                }

                ValriTor oldValriTor = ValriTor.Unset;
                // Each method of the class for the refnum's interface becomes a choice whose value
                // is its ValriTor and whose label is its name. The method matching the old name is
                // remembered; if several share that name, the last one wins.
                foreach (ValriTor methodValriTor in activeXClass.CreateMethods(ActiveXNITypeHelper.GetInterfaceGuid(refnumInTerminalType)))
                {
                    choices.Add(new ChoiceCommandParameterChoice(methodValriTor, (ImageSource)null, methodValriTor.GetName()));
                    if (!string.IsNullOrEmpty(oldActiveXMethodName) && methodValriTor.GetName() == oldActiveXMethodName)
                    {
                        oldValriTor = methodValriTor;
                    }
                }
                choice.Choices = choices;

                // Preselection is dropped when the current call target's declaring type differs
                // from the refnum type, so a name match from a different type is not chosen.
                if (activeXMethodCall.CallTarget.Signature.GetDeclaringType() != refnumInTerminalType)
                {
                    oldValriTor = ValriTor.Unset;
                }

                if (!oldValriTor.IsUnset())
                {
                    // Chosen is set only when a match survived; otherwise the combo box starts
                    // with no preset selection.
                    choice.Chosen = oldValriTor;
                }
            }

            return true;
        }

        /// <summary>
        /// Create configuration commands to show in the configuration pane.
        /// </summary>
        /// <param name="context">Supplies the context for the presentation of these commands.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base node's commands come first, then the method combo box is added to the
            // Behavior group of the configuration pane.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                context.Add(ActiveXMethodInvokeCommand);
            }
        }
    }
}
