using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NIPFTypes = NationalInstruments.DataTypes.PFTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Dialog box with three buttons
    /// </summary>
    public class ThreeButtonDialog: PluginNode
    {
        #region Constants

        /// <summary>
        /// Name used for the WhichButton node.
        /// </summary>
        public static readonly string WhichButtonTermName = LocalizationHelpers.NotLocalized("Which Button?");

        /// <summary>
        /// ValriTor used for the WhichButton node's type which represents the names of which button got pressed.
        /// </summary>
        public static readonly ValriTor WhichButtonEnumType = VI.DataTypes.VITypes.WhichButton;

        /// <summary>
        /// Which button to be presses is the output.
        /// </summary>
        public enum WhichButton
        {
            /// <summary>
            /// Represents the left button.
            /// </summary>
            [PluginNodeTerminalDefaultValue]
            LeftButton,

            /// <summary>
            /// Represents the center button.
            /// </summary>
            CenterButton,

            /// <summary>
            /// Represents the right button.
            /// </summary>
            RightButton,

            /// <summary>
            /// Represents the window close button.
            /// </summary>
            WindowClose
        }

        /// <summary>
        /// How the message text is justified.
        /// </summary>
        public enum JustifyMessage
        {
            /// <summary>
            /// Left justified.
            /// </summary>
            Left,

            /// <summary>
            /// Centered.
            /// </summary>
            Center,

            /// <summary>
            /// Right justified.
            /// </summary>
            Right
        }

        /// <summary>
        /// Name of the Terminal that allows the dialog to be checked.
        /// </summary>
        public static readonly string AllowUserToCloseWindowTermName = LocalizationHelpers.NotLocalized("Allow user to close window? (TRUE)");

        /// <summary>
        /// Value of terminal default.
        /// </summary>
        public const bool DefaultAllowUserToCloseWindowValue = true;

        /// <summary>
        /// ValriTor used for the JustifyMessageEnum node's type which represents how to justify the message text.
        /// </summary>
        public static readonly ValriTor JustifyMessageEnumType = VITypes.MessageTextJustification;

        /// <summary>
        /// Name of the terminal which controls how the message is rendered inside the three button dialog.
        /// </summary>
        public static readonly string JustifyMessageTermName = LocalizationHelpers.NotLocalized("Justify Message (Left)");

        /// <summary>
        /// Default value in terminal.
        /// </summary>
        public const ushort DefaultJustifyMessageValue = 0;

        /// <summary>
        /// Default shortcut selection is Enter for left shortcut.
        /// This is derived from input order.
        /// </summary>
        public static readonly NativeDialogThreeButtonDialogShortcutsCollection DefaultKeyboardShortcutsCollectionValue = new NativeDialogThreeButtonDialogShortcutsCollection();

        /// <summary>
        /// ValriTor used for the keyboard shortcut cluster node's type.
        /// </summary>
        public static readonly ValriTor KeyboardShortcutsType = FormKeyboardShortcutsType();

        /// <summary>
        /// Name of the terminal that allows to select a key to click on the left button.
        /// </summary>
        public static readonly string KeyboardShortcutsTermName = NationalInstruments.Core.LocalizationHelpers.NotLocalized("Keyboard Shortcuts (Left is <Enter>)");

        /// <summary>
        /// Name of the terminal whose value will be displayed on the title bar of the dialog.
        /// </summary>
        public static readonly string WindowTitleTextTermName = NationalInstruments.Core.LocalizationHelpers.NotLocalized("Window Title (\" \")");

        /// <summary>
        /// Default value placed on terminal Window Title.
        /// </summary>
        [PluginNodeTerminalDefaultValue]
        public const string DefaultWindowTitleText = "";

        /// <summary>
        /// Name of the terminal whose value will be displayed on the right button.
        /// </summary>
        public static readonly string RightButtonTextTermName = LocalizationHelpers.NotLocalized("Right Button Text (\"Cancel\")");

        /// <summary>
        /// Default value placed on terminal Default Right Button Text to give it localizability.
        /// </summary>
        [PluginNodeTerminalDefaultValue]
        public static readonly string DefaultRightButtonText = PublicResources.DialogCancel;

        /// <summary>
        /// Name of the terminal whose value will be displayed on the center button.
        /// </summary>
        public static readonly string CenterButtonTextTermName = LocalizationHelpers.NotLocalized("Center Button Text (\"No\")");

        /// <summary>
        /// Default value placed on terminal Default Center Button Text to give it localizability.
        /// </summary>
        [PluginNodeTerminalDefaultValue]
        public static readonly string DefaultCenterButtonText = PublicResources.DialogNo;

        /// <summary>
        /// Name of the terminal whose value will be displayed on the left button.
        /// </summary>
        public static readonly string LeftButtonTextTermName = LocalizationHelpers.NotLocalized("Left Button Text (\"Yes\")");

        /// <summary>
        /// Default value placed on terminal Default Left Button Text to give it localizability.
        /// </summary>
        [PluginNodeTerminalDefaultValue]
        public static readonly string DefaultLeftButtonText = PublicResources.DialogYes;

        /// <summary>
        /// Name used to represent Message term in the Dfir.
        /// </summary>
        public static readonly string MessageTextTermName = LocalizationHelpers.NotLocalized("message");

        #endregion Constants

        /// <summary>
        /// Creates a new instance of the Dfir node.
        /// </summary>
        /// <param name="parentNode">The parent of this Dfir node.</param>
        public ThreeButtonDialog(Node parentNode)
            : base(parentNode, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// Creates a new instance of the Dfir node with specific terminals.
        /// </summary>
        /// <param name="parentNode">The parent of this Dfir node.</param>
        /// <param name="terminalInfo">The essential information of the terminals of the type node.</param>
        public ThreeButtonDialog(Node parentNode, PluginNodeTerminalInfo terminalInfo)
          : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Creates the terminal archetypes for the Dfir to create as instances.
        /// </summary>
        /// <returns>The terminal archetypes for the Dfir to create as instances.</returns>
        private static PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
        {
            // The public terminals, listed as one output followed by eight inputs. Each type must
            // match what DoTypePropagationAsync assigns and what the native parameter it is routed
            // to accepts in DecomposeAsync.
            return new PluginNodeTerminalInfo(new List<CommonPluginNodeTerminalInfo>
                                                  {
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              // The output carries the raw native return code,
                                                              // typed as the WhichButton enum. It is not
                                                              // converted, so the native IDs must line up with
                                                              // that enum's values.
                                                              DataType = WhichButtonEnumType,
                                                              Direction = Direction.Output,
                                                              Name = WhichButtonTermName
                                                          },
                                                        new CommonPluginNodeTerminalInfo
                                                          {
                                                              DataType = NIPFTypes.Boolean,
                                                              Direction = Direction.Input,
                                                              Name = AllowUserToCloseWindowTermName
                                                          },
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              DataType = JustifyMessageEnumType,
                                                              Direction = Direction.Input,
                                                              Name = JustifyMessageTermName
                                                          },
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              DataType = KeyboardShortcutsType,
                                                              Direction = Direction.Input,
                                                              Name = KeyboardShortcutsTermName
                                                          },
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              DataType = NIPFTypes.String,
                                                              Direction = Direction.Input,
                                                              Name = WindowTitleTextTermName
                                                          },
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              DataType = NIPFTypes.String,
                                                              Direction = Direction.Input,
                                                              Name = RightButtonTextTermName
                                                          },
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              DataType = NIPFTypes.String,
                                                              Direction = Direction.Input,
                                                              Name = CenterButtonTextTermName
                                                          },
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              DataType = NIPFTypes.String,
                                                              Direction = Direction.Input,
                                                              Name = LeftButtonTextTermName
                                                          },
                                                      new CommonPluginNodeTerminalInfo
                                                          {
                                                              DataType = NIPFTypes.String,
                                                              Direction = Direction.Input,
                                                              Name = MessageTextTermName
                                                          }
                                                  });
        }

        /// <summary>
        /// Initializes a new instance of the ThreeButtonDialog class.
        /// </summary>
        /// <param name="parentNode">The parent of the node instance that is being created.</param>
        /// <param name="nodeToCopy">The node that is being copied.</param>
        /// <param name="nodeCopyInfo">The node copy info structure that is passed from copying.</param>
        private ThreeButtonDialog(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo){}

        /// <summary>
        /// Gets the runtime behavior of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Host is the only behavior returned, as for the two-button dialog.
            get
            {
                return RuntimeBehaviorFlags.Host;
            }
        }

        /// <summary>
        /// Gets the output terminal representing the three button dialog result, ie, the button which is pressed.
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                return this.GetTerminalByName(WhichButtonTermName);
            }
        }

        /// <summary>
        /// Gets the AllowUserToCloseWindowTerminal.
        /// </summary>
        public Terminal AllowUserToCloseWindowTerminal
        {
            get
            {
                return this.GetTerminalByName(AllowUserToCloseWindowTermName);
            }
        }

        /// <summary>
        /// Gets the JustifyMessageTerminal terminal.
        /// </summary>
        public Terminal JustifyMessageTerminal
        {
            get
            {
                return this.GetTerminalByName(JustifyMessageTermName);
            }
        }

        /// <summary>
        /// Gets an ValriTor describing the keyboard shortcut input
        /// </summary>
        /// <returns>ValriTor for KeyboardShortcuts terminal.</returns>
        private static ValriTor FormKeyboardShortcutsType()
        {
            // The shortcuts terminal type comes from the default collection instance. That keeps
            // the wired-in default constant and the terminal type the same by construction.
            return DefaultKeyboardShortcutsCollectionValue.GetValriTor();
        }

        /// <summary>
        /// Gets the KeyboardShortcutsTerminal terminal.
        /// </summary>
        public Terminal KeyboardShortcutsTerminal
        {
            get
            {
                return this.GetTerminalByName(KeyboardShortcutsTermName);
            }
        }

        /// <summary>
        /// Gets the WindowTitleTextTerminal terminal.
        /// </summary>
        public Terminal WindowTitleTextTerminal
        {
            get
            {
                return this.GetTerminalByName(WindowTitleTextTermName);
            }
        }

        /// <summary>
        /// Gets the RightButtonTextTerminal terminal.
        /// </summary>
        public Terminal RightButtonTextTerminal
        {
            get
            {
                return this.GetTerminalByName(RightButtonTextTermName);
            }
        }

        /// <summary>
        /// Gets the CenterButtonTextTerminal terminal.
        /// </summary>
        public Terminal CenterButtonTextTerminal
        {
            get
            {
                return this.GetTerminalByName(CenterButtonTextTermName);
            }
        }

        /// <summary>
        /// Gets the LeftButtonTextTerminal terminal.
        /// </summary>
        public Terminal LeftButtonTextTerminal
        {
            get
            {
                return this.GetTerminalByName(LeftButtonTextTermName);
            }
        }

        /// <summary>
        /// Gets the MessageTextTerminal terminal.
        /// </summary>
        public Terminal MessageTextTerminal
        {
            get
            {
                return this.GetTerminalByName(MessageTextTermName);
            }
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copying goes through the private copy constructor, which keeps the copied node's
            // terminals.
            return new ThreeButtonDialog(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node is always decomposed on the target, into the native call built in
            // DecomposeAsync.
            return DecomposeStrategy.DecomposeOnTarget;
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Each type set here must equal the one declared in FormPluginNodeTerminalInfo.
            OutputTerminal.DataType = WhichButtonEnumType;
            AllowUserToCloseWindowTerminal.DataType = NIPFTypes.Boolean;
            JustifyMessageTerminal.DataType = JustifyMessageEnumType;
            KeyboardShortcutsTerminal.DataType = KeyboardShortcutsType;
            WindowTitleTextTerminal.DataType = NIPFTypes.String;
            RightButtonTextTerminal.DataType = NIPFTypes.String;
            CenterButtonTextTerminal.DataType = NIPFTypes.String;
            LeftButtonTextTerminal.DataType = NIPFTypes.String;
            MessageTextTerminal.DataType = NIPFTypes.String;

            // Only the message is required. Every other input falls back to a default in
            // DecomposeAsync.
            SemanticAnalysisTools.TestRequiredTerminalConnected(MessageTextTerminal);

            // All the work is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Parameter order must match the native NCGRunThreeButtonDialog signature: message,
            // three titles, default button, dialog title, justification, shortcuts, allow close.
            NativeMethodTypeBuilder builder = new NativeMethodTypeBuilder("LabVIEW", "NCGRunThreeButtonDialog", System.Runtime.InteropServices.CallingConvention.Cdecl);
            builder.ReturnType = NIPFTypes.Int32; //each button has an Int32 ID
            builder.AddParameter(NativeMethodParameterType.CString, "message", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);
            builder.AddParameter(NativeMethodParameterType.CString, "oneTitle", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);
            builder.AddParameter(NativeMethodParameterType.CString, "twoTitle", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);
            builder.AddParameter(NativeMethodParameterType.CString, "threeTitle", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);
            builder.AddParameter(NIPFTypes.Int32, "defaultButton", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);
            builder.AddParameter(NativeMethodParameterType.CString, "dialogTitle", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);
            builder.AddParameter(NIPFTypes.Int32, "justification", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);
            // The shortcuts cluster is passed as a type-adapting handle, by value, and its passing
            // rule is PassRequiredByCaller where the others use PassRequiredByStaticCall.
            builder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, "shortcutsCluster", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByCaller);
            builder.AddParameter(NIPFTypes.Int32, "allowClose", NIParameterPassingRule.ConvertBeforeCallProvidedByCaller, NIParameterPassingRule.PassRequiredByStaticCall);

            // There is only one overload type, so index 0 is resolved below.
            ValriTor threeButtonDialogType = builder.CreateNativeMethodType();
            MethodCall nativeCall = MethodCall.CreateNativeCallWithErrorTerminals(diagram, new ValriTor[] { threeButtonDialogType}, 1);

            nativeCall.ResolvedOverload = 0;
            // UpdateTerminals must come before the lookups, because it creates the terminals named
            // by the parameters.
            nativeCall.UpdateTerminals();
            Terminal messageTerm = nativeCall.GetTerminalByName("message");
            // oneTitle, twoTitle and threeTitle carry the left, center and right button captions,
            // in that order.
            Terminal leftTitleTerm = nativeCall.GetTerminalByName("oneTitle");
            Terminal centerTitleTerm = nativeCall.GetTerminalByName("twoTitle");
            Terminal rightTitleTerm = nativeCall.GetTerminalByName("threeTitle");
            Terminal defaultButtonTerm = nativeCall.GetTerminalByName("defaultButton");
            Terminal dialogTitleTerm = nativeCall.GetTerminalByName("dialogTitle");
            Terminal justificationTerm = nativeCall.GetTerminalByName("justification");
            // The cluster's input terminal is named with an " in" suffix, unlike the other
            // parameters, which are looked up by their bare names.
            Terminal shortcutsClusterTerm = nativeCall.GetTerminalByName("shortcutsCluster in");
            Terminal allowCloseTerm = nativeCall.GetTerminalByName("allowClose");

            // Port public terminals to dfir terminals.
            terminalAssociator.AssociateTerminalByName(MessageTextTermName, messageTerm);

            // Each unwired optional input receives a constant default, so every native parameter
            // is always driven.
            if (this.LeftButtonTextTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(LeftButtonTextTermName, leftTitleTerm);
            }
            else // wire a default to the terminal
            {
                WiringHelpers.WireTogether(Constant.Create(diagram, DefaultLeftButtonText, NIPFTypes.String).OutputTerminal, leftTitleTerm);
            }

            if (this.CenterButtonTextTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(CenterButtonTextTermName, centerTitleTerm);
            }
            else // wire a default to the terminal
            {
                WiringHelpers.WireTogether(Constant.Create(diagram, DefaultCenterButtonText, NIPFTypes.String).OutputTerminal, centerTitleTerm);
            }

            if (this.RightButtonTextTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(RightButtonTextTermName, rightTitleTerm);
            }
            else // wire a default to the terminal
            {
                 WiringHelpers.WireTogether(Constant.Create(diagram, DefaultRightButtonText, NIPFTypes.String).OutputTerminal, rightTitleTerm);
            }

            if (this.JustifyMessageTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(JustifyMessageTermName, justificationTerm);
            }
            else // wire a default to the terminal
            {
                // Default justification 0 is written as a MessageTextJustification constant, so
                // that it matches the terminal type. JustifyMessage.Left is also 0.
                WiringHelpers.WireTogether(Constant.Create(diagram, DefaultJustifyMessageValue, VITypes.MessageTextJustification).OutputTerminal, justificationTerm);
            }

            if (this.KeyboardShortcutsTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(KeyboardShortcutsTermName, shortcutsClusterTerm);
            }
            else // wire a default to the terminal
            {
                // The default cluster is the same instance that defines KeyboardShortcutsType.
                WiringHelpers.WireTogether(Constant.Create(diagram, DefaultKeyboardShortcutsCollectionValue, KeyboardShortcutsType).OutputTerminal, shortcutsClusterTerm);
            }

            // wire allow close
            SelectPrimitive selectPrim = SelectPrimitive.Create(diagram);
            
            // use constants for select t and f, and wire output to allowCloseTerm
            Constant constFalse = Constant.Create(diagram, 0, NIPFTypes.Int32);
            // The native allowClose parameter is an Int32. A Select turns the Boolean input into 1
            // for TRUE and 0 for FALSE.
            Constant constTrue = Constant.Create(diagram, 1, NIPFTypes.Int32);

            // WireTogether is called here with the Select inputs first and the constant outputs
            // second, the reverse of the order used elsewhere.
            WiringHelpers.WireTogether(selectPrim.TTerminal, constTrue.OutputTerminal);
            WiringHelpers.WireTogether(selectPrim.FTerminal, constFalse.OutputTerminal);
            WiringHelpers.WireTogether(selectPrim.SelectTrueOrFalseTerminal, allowCloseTerm);

            // The user's Boolean, or the default TRUE, drives the Select's selector rather than
            // the native parameter directly.
            if (this.AllowUserToCloseWindowTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(AllowUserToCloseWindowTermName, selectPrim.STerminal);
            }
            else // wire a default to the terminal
            {
                WiringHelpers.WireTogether(Constant.Create(diagram, DefaultAllowUserToCloseWindowValue, NIPFTypes.Boolean).OutputTerminal, selectPrim.STerminal);
            }

            // When the window title is unwired, the default is an empty string.
            if (this.WindowTitleTextTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByName(WindowTitleTextTermName, dialogTitleTerm);
            }
            else // wire a default to the terminal
            {
                WiringHelpers.WireTogether(Constant.Create(diagram, DefaultWindowTitleText, NIPFTypes.String).OutputTerminal, dialogTitleTerm);
            }

            // wire the defaults of the native function that are not part of the prototype block diagram
            WiringHelpers.WireTogether(Constant.Create(diagram, 0, NIPFTypes.Int32).OutputTerminal, defaultButtonTerm);
            
            // The native Int32 return value, the ID of the pressed button, is passed straight to
            // the output.
            Terminal processReturnTypeTerminal = nativeCall.GetTerminalInfo(threeButtonDialogType.GetReturnType()).First;

            // The output is associated with no conversion, so its WhichButton typing depends on
            // the native return values matching that enum.
            terminalAssociator.AssociateTerminalByName(WhichButtonTermName, processReturnTypeTerminal);

            // All the work is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }


    }

}
