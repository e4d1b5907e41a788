/*
 * View model for an ActiveX method call node on the diagram. It draws the node's base graphics
 * plus the name of the current method, and adds a combo box to the configuration pane for picking
 * the method the node calls. The static constructor builds one shared selection command from two
 * handlers. UpdateActiveXMethodOptions fills the choices from the ActiveX class of the node's
 * input reference, and ActiveXMethodSelectionChanged applies the picked method to the selected
 * nodes. Both handlers act on the whole selection, and they only fill or apply choices when every
 * selected node has the same reference input type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.NativeTarget.VI.Design
{
    internal class ActiveXMethodCallViewModel : NodeViewModel
    {
        /// <summary>
        /// Shared by all instances, assigned once in the static constructor and added to the
        /// configuration pane by CreateCommandContent.
        /// </summary>
        public static readonly ICommandEx ActiveXMethodInvokeCommand;
        /// <summary>
        /// Subtracted from the node's width and height when the method name text is sized and
        /// fitted.
        /// </summary>
        public const int Padding = 5;

        public ActiveXMethodCallViewModel(NationalInstruments.SourceModel.Node modelElement)
            : base(modelElement)
        {
        }

        protected override ResourceUri ForegroundUri =>
            new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ActiveXMethodCall");

        public SourceModel.ActiveXMethodCall ActiveXMethodCall => Element as SourceModel.ActiveXMethodCall;

        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Draw the base render data, then the name of the method
                foreach (var data in base.RenderData)
                {
                    yield return data;
                }

                // The text is sized from the node's current bounds, so it is recomputed each time
                // the render data is enumerated.
                yield return GetActiveMethodNameAsRenderData(new SMSize(Model.Bounds.Width, Model.Bounds.Height));
            }
        }

        /// <summary>
        /// Renders the text data, show the method that is being used.
        /// </summary>
        private TextData GetActiveMethodNameAsRenderData(SMSize size)
        {
            // Removes as many leading characters as the localized prefix has, so the method type's
            // string must be at least that long or Substring throws. For example, "ActiveX Method:
            // Open" becomes " Open", which Trim turns into "Open".
            TextData renderData = new TextData()
            {
                Text = ActiveXMethodCall.ActiveXMethodType.ToString().Substring(Resources.LocalizedStrings.ActiveXMethodCallViewModel_ActiveXMethodPrefix.Length).Trim(), // Strip off the leading 'ActiveX Method:'
                TextWrapping = true,
                Height = size.Height - Padding
            };
            // Fits the text to the node less Padding on each axis, so a 60 by 40 node gives a 55
            // by 35 area.
            renderData.ComputeFitSize(new SMSize(size.Width - Padding, size.Height - Padding));
            renderData.Margin = new SMThickness(1, 5, 5, 5);
            return renderData;
        }

        private static void ActiveXMethodSelectionChanged(ICommandParameter parameter,
                                                              IEnumerable<IViewModel> selection,
                                                              ICompositionHost host,
                                                              DocumentEditSite site)
        {
            var viewModels = selection.OfType<ActiveXMethodCallViewModel>().ToList();
            // First throws when the selection holds no ActiveX method call nodes.
            var first = viewModels.First();

            // Any parameter that is not a choice parameter ends the handler without changing
            // anything.
            if (!(parameter is ChoiceCommandParameter chooser))
            {
                return;
            }

            // We are only allowing changes when all the method nodes have the same reference in input.
            if (viewModels.All(x => Equals(x.ActiveXMethodCall.RefnumInTerminalType, first.ActiveXMethodCall.RefnumInTerminalType))
                && chooser.SelectedChoice != null)
            {
                // One call target instance is built from the chosen ValriTor and assigned to every
                // selected node.
                NativeTarget.VI.SourceModel.ActiveXMethodCallTarget newMethodCall = new SourceModel.ActiveXMethodCallTarget((ValriTor)chooser.Value);
                // Putting all the assignments in one user transaction makes them a single step for
                // undo.
                using (var trans = first.ActiveXMethodCall.TransactionManager.BeginTransaction("Method selection changed", TransactionPurpose.User))
                {
                    viewModels.ForEach(x => x.ActiveXMethodCall.CallTarget = newMethodCall);
                    trans.Commit();
                }
                first.InvalidateRender();
            }
        }
        private static bool UpdateActiveXMethodOptions(ICommandParameter parameter,
                                                              IEnumerable<IViewModel> selection,
                                                              ICompositionHost host,
                                                              DocumentEditSite site)
        {
            var viewModels = selection.OfType<ActiveXMethodCallViewModel>().ToList();
            var first = viewModels.First();
            // When the parameter is not a choice parameter, chooser is null, so no choices are
            // built, but the command still reports true below.
            var chooser = parameter as ChoiceCommandParameter;
            var firstActiveXMethodCall = first.ActiveXMethodCall;
            var allAxcSameRefnum = viewModels.All(x => Equals(firstActiveXMethodCall.RefnumInTerminalType, x.ActiveXMethodCall.RefnumInTerminalType));

            if (first != null)
            {
                // Choices are built only while Choices is still null, only for an ActiveX
                // reference input, and only when all selected nodes share that reference.
                if (chooser != null
                    && chooser.Choices == null
                    && firstActiveXMethodCall.RefnumInTerminalType.IsActiveXReference()
                    && allAxcSameRefnum)
                {
                    var valritor = firstActiveXMethodCall.RefnumInTerminalType;
                    var methodChoices = new List<ChoiceCommandParameterChoice>();
                    var activeXClass = host.GetActiveXLibraryManager().FindActiveXClassForValriTor(valritor);
                    ValriTor defaultMethodChosen = ValriTor.Unset;
                    if (activeXClass == null)
                    {
                        // If no ActiveX class is found for the reference, the command reports
                        // false.
                        return false;
                    }
                    string functionName = null;
                    // The current method name is kept only when the method type is a function, so
                    // that it can be preselected.
                    if (firstActiveXMethodCall.ActiveXMethodType.IsFunction())
                    {
                        functionName = firstActiveXMethodCall.ActiveXMethodType.GetName();
                    }
                    // Each method of the reference's interface becomes a choice labeled with its
                    // name, and a method whose name matches the current function becomes the
                    // default.
                    foreach (var method in activeXClass.CreateMethods(valritor.GetInterfaceGuid()))
                    {
                        methodChoices.Add(new ChoiceCommandParameterChoice(method, PlatformImage.NullImage, method.GetName()));
                        if (!string.IsNullOrEmpty(functionName) && method.GetName() == functionName)
                        {
                            defaultMethodChosen = method;
                        }
                    }
                    chooser.Choices = methodChoices;

                    // CR 445680, OpenService calls keep default method. 
                    if (firstActiveXMethodCall.CallTarget.Signature.GetDeclaringType() != valritor)
                    {
                        defaultMethodChosen = ValriTor.Unset;
                    }

                    // Chosen is left as it was when no matching method was found.
                    if (!defaultMethodChosen.IsUnset())
                    {
                        chooser.Chosen = defaultMethodChosen;
                    }
                }

                return true;
            }
            return false;
        }
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                context.Add(ActiveXMethodInvokeCommand);
            }
        }
        static ActiveXMethodCallViewModel()
        {
            // The selection handler applies the pick and the update handler fills the options; the
            // comboBox UI type shows them as a drop-down list.
            ActiveXMethodInvokeCommand = new ShellSelectionRelayCommand(ActiveXMethodSelectionChanged, UpdateActiveXMethodOptions)
            {
                UniqueId = "NI.LabVIEW.VI:ActiveXMethodCall.ActiveXMethodInvoke",
                LabelTitle = Resources.LocalizedStrings.ActiveXMethodCallViewModel_ActiveXMethodCommandName,
                UIType = "comboBox"
            };
        }
    }
}
