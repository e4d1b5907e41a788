using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A MethodCall is a node in the DFIR tree that represents a call to
    /// another method either inlined or as a subroutine
    /// </summary>
    [DebuggerDisplay("MethodCall: {MethodName} on {DfirRoot.Name}")]
    public class MethodCall : Node, IOverloadGroup
    {
        #region Terminals
        /// <summary>
        /// Defines the name of the LibraryPath input terminal
        /// </summary>
        private const string LibraryPathInTerminalName = "#lpi";

        /// <summary>
        /// Defines the name of the LibraryPath output terminal
        /// </summary>
        private const string LibraryPathOutTerminalName = "#lpo";

        /// <summary>
        /// Defines the name of the Error input terminal
        /// </summary>
        /// <remarks>Protected identifier to enable 'equality by reference' check at the derived classes
        /// and appropriate code generation</remarks>
        protected const string ErrorInTerminalName = "#ei";

        /// <summary>
        /// Defines the name of the Error output terminal
        /// </summary>
        /// <remarks>Protected identifier to enable 'equality by reference' check at the derived classes
        /// and appropriate code generation</remarks>
        protected const string ErrorOutTerminalName = "#eo";

        /// <summary>
        /// Defines the return value terminal name
        /// </summary>
        private const string ReturnValueTerminalName = "return";

        /// <summary>
        /// Defines the prefix of instance terminal names. The instance terminal is optional, a user should not look for instance terminal directly.
        /// Instead, user should get the terminal for the ordinal parameter.
        /// e.g. in.Item[0].Length will create instance terminal for String.Length, etc.
        /// </summary>
        private const string InstanceTerminalNamePrefix = "reference";

        /// <summary>
        /// Defines the instance input terminal name
        /// </summary>
        private const string InstanceInTerminalName = "reference in";

        /// <summary>
        /// Defines the instance output terminal name
        /// </summary>
        private const string InstanceOutTerminalName = "reference out";

        private ValriTor _methodSignature;
        private int[] _callIndexByTerminalIndex;
        private BuildSpec _targetBuildSpec;
        private CompilableDefinitionName _targetName;

        /// <summary>
        /// Gets a value indicating whether the method is a "source-based subroutine" i.e., the code for the method
        /// is derived from its source DFIR
        /// </summary>
        public bool IsSourceBasedSubroutine { get; private set; }

        /// <summary>
        /// Gets how many fixed terminals, if any, we have on this node
        /// </summary>
        /// <remarks>We index terminals based on call index, so the fixed terminals count in that index.  Callers who want to enumerate ordinary terminals (e.g. for VIL differencing) should be made to skip them</remarks>
        public int FixedTerminals { get; private set; }

        /// <summary>
        /// Gets the input instance reference terminal that provides the reference on which the method executes.
        /// (.NET-type direct method calls. I.e. call on literals. Maps to .NET's "Instance" field)
        /// </summary>
        public Terminal InstanceInTerminal
        {
            get
            {
                return GetTerminal(InstanceInTerminalName);
            }
        }

        /// <summary>
        /// Gets the output instance reference terminal to codegen as the return value of the method, after invoking
        /// it with the value from the input instance reference terminal.
        /// (.NET-type direct method calls. I.e. call on literals, followed by a constructor call. Maps to .NET's "Instance" field)
        /// </summary>
        public Terminal InstanceOutTerminal
        {
            get
            {
                return GetTerminal(InstanceOutTerminalName);
            }
        }

        /// <summary>
        /// Gets the LibraryPath output terminal of the node to be used as an input for another method call
        /// This terminal exists only for native methods
        /// </summary>
        public Terminal LibraryPathOutTerminal
        {
            get
            {
                return GetTerminal(LibraryPathOutTerminalName);
            }
        }

        /// <summary>
        /// Gets the LibraryPath input terminal of the node to receive path from another method call
        /// This terminal exists only for native methods
        /// </summary>
        public Terminal LibraryPathInTerminal
        {
            get
            {
                return GetTerminal(LibraryPathInTerminalName);
            }
        }

        /// <summary>
        /// Gets the Error input terminal of the node to receive error from another method call
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return GetTerminal(ErrorInTerminalName);
            }
        }

        /// <summary>
        /// Gets the Error output terminal which can be used to get the error out of the method
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return GetTerminal(ErrorOutTerminalName);
            }
        }

        /// <summary>
        /// Gets the return value terminal if there is one
        /// </summary>
        public Terminal ReturnValueTerminal
        {
            get
            {
                return GetTerminal(ReturnValueTerminalName);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this method is called by reference
        /// </summary>
        public bool IsCalledByReference
        {
            get
            {
                return CallType == MethodCallTypes.CallByReference;
            }
        }

        /// <summary>
        /// Gets the type of call that this node represents
        /// </summary>
        public MethodCallTypes CallType { get; protected set; }

        /// <summary>
        /// Determines whether the called method should be inlined into the caller, regardless
        /// of any other factors (e.g. strictness, alias parameters, etc.)
        /// </summary>
        public bool ShouldInlineIntoCaller
        {
            get
            {
                // An unset signature is never inlined.
                if (!MethodSignature.IsUnset())
                {
                    return MethodSignature.GetInlineIntoCaller();
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the context for why this MethodCall failed to resolve
        /// Set at the point in the code where we encounter resolve failure
        /// </summary>
        public ResolveFailedHint ResolveFailedHint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the signature used on this method call's terminals was cached from earlier session
        /// </summary>
        public bool UsingCachedSignature { get; set; }

        #endregion // Terminals

        #region Construction
        private MethodCall(Diagram parentDiagram, ValriTor methodSignature, CompilableDefinitionName targetName, int fixedTerminals, string[] fixedTerminalNames)
        : this(parentDiagram, methodSignature, targetName, fixedTerminals, fixedTerminalNames, GetTargetBuildSpec(targetName, parentDiagram?.DfirRoot))
        {
        }
        private readonly IEnumerable<DfirDependency> _typeDependencies = new List<DfirDependency>();

        /// <summary>
        /// Dependencies are computed before the base constructor runs, so they rely only on the
        /// arguments and not on fields.
        /// </summary>
        private MethodCall(Diagram parentDiagram, ValriTor methodSignature, CompilableDefinitionName targetName, int fixedTerminals, string[] fixedTerminalNames, BuildSpec targetBuildSpec)
        : base(parentDiagram, EnumerateRequiredDependencies(targetName, methodSignature, targetBuildSpec))
        {
            Verifier.Verify(targetName, targetName.OwningComponentRuntimeName != null, ExceptionGenerator.ArgumentMessage,
                "targetName", "OwningComponentRuntimeName must be specified.");

            _targetBuildSpec = targetBuildSpec;
            Verifier.Verify(fixedTerminals, fixedTerminals >= 0, ExceptionGenerator.Argument, "fixedTerminals");
            VerifyMethodSignatureIsFunctionOrUnset(methodSignature);
            // A signature counts as source-based unless it lacks the MOC compiler attribute; this
            // same test decides whether signature dependencies are created.
            IsSourceBasedSubroutine = !NIMethodCallTarget.DoesNotImplementMocCompilerAttribute(methodSignature);
            IsCallParentMethod = false;

            _methodSignature = methodSignature;
            TargetName = targetName;

            // Let's calculate the number of terminals now.
            int numberOfMethodSignatureTerminals = GetNumberOfTerminalsFromMethodSignature();

            // Size the array to the number of terminals
            _callIndexByTerminalIndex = new int[numberOfMethodSignatureTerminals + fixedTerminals];

            // Create Fixed Terminals
            FixedTerminals = fixedTerminals;
            // Fixed terminals take the first indices and have no call index; fixedTerminalNames
            // must hold at least fixedTerminals names.
            for (int i = 0; i < fixedTerminals; i++)
            {
                // Fixed terminals start with the default direction; callers such as
                // CreateFixedTerminals or PatchFixedTerminalsForDotNetHack set direction and type
                // afterwards.
                base.CreateTerminal(default(Direction), fixedTerminalNames[i]);
            }

            // Create terminals from method signature
            CheckAndUpdateTerminalsCore(null, terminalDirection => true);
        }

        private protected MethodCall(Diagram parentDiagram, ValriTor methodSignature, int notFixedTerminals, int fixedTerminals, CompilableDefinitionName targetName, string[] terminalNames, string overloadGroup, IEnumerable<DfirDependency> dfirDependencies)
        : this(parentDiagram, methodSignature, notFixedTerminals, fixedTerminals, targetName, terminalNames, overloadGroup, GetTargetBuildSpec(targetName, parentDiagram?.DfirRoot), dfirDependencies, false)
        {
        }
        private MethodCall(Diagram parentDiagram, ValriTor methodSignature, int notFixedTerminals, int fixedTerminals, CompilableDefinitionName targetName,
            string[] terminalNames, string overloadGroup, IEnumerable<DfirDependency> dfirDependencies, bool isCallParentMethod)
        : this(parentDiagram, methodSignature, notFixedTerminals, fixedTerminals, targetName, terminalNames, overloadGroup, GetTargetBuildSpec(targetName, parentDiagram?.DfirRoot), dfirDependencies, isCallParentMethod)
        {
        }

        private protected MethodCall(Diagram parentDiagram, ValriTor methodSignature, int notFixedTerminals, int fixedTerminals, CompilableDefinitionName targetName,
            string[] terminalNames, string overloadGroup, BuildSpec targetBuildSpec, IEnumerable<DfirDependency> dfirDependencies, bool isCallParentMethod)
        : base(parentDiagram, EnumerateRequiredDependencies(targetName, methodSignature, targetBuildSpec, dfirDependencies))
        {
            Verifier.Verify(targetName, targetName.OwningComponentRuntimeName != null, ExceptionGenerator.ArgumentMessage,
                "targetName", "OwningComponentRuntimeName must be specified.");

            VerifyMethodSignatureIsFunctionOrUnset(methodSignature);

            var totalNumberOfTerminals = notFixedTerminals + fixedTerminals;
            Verifier.Verify(notFixedTerminals, notFixedTerminals >= 0, ExceptionGenerator.Argument, "notFixedTerminals");
            Verifier.Verify(fixedTerminals, fixedTerminals >= 0, ExceptionGenerator.Argument, "fixedTerminals");
            // terminalNames must have exactly one entry per terminal, fixed and not fixed
            // together, though entries may be null as in the factory overloads that pass an empty
            // array.
            Verifier.Verify(terminalNames, terminalNames.Length == totalNumberOfTerminals, ExceptionGenerator.Argument, "terminalNames");

            _typeDependencies = dfirDependencies;

            _targetBuildSpec = targetBuildSpec;
            OverloadGroup = overloadGroup;
            IsCallParentMethod = isCallParentMethod;

            _methodSignature = methodSignature;
            ResolveFailedHint = ResolveFailedHint.None;
            TargetName = targetName;

            IsSourceBasedSubroutine = !NIMethodCallTarget.DoesNotImplementMocCompilerAttribute(methodSignature);

            // Create Fixed Terminals
            for (int i = 0; i < totalNumberOfTerminals; i++)
            {
                // In this constructor every terminal, fixed or not, is created by name with
                // default direction and no link to the signature until an update is run.
                base.CreateTerminal(default(Direction), terminalNames[i]);
            }

            // All entries start at 0 rather than -1 until CheckAndUpdateTerminalsCore rebuilds the
            // array.
            _callIndexByTerminalIndex = new int[totalNumberOfTerminals];
            FixedTerminals = fixedTerminals;
        }

        /// <summary>
        /// This constructor sets no target name or signature and adds no dependencies to the base
        /// node.
        /// </summary>
        private protected MethodCall(Diagram parentDiagram, int fixedTerminals, int notFixedTerminals, string[] terminalNames, BuildSpec targetBuildSpec)
        : base(parentDiagram)
        {
            _targetBuildSpec = targetBuildSpec;

            ResolveFailedHint = ResolveFailedHint.None;
            var totalNumberOfTerminals = notFixedTerminals + fixedTerminals;
            Verifier.Verify(notFixedTerminals, notFixedTerminals >= 0, ExceptionGenerator.Argument, "notFixedTerminals");
            Verifier.Verify(fixedTerminals, fixedTerminals >= 0, ExceptionGenerator.Argument, "fixedTerminals");

            IsSourceBasedSubroutine = true;
            IsCallParentMethod = false;

            // Create Fixed Terminals
            for (int i = 0; i < totalNumberOfTerminals; i++)
            {
                base.CreateTerminal(default(Direction), terminalNames[i]);
            }

            _callIndexByTerminalIndex = new int[totalNumberOfTerminals];
            FixedTerminals = fixedTerminals;
        }

        private MethodCall(Diagram newParentDiagram, MethodCall nodeToCopy, NodeCopyInfo copyInfo)
        : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            MethodSignature = nodeToCopy.MethodSignature;
            TargetName = nodeToCopy.TargetName;
            ResolveFailedHint = nodeToCopy.ResolveFailedHint;
            IsSourceBasedSubroutine = nodeToCopy.IsSourceBasedSubroutine;
            IsCallParentMethod = nodeToCopy.IsCallParentMethod;
            CallType = nodeToCopy.CallType;
            // The call index array is cloned so the copy and the original can be rebuilt
            // independently.
            _callIndexByTerminalIndex = (int[])nodeToCopy._callIndexByTerminalIndex.Clone();
            FixedTerminals = nodeToCopy.FixedTerminals;
            // A copy without its own build spec gets one derived from the new parent's root.
            _targetBuildSpec = nodeToCopy._targetBuildSpec == null ? GetTargetBuildSpec(TargetName, newParentDiagram.DfirRoot) : nodeToCopy._targetBuildSpec;
            _typeDependencies = nodeToCopy._typeDependencies;
        }

        private protected MethodCall(Diagram newParentDiagram, MethodCall nodeToCopy, NodeCopyInfo copyInfo, MethodCallTypes callType)
        : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            MethodSignature = nodeToCopy.MethodSignature;
            TargetName = nodeToCopy.TargetName;
            ResolveFailedHint = nodeToCopy.ResolveFailedHint;
            IsSourceBasedSubroutine = nodeToCopy.IsSourceBasedSubroutine;
            IsCallParentMethod = nodeToCopy.IsCallParentMethod;
            CallType = callType;
            _callIndexByTerminalIndex = (int[])nodeToCopy._callIndexByTerminalIndex.Clone();
            FixedTerminals = nodeToCopy.FixedTerminals;
            _targetBuildSpec = nodeToCopy._targetBuildSpec == null ? GetTargetBuildSpec(TargetName, newParentDiagram.DfirRoot) : nodeToCopy._targetBuildSpec;
            _typeDependencies = nodeToCopy._typeDependencies;
        }
        #endregion Construction

        #region Factory methods
        #region public
        /// <summary>
        /// Factory method to create method calls given the signature and a name array of each terminal
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodSignature">Method signature of the method to call</param>
        /// <param name="numberOfTerminals">Number of extra terminals</param>
        /// <param name="targetName">Name of the target for the call.</param>
        /// <param name="terminalNames">Names of the terminals. If less than the required number, default names are given</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall Create(Diagram parentDiagram, ValriTor methodSignature, int numberOfTerminals, CompilableDefinitionName targetName, string[] terminalNames)
        {
            // Native method signatures are refused here because they need error terminals; fixed
            // terminal creation is handled by CreateWithErrorTerminals.
            Verifier.Verify(methodSignature, !NativeMethodType.IsNativeMethodType(methodSignature), ExceptionGenerator.ArgumentMessage, "methodSignature", "Call CreateWithErrorTerminals for NativeMethodType");

            return new MethodCall(parentDiagram, methodSignature, numberOfTerminals, 0, targetName, terminalNames, null, Enumerable.Empty<DfirDependency>());
        }

        /// <summary>
        /// Factory method to create method calls given the signature and a name array of each terminal
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodSignature">Method signature of the method to call</param>
        /// <param name="notFixedTerminals">Number of extra terminals</param>
        /// <param name="fixedTerminals">Number of fixed terminals</param>
        /// <param name="targetName">Name of the target for the call.</param>
        /// <param name="terminalNames">Names of the terminals. If less than the required number, default names are given</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall Create(Diagram parentDiagram, ValriTor methodSignature, int notFixedTerminals, int fixedTerminals, CompilableDefinitionName targetName, string[] terminalNames)
        {
            // Native signatures are accepted only with exactly two fixed terminals, the error
            // pair.
            Verifier.Verify(methodSignature, fixedTerminals == 2 || !NativeMethodType.IsNativeMethodType(methodSignature), ExceptionGenerator.ArgumentMessage,
                    "methodSignature", "Call CreateWithErrorTerminals for NativeMethodType");

            return new MethodCall(parentDiagram, methodSignature, notFixedTerminals, fixedTerminals, targetName, terminalNames, null, Enumerable.Empty<DfirDependency>());
        }

        /// <summary>
        /// WARNING: bypasses dfir invariants, use with caution
        /// </summary>
        public static MethodCall Create_IKnowWhatIAmDoing(Diagram parentDiagram, ValriTor methodSignature, int notFixedTerminals, int fixedTerminals, CompilableDefinitionName targetName, string[] terminalNames)
        {
            return new MethodCall(parentDiagram, methodSignature, notFixedTerminals, fixedTerminals, targetName, terminalNames, null, Enumerable.Empty<DfirDependency>());
        }

        /// <summary>
        /// WARNING: bypasses dfir invariants, use with caution
        /// </summary>
        public static MethodCall Create_IKnowWhatIAmDoing(Diagram parentDiagram, ValriTor methodSignature, int notFixedTerminals, int fixedTerminals, CompilableDefinitionName targetName, string[] terminalNames, string overloadGroup)
        {
            return new MethodCall(parentDiagram, methodSignature, notFixedTerminals, fixedTerminals, targetName, terminalNames, overloadGroup, Enumerable.Empty<DfirDependency>());
        }

        /// <summary>
        /// WARNING: bypasses dfir invariants, use with caution
        /// </summary>
        public static MethodCall Create_IKnowWhatIAmDoingWithDependencies(Diagram parentDiagram, ValriTor methodSignature, int notFixedTerminals, int fixedTerminals, CompilableDefinitionName targetName, string[] terminalNames, string overloadGroup, IEnumerable<DfirDependency> dfirDependencies, bool isCallParentMethod)
        {
            return new MethodCall(parentDiagram, methodSignature, notFixedTerminals, fixedTerminals, targetName, terminalNames, overloadGroup, dfirDependencies, isCallParentMethod);
        }


        /// <summary>
        /// Factory method to create method calls given the signature and an array of each terminal
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodSignature">Method signature of the method to call</param>
        /// <param name="numberOfTerminals">Number of extra terminals</param>
        /// <param name="targetName">Name of the target for the call.</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall Create(Diagram parentDiagram, ValriTor methodSignature, int numberOfTerminals, CompilableDefinitionName targetName)
        {
            Verifier.Verify(methodSignature, !NativeMethodType.IsNativeMethodType(methodSignature), ExceptionGenerator.ArgumentMessage,
                    "methodSignature", "Call CreateWithErrorTerminals for NativeMethodType");
            Verifier.Verify(numberOfTerminals, numberOfTerminals >= 0, ExceptionGenerator.Argument, "numberOfTerminals");
            // The names array holds nulls, one per terminal.
            return Create(parentDiagram, methodSignature, numberOfTerminals, 0, targetName, new string[numberOfTerminals]);
        }

        /// <summary>
        /// Creates a native method call node with error terminals, named after the method signature
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodSignature">Method signature of the method to call</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall CreateNativeCallWithErrorTerminals(Diagram parentDiagram, ValriTor methodSignature)
        {
            var methodName = new CompilableDefinitionName(new QualifiedName(methodSignature.GetName()), CompilableDefinitionName.NoComponent);
            return CreateWithErrorTerminals(parentDiagram, methodSignature, methodName);
        }

        /// <summary>
        /// Factory method to create method calls given the signature and an array of each terminal
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodSignature">Method signature of the method to call</param>
        /// <param name="notFixedTerminals">Number of extra terminals</param>
        /// <param name="fixedTerminals">Number of fixed terminals</param>
        /// <param name="targetName">Name of the target for the call.</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall Create(Diagram parentDiagram, ValriTor methodSignature, int notFixedTerminals, int fixedTerminals, CompilableDefinitionName targetName)
        {
            Verifier.Verify(methodSignature, fixedTerminals == 2 || !NativeMethodType.IsNativeMethodType(methodSignature), ExceptionGenerator.ArgumentMessage,
                    "methodSignature", "Call CreateWithErrorTerminals for NativeMethodType");
            var totalNumberOfTerminals = notFixedTerminals + fixedTerminals;
            Verifier.Verify(totalNumberOfTerminals, totalNumberOfTerminals >= 0, ExceptionGenerator.ArgumentMessage,
                    "totalNumberOfTerminals", "total number of terminals must be non-negative");

            return Create(parentDiagram, methodSignature, notFixedTerminals, fixedTerminals, targetName, new string[totalNumberOfTerminals]);
        }


        /// <summary>
        /// Factory method to create method calls given the signature
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodSignature">Method signature of the method to call</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall Create(Diagram parentDiagram, ValriTor methodSignature)
        {
            var targetName = new CompilableDefinitionName(new QualifiedName(methodSignature.GetName()), CompilableDefinitionName.NoComponent);
            return Create(parentDiagram, methodSignature, targetName);
        }

        /// <summary>
        /// Factory method to create method calls given the signature
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodSignature">Method signature of the method to call</param>
        /// <param name="targetName">Definition for the Method</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall Create(Diagram parentDiagram, ValriTor methodSignature, CompilableDefinitionName targetName)
        {
            Verifier.Verify(methodSignature, !NativeMethodType.IsNativeMethodType(methodSignature), ExceptionGenerator.ArgumentMessage,
                    "methodSignature", "Call CreateWithErrorTerminals for NativeMethodType");

            return new MethodCall(parentDiagram, methodSignature, targetName, 0, null);
        }

        /// <summary>
        /// Factory method to create method calls given the signature, intent is to turn a parent call into a subroutine
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodSignature">Method signature of the method to call</param>
        /// <param name="targetName">Definition for the Method</param>
        /// <param name="isCallParentMethod">Does this method call node represent a call to the parent method?</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall Create(Diagram parentDiagram, ValriTor methodSignature, CompilableDefinitionName targetName, bool isCallParentMethod)
        {
            Verifier.Verify(methodSignature, !NativeMethodType.IsNativeMethodType(methodSignature), ExceptionGenerator.ArgumentMessage,
                    "methodSignature", "Call CreateWithErrorTerminals for NativeMethodType");

            // IsCallParentMethod is set after construction, so terminals are built before it is
            // known.
            return new MethodCall(parentDiagram, methodSignature, targetName, 0, null) { IsCallParentMethod = isCallParentMethod };
        }

        /// <summary>
        /// Factory method to create method calls given DFIR node for the method
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="targetOfCall">Target of the method call</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall Create(Diagram parentDiagram, DfirRoot targetOfCall)
        {
            Verifier.VerifyArgumentIsNotNull(targetOfCall, "targetOfCall");
            var newMethod = new MethodCall(parentDiagram, targetOfCall.MethodType, targetOfCall.Name, 0, null, targetOfCall.BuildSpec);
            return newMethod;
        }

        /// <summary>
        /// Factory method to create method calls given a generic signature info describing the target of the method call 
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="targetOfCall">Information about the target of the method call</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall Create(Diagram parentDiagram, GenericSignatureInformation targetOfCall)
        {
            // A non-function method type is reported as an argument null exception on
            // targetOfCall.
            if (!targetOfCall.DfirRootMethodType.IsFunction())
            {
                throw new ArgumentNullException(nameof(targetOfCall));
            }

            var targetBuildSpec = GetTargetBuildSpec(targetOfCall.MethodName, parentDiagram.DfirRoot);
            var mc = new MethodCall(parentDiagram, targetOfCall.DfirRootMethodType, targetOfCall.MethodName, 0, null, targetBuildSpec);
            // The graph code dependency is added to the caller's root, not to the node's own
            // dependency list.
            mc.DfirRoot.AddDependency(mc, targetOfCall.GraphCodeDependency);
            return mc;
        }

        public static bool IsDotNetMethodTypeHack(ValriTor methodSignature)
        {
            // A signature counts as this kind when it carries an attribute with this exact name;
            // that same test decides whether error terminals are created.
            return methodSignature.GetAttributeValues().Any((av) => av.Name.Equals("DotNetMethodHack"));
        }

        private bool HasErrorTerminals => IsDotNetMethodTypeHack(MethodSignature);

        /// <summary>
        /// Patch Fixed Terminals to fixup "String.Length" as an instance method when viewed as DotNet API.
        ///
        /// NOTE: The T/T relationship between the fixed source terminals and the target's instance terminals
        /// are preserved even when this hack is applied during compile time.
        /// </summary>
        private void PatchFixedTerminalsForDotNetHack(ValriTor classValriTor)
        {
            var InstanceInTerminal = this.InstanceInTerminal;
            var instanceOutTerminal = this.InstanceOutTerminal;

            var methodSignature = MethodSignature;

            // Only non-constructors get instance input typing. The local methodSignature is
            // overwritten here but not used again.
            if (!methodSignature.GetIsConstructor())
            {
                // Instance input and output terminals are given the class type and the input is
                // marked as Input.
                InstanceInTerminal.DataType = instanceOutTerminal.DataType = methodSignature = classValriTor;
                InstanceInTerminal.Direction = Direction.Input;
            }

            InstanceOutTerminal.DataType = classValriTor;
            instanceOutTerminal.Direction = Direction.Output;
        }

        /// <summary>
        /// Create a method call node according to Method Signature Type.
        /// If it is a Native Method, Autogenerate "error" terminals
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodSignature">Method signature of the method to call</param>
        /// <param name="methodName">Method name</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall CreateWithErrorTerminals(Diagram parentDiagram, ValriTor methodSignature, CompilableDefinitionName methodName)
        {
            return CreateWithErrorTerminals(parentDiagram, methodSignature, methodName, GetTargetBuildSpec(methodName, parentDiagram?.DfirRoot));
        }

        /// <summary>
        /// Create a method call node according to Method Signature Type.
        /// If it is a Native Method, Autogenerate "error" terminals
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="classType">The class type from which to determine if this is a static method call</param>
        /// <param name="methodSignature">Method signature of the method to call</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall CreateWithErrorTerminals(Diagram parentDiagram, ValriTor classType, ValriTor methodSignature)
        {
            // Static methods get the instance terminals as fixed terminals,
            // which are then patched for the .NET API case
            var fixedTerminals = methodSignature.GetIsStatic() ? new[] { InstanceInTerminalName, InstanceOutTerminalName } : new string[0];
            var targetName = new CompilableDefinitionName(new QualifiedName(methodSignature.GetName()), CompilableDefinitionName.NoComponent);

            var methodCall = new MethodCall(parentDiagram, methodSignature, targetName, fixedTerminals.Length, fixedTerminals);

            methodCall.PatchFixedTerminalsForDotNetHack(classType);
            methodCall.UpdateTerminals();

            return methodCall;
        }

        /// <summary>
        /// Create a method call node according to Method Signature Type.
        /// If it is a Native Method, Autogenerate "error" terminals
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodSignature">Method signature of the method to call</param>
        /// <param name="methodName">Method name</param>
        /// <param name="targetBuildSpec">Build spec used to locate the target of the method call.</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall CreateWithErrorTerminals(Diagram parentDiagram, ValriTor methodSignature, CompilableDefinitionName methodName, BuildSpec targetBuildSpec)
        {
            if (methodSignature.IsUnset())
            {
                // An unset signature is logged as a misuse and then falls back to an unresolved
                // node with no terminals.
                Log.ReportError(1432226933, "Should call CreateUnresolved directly");
                return CreateUnresolved(parentDiagram, methodName);
            }

            // The order here must match CreateFixedTerminals, which assigns types by position:
            // library path in and out first, when the path is given on the diagram, and then error
            // in and out.
            var fixedTerminals = NativeMethodType.IsNativeMethodType(methodSignature) && NativeMethodType.GetSpecifyPathOnDiagram(methodSignature)
                                 ? new[] { LibraryPathInTerminalName, LibraryPathOutTerminalName, ErrorInTerminalName, ErrorOutTerminalName }
                                 : new[] { ErrorInTerminalName, ErrorOutTerminalName };
            var methodCall = new MethodCall(parentDiagram, methodSignature, methodName, fixedTerminals.Length, fixedTerminals, targetBuildSpec);
            // Fixed terminals get their types and directions before UpdateTerminals, which leaves
            // the first FixedTerminals slots alone.
            CreateFixedTerminals(methodCall);
            methodCall.UpdateTerminals();

            return methodCall;
        }

        /// <summary>
        /// Create an unresolved method call node
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodName">Method name</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall CreateUnresolved(Diagram parentDiagram, CompilableDefinitionName methodName)
        {
            return new MethodCall(
                    parentDiagram,
                    ValriTor.Unset,
                    0,
                    0,
                    methodName,
                    new string[0],
                    null /* overloadGroup */,
                    Enumerable.Empty<DfirDependency>()
               );
        }

        /// <summary>
        /// Create an unresolved method call node
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the node</param>
        /// <param name="methodName">Method name</param>
        /// <returns>A new Method call object</returns>
        public static MethodCall CreateUnresolvedWithErrorTerminals(Diagram parentDiagram, CompilableDefinitionName methodName)
        {
            var fixed_term_names = new[] { ErrorInTerminalName, ErrorOutTerminalName };
            return new MethodCall(
                    parentDiagram,
                    ValriTor.Unset,
                    0,
                    2,
                    methodName,
                    fixed_term_names,
                    null /* overloadGroup */,
                    Enumerable.Empty<DfirDependency>()
               );
        }

        /// <summary>
        /// Check if the method signature is not a function and if the signature requires fixed terminals
        /// </summary>
        /// <param name="methodSignature">Input signature</param>
        private static void VerifyMethodSignatureIsFunctionOrUnset(ValriTor methodSignature)
        {
            if (!methodSignature.IsFunction() && !methodSignature.IsUnset())
            {
                ExceptionGenerator.ThrowArgument("methodSignature", " must be a function: " + methodSignature.AsFormattedString);
            }
        }

        /// <summary>
        /// Creates fixed terminals for a given method call.
        /// For now, if the node if for native methods, need error terminals
        /// </summary>
        /// <param name="methodCall">Newly created methodcall. Fix the terminals of this object</param>
        private static void CreateFixedTerminals(MethodCall methodCall)
        {
            var curTerminal = 0;

            // Native calls require library path input and output terminals
            var methodSignature = methodCall.MethodSignature;
            if (NativeMethodType.IsNativeMethodType(methodSignature) &&
               NativeMethodType.GetSpecifyPathOnDiagram(methodSignature))
            {
                // Positions here rely on the fixed terminals being the first ones created, in the
                // order chosen by CreateWithErrorTerminals.
                var libraryPathInTerm = methodCall.Terminals[curTerminal++];
                libraryPathInTerm.DataType = SolvaNia.Path;
                libraryPathInTerm.Direction = Direction.Input;

                var libraryPathOutTerm = methodCall.Terminals[curTerminal++];
                libraryPathOutTerm.DataType = SolvaNia.Path;
                libraryPathOutTerm.Direction = Direction.Output;
            }

            // Native calls require error terminals
            var errorInTerm = methodCall.Terminals[curTerminal++];
            errorInTerm.DataType = SolvaNia.Error;
            errorInTerm.Direction = Direction.Input;

            var errorOutTerm = methodCall.Terminals[curTerminal++];
            errorOutTerm.DataType = SolvaNia.Error;
            errorOutTerm.Direction = Direction.Output;
        }

        #endregion public

        public bool IsLoadableChecked
        {
            // The flag lives on the owning root, not on the node, so every method call in the same
            // root shares one value; it reads false until set.
            get => DfirRoot.HasNamedBaseAttributeToken(_loadableCheckedAttribute)
                                && DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_loadableCheckedAttribute).GetAttribute(DfirRoot);
            private set => DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_loadableCheckedAttribute).SetAttribute(DfirRoot, value);
        }
        private static readonly AttributeDescriptor _loadableCheckedAttribute = new AttributeDescriptor("MethodCallNodeIsLoadableChecked", true);

        public bool IsSupportedOnTarget
        {
            // Unlike the loadable flag, this reads true until some code stores a value.
            get => !DfirRoot.HasNamedBaseAttributeToken(_supportedTargetAttribute) || DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_supportedTargetAttribute).GetAttribute(DfirRoot);
            set => DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_supportedTargetAttribute).SetAttribute(DfirRoot, value);
        }
        private static readonly AttributeDescriptor _supportedTargetAttribute = new AttributeDescriptor("MethodCallNodeSupportedOnTarget", true);
        #endregion // Factory methods

        #region Node Overrides

        /// <summary>
        /// Creates a new copy of this node in the specified parentNode.
        /// </summary>
        /// <param name="newParentNode">The new parent of this node.</param>
        /// <param name="copyInfo">The NodeCopyInfo that tracks the copies as they are made, for fixup later</param>
        /// <returns>The copy of the node</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MethodCall((Diagram)newParentNode, this, copyInfo);
        }
        #endregion // Node Overrides

        #region Terminal Creation and Fetching
        /// <summary>
        /// Gets a value indicating whether an error terminal has been added to the end of the terminals array after construction
        /// </summary>
        /// <remarks>Won't void CodeGenValid</remarks>
        protected internal bool HasExtraneousTerminalAdded { get; set; }

        public new Terminal CreateTerminal(Direction direction, ValriTor type)
        {
            return base.CreateTerminal(direction, type);
        }

        /// <summary>
        /// Gets the parameter terminal given a string.
        /// </summary>
        /// <param name="name">Name of the parameter</param>
        /// <param name="callee">What called this method</param>
        /// <returns>Terminal for the parameter, null if parameter does not exist</returns>
        public Terminal GetMethodParameterTerminal(string name, DfirRoot callee)
        {
            var param = callee.DataItems.FirstOrDefault(d => d.Name == name);

            if (param is null)
            {
                return null;
            }

            return GetTerminal(param.ConnectorPaneName);
        }

        /// <summary>
        /// Gets a value indicating whether we call our current parent method.
        /// </summary>
        public bool IsCallParentMethod { get; private set; }

        #endregion // Terminal Creation and Fetching

        #region Method Properties
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.IsYielding
            | RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.CausesDfirRootInvariantSideEffects
            | RuntimeBehaviorFlags.ReliesOnRuntimeState | RuntimeBehaviorFlags.ReliesOnDfirRootInvariantState;

        public void SetTarget(DfirRoot target)
        {
            // Only a target with the same source name, as with a specialization of the same
            // definition, may replace the current one.
            if (target.Name.SourceName != _targetName.SourceName)
            {
                throw new NotImplementedException("MethodCall.SetTarget is only implemented for specialization");
            }

            _targetName = target.Name;
            _targetBuildSpec = target.BuildSpec;
        }

        /// <summary>
        /// Returns QualifiedName of the method.
        /// This is used in special cases in the compiler where we need to
        /// know the name used in codegen or information about the XControl.
        /// </summary>
        public CompilableDefinitionName TargetName
        {
            get
            {
                return _targetName;
            }
            private set
            {
                // This is an assert only; the constructors check the same rule beforehand with
                // Verifier.
                Log.Assert(3639876920, value.OwningComponentRuntimeName != null, "ComponentName must be specified.");
                _targetName = value;
            }
        }

        public DfirDependencyName MethodName
        {
            get
            {
                return DfirDependencyName.CreateFromCompilableDefinitionName(_targetName, _targetBuildSpec);
            }
        }

        public static BuildSpec GetTargetBuildSpec(CompilableDefinitionName targetName, DfirRoot dfirRoot)
        {
            // An empty target name yields no build spec; a null root or root build spec also
            // yields null.
            if (targetName.IsEmpty)
            {
                return null;
            }

            return dfirRoot?.BuildSpec?.CreateChildBuildSpec(targetName);
        }
        #endregion // Method Properties
        #region Dependencies and build spec helpers
        internal static IEnumerable<DfirDependency> EnumerateRequiredDependencies(CompilableDefinitionName targetName, ValriTor methodSignature, BuildSpec targetBuildSpec)
        {
            return EnumerateRequiredDependencies(targetName, methodSignature, targetBuildSpec, Enumerable.Empty<DfirDependency>());
        }



        private static IEnumerable<DfirDependency> EnumerateRequiredDependencies(CompilableDefinitionName targetName, ValriTor signature, BuildSpec targetBuildSpec, IEnumerable<DfirDependency> typedefDependencies)
        {
            return EnumerateDependenciesForMethodSignature(targetName, targetBuildSpec, signature).Concat(typedefDependencies);
        }

        private static IEnumerable<DfirDependency> EnumerateDependenciesForMethodSignature(CompilableDefinitionName targetName, BuildSpec targetBuildSpec, ValriTor signature)
        {
            // We always need to know the call signature
            if (!targetName.IsEmpty && !NIMethodCallTarget.DoesNotImplementMocCompilerAttribute(signature))
            {
                var dependeeName = DfirDependencyName.CreateFromCompilableDefinitionName(targetName, targetBuildSpec);

                yield return new MethodCallSignatureDependency(dependeeName, signature);

                // The second argument is false for inline-into-caller signatures.
                yield return new RunnableExistenceDependency(dependeeName, !IsMethodSignatureMarkedAsInlineIntoCaller(signature));
                yield return new MethodCallLinkingDependency(dependeeName);
            }
        }

        private static bool IsMethodSignatureMarkedAsInlineIntoCaller(ValriTor methodSignature)
        {
            return !methodSignature.IsUnset() && methodSignature.GetInlineIntoCaller();
        }

        public override IEnumerable<DfirDependency> Dependencies
        {
            get
            {
                // Dependencies are recomputed on each read from current fields, so changes to the
                // signature or target show up here.
                return EnumerateRequiredDependencies(TargetName, _methodSignature, _targetBuildSpec, _typeDependencies);
            }
        }
        #endregion

        #region Call Index ByTerminal
        /// <summary>
        /// Get the call index for a terminal
        /// </summary>
        /// <param name="terminal">Terminal to use</param>
        /// <returns>Index of terminal</returns>
        public int GetCallIndexFromTerminal(Terminal terminal)
        {
            // The terminal index selects a slot in the call index array, so the array must match
            // the current terminal list; reading it between adding terminals and the next update
            // can go out of range.
            return _callIndexByTerminalIndex[terminal.Index];
        }

        /// <summary>
        /// Fetch a terminal from a call index
        /// </summary>
        /// <param name="callIndex">Call index of parameter</param>
        /// <param name="direction">Direction of the terminal</param>
        /// <returns>Terminal with given call index</returns>
        public Terminal GetTerminalFromCallIndex(int callIndex, Direction direction)
        {
            // Fixed and instance terminals have call index -1, so asking for -1 returns one of
            // them.
            return Terminals
                .Where(t => GetCallIndexFromTerminal(t) == callIndex)
                .FirstOrDefault(t => t.Direction == direction);
        }

        /// <summary>
        /// Return a Terminal given a sideIndex
        /// </summary>
        /// <param name="sideIndex">Input to use</param>
        /// <returns>Terminal with input sideIndex</returns>
        public Terminal GetTerminalFromSideIndex(SideIndex sideIndex)
        {
            return Terminals.FirstOrDefault(t => t.Identifier == sideIndex.SideIndexIdentifier);
        }
        #endregion // Call Index By Terminal

        #region Information about the method
        /// <summary>
        /// Gets or sets the signature of the target method.
        /// </summary>
        public ValriTor MethodSignature
        {
            get
            {
                return _methodSignature;
            }

            set
            {
                // Setting the signature does not rebuild terminals; call UpdateTerminals or
                // CheckAndUpdateTerminals after changing it.
                _methodSignature = value;
                NotifyPropertyChange(nameof(MethodSignature));
            }
        }
        #endregion // Information about the method

        #region Terminal Info from Call Index

        #region Visitor
        /// <summary>
        /// Visitor entry function for MethodCall Nodes
        /// </summary>
        /// <param name="visitor">The node visitor</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitMethodCall(this);
        }

        /// <summary>
        /// Visitor entry function for MethodCall Nodes that allows asynchronous actions.
        /// </summary>
        /// <param name="visitor">The node visitor.</param>
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitMethodCallAsync(this);
        }
        #endregion // Visitor

        #region Parameter Creation
        public void UpdateTerminals()
        {
            CheckAndUpdateTerminalsCore(null, ShouldCreateTerminalForParameter);
        }

        public MethodCallConfigurationErrors CheckAndUpdateTerminals(MethodCallErrorInfo terminalErrors)
        {
            return CheckAndUpdateTerminalsCore(terminalErrors, ShouldCreateTerminalForParameter);
        }

        /// <summary>
        /// This count must follow the same layout as CheckAndUpdateTerminalsCore: parameters, one
        /// instance terminal for non-static methods, a second one for non-constructors, an extra
        /// terminal for each in/out parameter, and one for a non-void return. Example: a
        /// non-static, non-constructor method with two parameters, one of them in/out, returning
        /// int gives 2 + 2 + 1 + 1 = 6.
        /// </summary>
        private int GetNumberOfTerminalsFromMethodSignature()
        {
            var parameters = MethodSignature.GetParameters();

            var numNoParameterTerminals = parameters.Count;

            // The count uses only the static flag, while terminal creation also skips instance
            // terminals for dynamic dispatch methods, so the two can differ for those signatures.
            if (!MethodSignature.GetIsStatic())
            {
                numNoParameterTerminals += 1; // 1 for the object instance proper.
                if (!MethodSignature.GetIsConstructor())
                {
                    numNoParameterTerminals += 1; // 1 for the instance pass-through
                }
            }

            // Include additional input terminals for the second codomain of parameters marked as in/out specified.
            numNoParameterTerminals += parameters.Count((pi) => ParameterNeedsTwoTerminals(pi));

            var returnType = ReturnType;
            if (!returnType.IsUnset() && !returnType.IsVoid())
            {
                // +1 for the returned value
                numNoParameterTerminals += 1;
            }

            return numNoParameterTerminals;
        }

        /// <summary>
        /// Gets the next terminal from an old list or allocates a new one
        /// </summary>
        private Terminal GetOrCreateNextTerminal(Terminal[] oldTerminalsInOldOrder, int targetIndex, string parameterName, Direction terminalDirection)
        {
            var searchIndex = 0;
            Terminal result = default(Terminal);
            while (searchIndex < oldTerminalsInOldOrder.Length)
            {
                var oldTerminalIndex = oldTerminalsInOldOrder.FindIndex(searchIndex, t => t.Identifier == parameterName);

                if (oldTerminalIndex == -1)
                {
                    break;
                }

                // We found a name match, but we also need to make sure the direction and index isn't abused
                // This prevents wiring input terminal to output terminal and vice versa
                var candidate = oldTerminalsInOldOrder[oldTerminalIndex];
                // A name match is accepted only with the same direction and a current index at or
                // after the target slot; an earlier terminal has already been placed, and reusing
                // it would pull it out of position or turn an input into an output.
                if (candidate.Direction == terminalDirection && candidate.Index >= targetIndex)
                {
                    result = candidate;
                    break;
                }

                // Searching resumes after the rejected match, so a later terminal with the same
                // name can still be reused.
                searchIndex = oldTerminalIndex + 1;
            }

            // Don't have this terminal in the old list, create one
            if (!(result is object))
            {
                // New terminals start as Void; the caller sets the real data type right after
                // placement.
                result = CreateTerminalAtIndex(terminalDirection, SolvaNia.Void, targetIndex, parameterName);
            }
            else
            {
                // A reused terminal keeps its wires and is only moved, so rebuilding from a
                // changed signature preserves connections to matching parameters.
                MoveTerminalToIndex(result, targetIndex);
            }

            return result;
        }

        /// <summary>
        /// Determines the direction of the terminal pair
        /// </summary>
        /// <param name="terminalDirection">Direction of the terminal pair</param>
        /// <returns>Is true if the method call can get created for the requested terminal direction</returns>
        protected virtual bool ShouldCreateTerminalForParameter(Direction terminalDirection)
        {
            return true;
        }

        /// <summary>
        /// Update the terminals of a method call node from the signature
        /// </summary>
        /// <param name="terminalErrors">if non-null, error infos for the terminals will be added to this instance</param>
        /// <param name="shouldCreateTerminalForParameter">A method that determines if the specific terminal will created</param>
        /// <returns>CheckTerminalResult indicates if the signature didn't match on resolve</returns>
        private MethodCallConfigurationErrors CheckAndUpdateTerminalsCore(MethodCallErrorInfo terminalErrors, Func<Direction, bool> shouldCreateTerminalForParameter)
        {
            MethodCallConfigurationErrors result = MethodCallConfigurationErrors.None;
            if (!MethodSignature.IsUnset())
            {
                int actualNumberOfTerminals = GetNumberOfTerminalsFromMethodSignature();
                // The capacity covers both the new layout and the old terminal count, since wired
                // leftover terminals are kept and appended after the signature terminals.
                var newCallIndexByTerminalIndex = new List<int>(Math.Max(actualNumberOfTerminals, this.Terminals.Count));

                // Set the first n indices to -1
                for (var i = 0; i < this.FixedTerminals; i++)
                {
                    newCallIndexByTerminalIndex.Add(-1);
                }

                // index from this point on is after the fixed terminals
                int newTerminalIndex = this.FixedTerminals;

                // Call index used for parameters.
                int callIndex = 0;

                // This snapshot of the old order must be taken before any terminal is moved or
                // created, because GetOrCreateNextTerminal searches it by name and the extraneous
                // pass reads old call indices by position in it.
                Terminal[] oldTerminalsInOldOrder = this.Terminals.ToArray();

                // Setup Instance terminal if none static method. Instance terminal should be the 1st terminal if there is one.
                if (ShouldAddInstanceTerminals(MethodSignature))
                {
                    // Instance terminals take the declaring type, so a non-static,
                    // non-dynamic-dispatch signature must have one.
                    var declaringType = MethodSignature.GetDeclaringType();

                    Verifier.Verify(MethodSignature, !declaringType.IsUnset(), ExceptionGenerator.InvalidState, nameof(MethodSignature));

                    // Constructors get only the instance output terminal, since there is no
                    // existing instance to pass in.
                    if (!MethodSignature.GetIsConstructor())
                    {
                        newCallIndexByTerminalIndex.Add(-1);
                        // Add instance input terminal. Instance terminal should be the 1st terminal if there is one.
                        var newInstanceInputTerminal = GetOrCreateNextTerminal(oldTerminalsInOldOrder, newTerminalIndex, InstanceInTerminalName, Direction.Input);
                        newTerminalIndex++;
                        newInstanceInputTerminal.DataType = declaringType;
                    }

                    // Add instance output terminal. Instance pass-through terminal should be the 2d terminal if there is one.
                    newCallIndexByTerminalIndex.Add(-1);
                    var newInstanceOutputTerminal = GetOrCreateNextTerminal(oldTerminalsInOldOrder, newTerminalIndex, InstanceOutTerminalName, Direction.Output);
                    newTerminalIndex++;
                    newInstanceOutputTerminal.DataType = declaringType;
                }

                // Setup error terminals if needed
                if (HasErrorTerminals)
                {
                    // Setup Error input terminal after fixed terminals if this is a native method.
                    newCallIndexByTerminalIndex.Add(-1);
                    var newError_in = GetOrCreateNextTerminal(oldTerminalsInOldOrder, newTerminalIndex, ErrorInTerminalName, Direction.Input);
                    newTerminalIndex++;
                    newError_in.DataType = SolvaNia.Error;

                    // Setup Error output terminal after fixed terminals if this is a native method.
                    newCallIndexByTerminalIndex.Add(-1);
                    var newError_out = GetOrCreateNextTerminal(oldTerminalsInOldOrder, newTerminalIndex, ErrorOutTerminalName, Direction.Output);
                    newTerminalIndex++;
                    newError_out.DataType = SolvaNia.Error;
                }

                // For .Net methods, the first fixed terminals are the direct instance terminals
                // Explicit calling parameters after the fixed terminals

                foreach (ValriTor parameter in MethodSignature.GetParameters())
                {
                    Direction terminalDirection = parameter.IsOutputOnlyParameter() ? Direction.Output : Direction.Input;

                    if (shouldCreateTerminalForParameter(terminalDirection))
                    {
                        if (ParameterHasTerminal(parameter))
                        {
                            // When the signature carries explicit call indices they take priority;
                            // otherwise the running count of parameters is used.
                            var parameterCallIndex = !ParameterCallIndex.ContainsCallIndexAttribute(MethodSignature) ? callIndex : ParameterCallIndex.GetCallIndex(MethodSignature, parameter);
                            SetupTerminalFromParameter(newCallIndexByTerminalIndex, newTerminalIndex, oldTerminalsInOldOrder, parameter, terminalDirection, parameterCallIndex);
                            newTerminalIndex++;

                            // An in/out parameter gets an input terminal followed directly by an
                            // output terminal, both sharing the same call index.
                            if (ParameterNeedsTwoTerminals(parameter))
                            {
                                SetupTerminalFromParameter(newCallIndexByTerminalIndex, newTerminalIndex, oldTerminalsInOldOrder, parameter, Direction.Output, parameterCallIndex);
                                newTerminalIndex++;
                            }
                        }

                        // callIndex advances for every parameter that passes the direction filter,
                        // even one without a terminal, so call indices follow parameter positions
                        // rather than terminal positions.
                        callIndex += 1;
                    }
                }

                var returnType = ReturnType;
                if (!returnType.IsUnset() && !returnType.IsVoid())
                {
                    // The return value is placed last and is recorded with call index -1 by
                    // SetupTerminalFromParameter, even though callIndex is passed in.
                    SetupTerminalFromParameter(newCallIndexByTerminalIndex, newTerminalIndex, oldTerminalsInOldOrder, returnType, Direction.Output, callIndex);
                    newTerminalIndex++;
                    callIndex++;
                }

                // Disconnect all leftover terminals and log them as extraneous if they're wired
                while (newTerminalIndex < Terminals.Count)
                {
                    // Terminals at or past newTerminalIndex are those the new signature did not
                    // claim; reused ones were moved in front of this point.
                    var extraneous = Terminals[newTerminalIndex];
                    if (extraneous.IsConnected)
                    {
                        // A wired leftover stays on the node as Void and keeps its old call index,
                        // so its wire survives and the mismatch is reported instead of being
                        // dropped.
                        extraneous.DataType = SolvaNia.Void;
                        // The extraneous terminal came from the old list, so its position there
                        // selects its entry in the old call index array.
                        int index = Array.IndexOf(oldTerminalsInOldOrder, extraneous);
                        newCallIndexByTerminalIndex.Add(_callIndexByTerminalIndex[index]);
                        if (terminalErrors != null)
                        {
                            terminalErrors.AddExtraneousTerminalIndex(newTerminalIndex);
                        }
                        // Only the wired branch advances the index; the unwired branch removes the
                        // terminal, which shifts the next leftover into this same slot.
                        newTerminalIndex++;
                        result |= MethodCallConfigurationErrors.ExtraneousTerminalWired;
                        HasExtraneousTerminalAdded = true;
                    }
                    else
                    {
                        // The un-wired extraneous terminals will be removed as the behavior is different for static and non-static MethodCalls
                        extraneous.RemoveFromNode();
                    }
                }

                // The rebuilt array holds one entry per terminal in final order: -1 for fixed,
                // instance, error and return terminals, otherwise the parameter call index.
                _callIndexByTerminalIndex = newCallIndexByTerminalIndex.ToArray();
            }
            else
            {
                // With an unset signature no terminals are changed; the node only reports that no
                // overload was chosen.
                result |= MethodCallConfigurationErrors.NoOverloadChosen;
            }

            return result;
        }

        /// <summary>
        /// Provide the library load errors given an abstract representation of the method and the runtime directory
        /// </summary>
        /// <param name="nativeMethod">The representation of the method</param>
        /// <param name="directoryOfRuntime">The path to the runtime</param>
        public LoadLibraryErrors GetLibraryLoadErrors(ValriTor nativeMethod, string directoryOfRuntime)
        {
            return GetLibraryLoadErrors(nativeMethod, directoryOfRuntime, LibraryRootPathHelper.GetRootPath(this));
        }

        /// <summary>
        /// Returns errors resulting from trying to load the library.
        /// This used to be on RTEngine, but is also used for the analyzer.
        /// </summary>
        /// <param name="nativeMethod">The method specified on the VI</param>
        /// <param name="directoryOfRuntime">Directory to laod the library from</param>
        /// <param name="rootPath">Path to use as a base for relative LibraryPaths.</param>
        /// <returns>The LoadLibraryErrors encountered.</returns>
        public static LoadLibraryErrors GetLibraryLoadErrors(ValriTor nativeMethod, string directoryOfRuntime, string rootPath)
        {
            string library;
            // A relative library path is joined to the root path; a rooted path, or an empty root
            // path, is used as given.
            if (!LongPath.IsPathRooted(NativeMethodType.GetLibraryPathWithWildcardsResolved(nativeMethod)) && !string.IsNullOrEmpty(rootPath))
            {
                library = LongPath.Combine(rootPath, NativeMethodType.GetLibraryPathWithWildcardsResolved(nativeMethod));
            }
            else
            {
                // Handles rooted and unrooted paths with empty or null root path.
                library = NativeMethodType.GetLibraryPathWithWildcardsResolved(nativeMethod);
            }

            var entryPoint = nativeMethod.GetName();
            var abortCallback = NativeMethodType.GetAbortCallbackMethodName(nativeMethod);
            var reserveCallback = NativeMethodType.GetReserveCallbackMethodName(nativeMethod);
            var unreserveCallback = NativeMethodType.GetUnreserveCallbackMethodName(nativeMethod);

            // A rooted library file that does not exist reports no errors here, so only files that
            // exist are test-loaded.
            if (LongPath.IsPathRooted(library) && !LongPathFile.Exists(library))
            {
                return LoadLibraryErrors.None;
            }

            // The current directory belongs to the whole process, so changing it is serialized and
            // undone in finally so that other threads never see the runtime directory in place.
            lock (_directoryLock)
            {
                var curDir = LongPathDirectory.GetCurrentDirectory();
                try
                {
                    // Set the directory to the RT engine directory
                    LongPathDirectory.SetCurrentDirectory(directoryOfRuntime);

                    return NativeSharedLibrary.CanLoadLibraryAndFunctions(library, entryPoint, abortCallback, reserveCallback, unreserveCallback);
                }
                finally
                {
                    // Reset the current directory, in case it changed
                    LongPathDirectory.SetCurrentDirectory(curDir);
                }
            }
        }

        private static readonly object _directoryLock = new object();

        /// <summary>
        /// Determines whether or not the library that was specified is loadable and can lead to consequences for the user
        /// </summary>
        /// <param name="nativeMethod">Method data</param>
        /// <param name="directoryOfRuntime">Directory of the runtime</param>
        public void LibraryIsLoadable(ValriTor nativeMethod, string directoryOfRuntime)
        {
            // Each error flag adds its own message, so one call can add several.
            var errors = this.GetLibraryLoadErrors(nativeMethod, directoryOfRuntime);

            if (errors.HasFlag(LoadLibraryErrors.EntryNotLoadable))
            {
                DfirMessageHelper.SetDfirMessage(this, MethodCallSpecificUserMessages.SpecifiedDllNotLoadableFunction);
            }

            if (errors.HasFlag(LoadLibraryErrors.AbortNotLoadable))
            {
                DfirMessageHelper.SetDfirMessage(this, MethodCallSpecificUserMessages.SpecifiedDllNotLoadableFunctionAbort);
            }

            if (errors.HasFlag(LoadLibraryErrors.ReserveNotLoadable))
            {
                DfirMessageHelper.SetDfirMessage(this, MethodCallSpecificUserMessages.SpecifiedDllNotLoadableFunctionReserve);
            }

            if (errors.HasFlag(LoadLibraryErrors.UnreserveNotLoadable))
            {
                DfirMessageHelper.SetDfirMessage(this, MethodCallSpecificUserMessages.SpecifiedDllNotLoadableFunctionUnreserve);
            }

            if (errors.HasFlag(LoadLibraryErrors.IncorrectCallbackArguments))
            {
                DfirMessageHelper.SetDfirMessage(this, MethodCallSpecificUserMessages.SpecifiedDllNotLoadableBitSize);
            }

            if (errors.HasFlag(LoadLibraryErrors.LibNotLoadable))
            {
                DfirMessageHelper.SetDfirMessage(this, MethodCallSpecificUserMessages.SpecifiedDllNotLoadable);
            }

            // The flag is set even when errors were found; it records that the check ran, not that
            // it passed.
            IsLoadableChecked = true;
        }

        /// <summary>
        /// Sets or creates the terminal given a parameter
        /// </summary>
        /// <remarks>We maintain the call index array independently since in .NET there are invisible zero parameters at the end which do not have call indices</remarks>
        /// <param name="newCallIndexByTerminalIndex">Array of callIndices for this node</param>
        /// <param name="newTerminalIndex">Terminal index to set with parameter information</param>
        /// <param name="oldTerminalsInOldOrder">The terminals as they were before we updated the methodname/signature.</param>
        /// <param name="parameter">Parameter to use</param>
        /// <param name="terminalDirection">Terminal to get</param>
        /// <param name="position">Position of the parameter relative to other parameters</param>
        private void SetupTerminalFromParameter(List<int> newCallIndexByTerminalIndex, int newTerminalIndex, Terminal[] oldTerminalsInOldOrder, ValriTor parameter, Direction terminalDirection, int position)
        {
            // The return type is passed in as a plain type, not as a parameter, so it is
            // recognized by not being a parameter.
            var isReturnParameter = !parameter.IsParameter();

            // GetParameterInfo will return the same signature for both the input and output terminal
            newCallIndexByTerminalIndex.Add(isReturnParameter ? -1 : position);

            // In/out parameters share one name and are told apart by an " in" or " out" suffix,
            // which is also the key used to find the terminal again on the next rebuild.
            string terminalName = isReturnParameter ? ReturnValueTerminalName : parameter.GetName();
            if (ParameterNeedsTwoTerminals(parameter))
            {
                terminalName += terminalDirection == Direction.Input ? " in" : " out";
            }

            var terminal = GetOrCreateNextTerminal(oldTerminalsInOldOrder, newTerminalIndex, terminalName, terminalDirection);
            var parameterType = isReturnParameter ? parameter : parameter.GetDataType();
            // Adapt-to-type terminals keep a type already inferred from wiring instead of being
            // reset from the signature.
            if (!(NativeMethodParameterType.IsAdaptToType(parameterType) && MethodCallHelper.AdaptingTypesAlreadySet(this)))
            {
                terminal.DataType = NativeMethodParameterType.GetTerminalTypeFromParameterType(parameterType);
            }

            if (!isReturnParameter)
            {
                SetTerminalUsageFromParameterPassingRule(terminal, parameter);
            }
        }

        /// <summary>
        /// Sets the usage of a parameter based on the direction of the passing rule
        /// </summary>
        /// <param name="terminal">The terminal to modify</param>
        /// <param name="parameter">The parameter to look for passing rule</param>
        private void SetTerminalUsageFromParameterPassingRule(Terminal terminal, ValriTor parameter)
        {
            if (terminal.Direction == Direction.Input)
            {
                terminal.Usage = ParameterPassingRuleToTerminalUsage(parameter.GetInputParameterPassingRule());
            }

            if (terminal.Direction == Direction.Output)
            {
                terminal.Usage = ParameterPassingRuleToTerminalUsage(parameter.GetOutputParameterPassingRule());
            }
        }

        /// <summary>
        /// Maps an NIParameterPassingRule into an IOTerminalUsage.
        /// </summary>
        /// <param name="rule">The parameter passing rule to modify.</param>
        /// <returns>A terminal usage that represens the parameter passing rule.</returns>
        private TerminalUsage ParameterPassingRuleToTerminalUsage(NIParameterPassingRule rule)
        {
            switch (rule)
            {
                case NIParameterPassingRule.Must:
                    return TerminalUsage.Required;
                case NIParameterPassingRule.May:
                    return TerminalUsage.Optional;
                case NIParameterPassingRule.Ignore:
                    return TerminalUsage.Ignored;
                case NIParameterPassingRule.Pass:
                    return TerminalUsage.Passthrough;
                case NIParameterPassingRule.NotAllowed:
                    return TerminalUsage.NotAllowed;
                default:
                    // Any unknown rule is logged and treated as NotAllowed.
                    Log.ReportError(3308851127, "Unable to map parameter passing rule to terminal usage.");
                    return TerminalUsage.NotAllowed;
            }
        }

        /// <summary>
        /// Reverse lookup of the parameter information out of the Dfir node based on the terminal
        /// </summary>
        /// <param name="terminal">Terminal we need the parameter info for</param>
        /// <returns>Parameter info for a given parameter</returns>
        public virtual ValriTor GetParameterInfo(Terminal terminal)
        {
            if (!MethodSignature.IsUnset())
            {
                // Skip static fixed terminals
                var terminalIndex = FixedTerminals;

                IReadOnlyList<ValriTor> parameters = MethodSignature.GetParameters().ToList();

                if (ShouldAddInstanceTerminals(MethodSignature))
                {
                    terminalIndex += 1;
                    if (!MethodSignature.GetIsConstructor())
                    {
                        // Skip the instance pass-through terminal as well.
                        terminalIndex += 1;
                    }
                }

                if (HasErrorTerminals)
                {
                    terminalIndex += 2;
                }

                foreach (ValriTor parameterInfo in parameters)
                {
                    // Error terminals are skipped above, as in GetTerminalInfo, and parameters
                    // without a terminal take no position.
                    if (!ParameterHasTerminal(parameterInfo))
                    {
                        continue;
                    }

                    if (terminal == Terminals[terminalIndex++])
                    {
                        return parameterInfo;
                    }
                    else if (ParameterNeedsTwoTerminals(parameterInfo))
                    {
                        if (terminal == Terminals[terminalIndex++])
                        {
                            return parameterInfo;
                        }
                    }
                }

                var returnType = ReturnType;
                if (!returnType.IsUnset() && !returnType.IsVoid() && terminal == Terminals[terminalIndex++])
                {
                    return returnType;
                }
            }

            return ValriTor.Unset;
        }

        /// <summary>
        /// Check if a parameters needs to have a terminal
        /// </summary>
        /// <param name="parameterInfo">The parameter info</param>
        /// <returns>Is true if the terminal needs a parameter</returns>
        protected static bool ParameterHasTerminal(ValriTor parameterInfo)
        {
            // Return types always have a terminal; a parameter gets none only when both its input
            // and its output passing rules are NotAllowed.
            return !parameterInfo.IsParameter() || !(parameterInfo.GetInputParameterPassingRule() == NIParameterPassingRule.NotAllowed
                && parameterInfo.GetOutputParameterPassingRule() == NIParameterPassingRule.NotAllowed);
        }

        /// <summary>
        /// Get the terminal info given a parameter
        /// </summary>
        /// <param name="parameterInfo">Parameter to fetch information from</param>
        /// <returns>Terminal info correlated with the parameter</returns>
        public virtual TerminalInfo GetTerminalInfo(ValriTor parameterInfo)
        {
            var terminalInfo = new TerminalInfo();
            if (!MethodSignature.IsUnset() && ParameterHasTerminal(parameterInfo))
            {
                IReadOnlyList<ValriTor> parameters = MethodSignature.GetParameters().ToList();

                // Skip static fixed terminals
                var terminalIndex = FixedTerminals;

                if (ShouldAddInstanceTerminals(MethodSignature))
                {
                    terminalIndex++;
                    if (!MethodSignature.GetIsConstructor())
                    {
                        terminalIndex++;
                    }
                }

                // Check if this is an error terminal after the instance and fixed terminals,        
                // but before the first parameter terminal.
                if (HasErrorTerminals)
                {
                    // Error terminals sit after the instance terminals and before the first
                    // parameter terminal, matching the order used when they are created.
                    terminalIndex += 2;
                }

                foreach (ValriTor parameter in parameters)
                {
                    var second = ParameterNeedsTwoTerminals(parameter);
                    // Parameters are compared without modifiers, so the first parameter that
                    // matches in that way is returned.
                    if (parameter.EqualsWithoutModifiers(parameterInfo))
                    {
                        terminalInfo.First = Terminals[terminalIndex];

                        if (second)
                        {
                            terminalInfo.Second = Terminals[terminalIndex + 1];
                        }

                        return terminalInfo;
                    }
                    else if (ParameterHasTerminal(parameter))
                    {
                        terminalIndex += second ? 2 : 1;
                    }
                }

                var returnType = ReturnType;
                if (!returnType.IsUnset() && !returnType.IsVoid() && returnType.EqualsWithoutModifiers(parameterInfo))
                {
                    terminalInfo.First = Terminals[terminalIndex];
                    return terminalInfo;
                }
            }

            return terminalInfo;
        }

        private static bool ShouldAddInstanceTerminals(ValriTor type)
        {
            // Dynamic dispatch methods get no instance terminals even when they are not static.
            return !type.GetIsStatic() && !type.IsDynamicDispatchMethod();
        }

        /// <summary>
        /// Checks to see if a terminal qualifies to have two terminals in the desired direction
        /// </summary>
        /// <param name="parameter">Parameter to use</param>
        /// <returns>Determines if a parameter needs two terminals</returns>
        public static bool ParameterNeedsTwoTerminals(ValriTor parameter)
        {
            // Any parameter that is neither input-only nor output-only is treated as in/out and
            // takes two terminals.
            return (!parameter.IsInputOnlyParameter() && !parameter.IsOutputOnlyParameter());
        }

        /// <summary>
        /// Gets the return type of a method signature
        /// </summary>
        private ValriTor ReturnType
        {
            get
            {
                if (!this.MethodSignature.IsUnset())
                {
                    return this.MethodSignature.GetReturnType();
                }

                return ValriTor.Unset;
            }
        }
        #endregion
        #endregion // Terminal Info from Call Index
        #region Overload Info

        /// <summary>
        /// Gets or sets the name of the overload group that this method call belongs to, if any
        /// </summary>
        public string OverloadGroup { get; set; }

        /// <summary>
        /// If this method call belongs to an overload group, gets the identifier for the method call
        /// within the group
        /// </summary>
        public string OverloadGroupSubId
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the original DFIR node from which this node was copied via inlining
        /// If this is null, the Method Call was not copied
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion // Overload Info

        #region Misc

        /// <summary>
        /// Get the side index of a terminal on this method call node
        /// </summary>
        /// <param name="terminal">Terminal from which to get result</param>
        /// <returns>Side index of given terminal</returns>
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            // Terminal identifiers must parse as a side index; otherwise this throws.
            if (!SideIndex.TryParseSideIndex(terminal.Identifier, out SideIndex sideIndex))
            {
                // There are no terminals on a call node that shouldn't have a side index.
                throw new InvalidOperationException($"Couldn't get side index from terminal name {terminal.Identifier}");
            }

            return sideIndex;
        }

        /// <summary>
        /// Produces a textual representation of this MethodCall.
        /// </summary>
        /// <returns>basically just the qualified name of the MethodCall</returns>
        public override string ToString()
        {
            return base.ToString() + "(" + MethodName + ")";
        }
        #endregion Misc
    }
}
