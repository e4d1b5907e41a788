using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Base for the shared variable dynamic nodes. It holds the terminal names, the default types
    /// and the type inference helpers that the read and write nodes share.
    /// </summary>
    internal abstract class SharedVariableDynamicNodeBase : PluginNode
    {
        /// <summary>
        /// Data type used for a plain variable when the data type terminal is unwired or carries an
        /// unsupported type.
        /// </summary>
        internal static readonly ValriTor VariableDefaultDataType = PFTypes.Double;

        /// <summary>
        /// Default for IO variable containers. It must pass IsSupportedIOVariableContainerDataType,
        /// because container data types are checked against that rule rather than the primitive
        /// one.
        /// </summary>
        internal static readonly ValriTor IOVariableContainerDefaultDataType = PFTypes.DoubleArray1D;

        /// <summary>
        /// Null when the node was built with null dependencies. Both dependency getters turn null
        /// into an empty sequence.
        /// </summary>
        private IReadOnlyList<DfirDependency> _dependencies = null;

        /// <summary>
        /// Index of the input terminal that determines the datatype to read or write.
        /// </summary>
        public const int DataTypeTerminalIndex = 4;

        /// <summary>
        /// Maps the refnum UDR class name to the generic default type of that class. It is built
        /// lazily on first use. A key must match GetRefnumUdrClass exactly; any other class is
        /// returned unchanged by SpecializeSharedVariableWithDataType.
        /// </summary>
        static private Lazy<Dictionary<string, ValriTor>> SharedVariableToGenericSharedVariable = new Lazy<Dictionary<string, ValriTor>>(() =>
        {
                return new Dictionary<string, ValriTor>
                {
                    ["IOVariableContainer"] = SharedVariableRefnumDataType.IOVariableContainerGenericDefaultType,
                    ["IOVariable"] = SharedVariableRefnumDataType.IOVariableGenericDefaultType,
                    ["PSPVariable"] = SharedVariableRefnumDataType.PSPVariableGenericDefaultType,
                    ["Variable"] = SharedVariableRefnumDataType.VariableGenericDefaultType
                };
        });

        /// <summary>
        /// Name of the node. Used in user facing messages.
        /// </summary>
        protected abstract string NodeName
        {
            get;
        }

        /// <summary>
        /// The default refnum type if the input terminal is empty or not a supported case.
        /// </summary>
        protected virtual ValriTor DefaultRefInDataType
        {
            // Replaces an unsupported refnum input. Read, write and timestamp interfaces are all
            // present, so neither access check fails on the default.
            get { return SharedVariableRefnumDataType.ReadWriteTimestampVariableReferenceDataType; }
        }

        /// <summary>
        /// Defines the accepted condition of the input terminal (index 0), which defines the referee to access.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>Boolean indicating whether the given type satisfies the accepted condition.</returns>
        protected virtual bool AcceptedRefnumCondition(ValriTor type)
        {
            // Variable and IO variable container refnums are accepted. Derived nodes may override
            // this, and every branch in type propagation keys off it.
            return SharedVariableRefnumDataType.IsVariableType(type) || SharedVariableRefnumDataType.IsIOVariableContainerType(type);
        }

        /// <summary>
        /// Common constructor that initializes a node without attributes.
        /// Used when the node is loaded from a file.
        /// </summary>
        protected SharedVariableDynamicNodeBase
        (
            Node parent,
            PluginNodeTerminalInfo terminalInfo,
            IEnumerable<DfirDependency> dependencies
        )
            : base(parent, terminalInfo, dependencies)
        {
            // ToList enumerates the caller's sequence once and keeps a private list, and null
            // stays null.
            _dependencies = dependencies?.ToList();
        }

        /// <summary>
        /// Constructor used when a node is copied. Copies are values.  This node does not have any object participation in the model, allowing copies to be taken at any time.
        /// </summary>
        /// <param name="parentNode">Parent node of the new copy.</param>
        /// <param name="nodeToCopy">The node to create a copy of.</param>
        /// <param name="nodeCopyInfo">Tracking info.</param>
        protected SharedVariableDynamicNodeBase(Node parentNode, SharedVariableDynamicNodeBase nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // The copy gets its own list, so the two nodes never share one list instance.
            _dependencies = nodeToCopy._dependencies?.ToList();
        }

        /// <summary> Inputs to Shared Variable Read/Write: Error In. </summary>
        public static string ErrorInTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("error in");
            }
        }

        /// <summary> Outputs from Shared Variable Read/Write: Error Out. </summary>
        public static string ErrorOutTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("error out");
            }
        }

        /// <summary> Inputs to Shared Variable Read/Write: Reference In. </summary>
        public static string ReferenceInTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("shared variable refnum in");
            }
        }

        /// <summary> Outputs from Shared Variable Read/Write: Reference Out. </summary>
        public static string ReferenceOutTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("shared variable refnum out");
            }
        }

        /// <summary> Inputs to Shared Variable Read/Write: Data Type In.</summary>
        public static string DataTypeTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("data type");
            }
        }

        /// <summary> Inputs to Shared Variable Read: Timeout In.</summary>
        public static string TimeoutTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("timeout ms");
            }
        }

        /// <summary> Inputs to Shared Variable Read: Buffer Size In.</summary>
        public static string BufferSizeInTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("buffer size in elements");
            }
        }

        /// <summary> Inputs to Shared Variable Read/Write: Access In. </summary>
        public static string AccessTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("access");
            }
        }

        /// <summary> Inputs to Shared Variable Write: Data In. </summary>
        public static string DataInTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("data in");
            }
        }

        /// <summary> Outputs from Shared Variable Read: Data Out. </summary>
        public static string DataOutTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("data out");
            }
        }

        /// <summary> Outputs from Shared Variable Read: Timestamp. </summary>
        public static string TimestampTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("timestamp");
            }
        }

        /// <summary> Outputs from Shared Variable Read: Timed Out. </summary>
        public static string TimedOutTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("timed out?");
            }
        }

        /// <summary> Outputs from Shared Variable Read: Refnum Array Out. </summary>
        public static string RefArrayOutTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("refnum array out");
            }
        }

        /// <summary> Outputs from Shared Variable Read/Write: Container Refnum Out. </summary>
        public static string RefContainerOutTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("container refnum out");
            }
        }

        /// <summary> Inputs to Shared Variable Open: Class. </summary>
        public static string ClassTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("class");
            }
        }
        /// <summary> Inputs to Shared Variable Open: Regular expression. </summary>
        public static string RegularExpressionTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("regular expression");
            }
        }
        /// <summary> Inputs to Shared Variable Write: Container Refnum. </summary>
        public static string RefContainerInTerminalName
        {
            get
            {
                return LocalizationHelpers.NotLocalized("container refnum in");
            }
        }

        /// <opendoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // These nodes are replaced by runtime nodes only at the leaf stage of decomposition.
            return DecomposeStrategy.AtLeafForReal;
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.CanAvoidTypePropagation; }
        }

        /// <inheritdoc/>
        [ObsoleteAttribute("Dependency Rearchitecture", true)]
        public IEnumerable<SignatureDependency> SignatureDependencies
        {
            get
            {
                var deps = _dependencies;
                // Only the SignatureDependency entries are returned, and null yields an empty
                // sequence. The member is marked obsolete with error set, so direct references to
                // it do not compile.
                return (IEnumerable<SignatureDependency>)deps?.OfType<SignatureDependency>() ?? Enumerable.Empty<SignatureDependency>();
            }
        }

        /// <opendoc />
        public override IEnumerable<DfirDependency> Dependencies
        {
            get
            {
                return _dependencies ?? Enumerable.Empty<DfirDependency>();
            }
        }

        // Infer the shared variable refnum type with a specific datatype.
        // We need to construct the new defined type for the read/write interface based on the generic parameter overriden.
        // and cannot just overriden the generic parameter through type variable propagation for now.
        internal static ValriTor SpecializeSharedVariableWithDataType(ValriTor sharedVariable, ValriTor dataType)
        {
            // A refnum that already carries an element type is specialized in place with the new
            // element type.
            if (sharedVariable.HasReferenceElementType())
            {
                return
                    ReferencesTypeUtilities.SpecializeReferenceType(
                        sharedVariable,
                        dataType);
            }

            // Otherwise the type is rebuilt from the generic default of its UDR class, and each
            // interface the input had is added back. For example, a read-only timestamp Variable
            // with Double becomes a Variable of Double with timestamps and read access, but no
            // write access.
            ValriTor generic;
            if (SharedVariableToGenericSharedVariable.Value.TryGetValue(sharedVariable.GetRefnumUdrClass(), out generic))
            {
                SharedVariableTypeBuilder builder = new SharedVariableTypeBuilder(generic);
                builder.SetGenericParameter(dataType);

                if (SharedVariableRefnumDataType.IsSharedVariableReadTimestampInterface(sharedVariable))
                {
                    builder.AddTimestamps();
                }

                if (SharedVariableRefnumDataType.IsSharedVariableReadInterface(sharedVariable))
                {
                    builder.AddReadAccess();
                }

                if (SharedVariableRefnumDataType.IsSharedVariableWriteInterface(sharedVariable))
                {
                    builder.AddWriteAccess();
                }

                return builder.CreateType();
            }

            // A class not in the map comes back unchanged, so the data type is not applied to it.
            return sharedVariable;
        }

        /// <summary>
        /// Check if the given node has the specific terminal.
        /// </summary>
        /// <param name="terminalName">The name of the terminal to find.</param>
        /// <returns>A Boolean indicating if the given node has the terminal.</returns>
        protected bool NodeHasTerminal(string terminalName)
        {
            // Matches by exact name, so the name must equal one of the NotLocalized terminal name
            // properties.
            return this.Terminals.Any((Terminal term) => term.Name == terminalName);
        }

        /// <summary>
        /// Check if the given refnum type satisfied access type.
        /// </summary>
        /// <param name="refnumType">The refnum type to check.</param>
        /// <param name="access">read or write to check. Other cases return false.</param>
        /// <returns>A Boolean indicating if the given node has properly access.</returns>
        protected bool VariableRefnumHasProperAccess(ValriTor refnumType, string access)
        {
            // Write is allowed when the refnum has the write interface or lacks the read
            // interface. A refnum with neither interface therefore passes both checks. Only a
            // read-only refnum fails "write", and only a write-only refnum fails "read". The
            // comparison is an exact, case-sensitive string match.
            if (access == "write")
            {
                return SharedVariableRefnumDataType.IsSharedVariableWriteInterface(refnumType) ||
                    !SharedVariableRefnumDataType.IsSharedVariableReadInterface(refnumType);
            }
            else if (access == "read")
            {
                return SharedVariableRefnumDataType.IsSharedVariableReadInterface(refnumType) ||
                    !SharedVariableRefnumDataType.IsSharedVariableWriteInterface(refnumType);
            }
            // Any access string other than "read" or "write" counts as no access.
            return false;
        }

        /// <summary>
        /// Check if the given datatype is supported by the shared variable read/write.
        /// </summary>
        /// <param name="isIoVariableContainer">Is it Io variable container or not.</param>
        /// <param name="dataType">Type that need to be checked.</param>
        /// <returns> true if the datatype is supported by this node else false.</returns>
        public static bool IsSupportedDataType(bool isIoVariableContainer, ValriTor dataType)
        {
            // && binds tighter than ||, so the flag picks exactly one of the two support rules.
            return
                isIoVariableContainer && DataTypesUtilities.IsSupportedIOVariableContainerDataType(dataType) ||
                !isIoVariableContainer && DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedDynamicAPIPrimitiveType, dataType);
        }

        /// <summary>
        /// Helper function to determine which default type to check.
        /// </summary>
        /// <param name="isIoVariableContainer">Whether the variable is IO variable container.</param>
        /// <param name="dataTerminal">The data terminal to or out.</param>
        /// <returns>default type.</returns>
        protected ValriTor GetDefaultDataTypeAndSetToTerminalIfNotConnected(bool isIoVariableContainer, Terminal dataTerminal)
        {
            // The default is returned whether or not it was applied to the terminal.
            ValriTor defaultDataType = isIoVariableContainer ? IOVariableContainerDefaultDataType : VariableDefaultDataType;

            // dataTerminal may be null when the node has no data type terminal. A wired terminal
            // keeps the type pulled from its wire, and only an unwired one is overwritten.
            if(null != dataTerminal && !dataTerminal.IsConnected)
            {
                dataTerminal.DataType = defaultDataType;
            }

            return defaultDataType;
        }

        /// <summary>
        /// Helper function to determine what to do with has data type terminal.
        /// </summary>
        /// <param name="defaultDataType">The default data type.</param>
        /// <param name="isIoVariableContainer">Whether the variable is IO variable container.</param>
        protected void HandleHasDataTypeSpecificCase(ValriTor defaultDataType, bool isIoVariableContainer)
        {
            // The terminal is inserted at DataTypeTerminalIndex, which shifts every later terminal
            // and changes the order used when lowering.
            if (!this.NodeHasTerminal(DataTypeTerminalName))
            {
                this.CreateTerminalAtIndex(Direction.Input, defaultDataType, DataTypeTerminalIndex, DataTypeTerminalName);
            }

            Terminal dataTypeTerminal = this.GetTerminalByName(DataTypeTerminalName);
            // An unwired data type terminal gets a required-terminal error here, but it keeps the
            // default type set earlier.
            SemanticAnalysisTools.TestRequiredTerminalConnected(dataTypeTerminal);
            // The type must be pulled before the support check, or the check would see a stale
            // type.
            SemanticAnalysisTools.PullInputType(dataTypeTerminal);
            // An unsupported wired type is replaced so that refnum out and data out always get a
            // supported type.
            if (!IsSupportedDataType(isIoVariableContainer, dataTypeTerminal.DataType))
            {
                dataTypeTerminal.DataType = defaultDataType;
            }

            Terminal refInTerminal = this.GetTerminalByName(ReferenceInTerminalName);
            // An accepted refnum keeps its class and access and takes the chosen data type. Any
            // other input, such as a string, void or an unwired refnum, yields the generic
            // read/write timestamp reference of that data type.
            if (AcceptedRefnumCondition(refInTerminal.DataType))
            {
                this.GetTerminalByName(ReferenceOutTerminalName).DataType =
                    SpecializeSharedVariableWithDataType(refInTerminal.DataType, dataTypeTerminal.DataType);
            }
            else
            {
                this.GetTerminalByName(ReferenceOutTerminalName).DataType =
                    ReferencesTypeUtilities.SpecializeReferenceType(
                        SharedVariableRefnumDataType.ReadWriteTimestampVariableGenericReferenceDataType,
                        dataTypeTerminal.DataType);
            }
        }

        /// <summary>
        /// Helper function to determine what to do without data type terminal.
        /// </summary>
        /// <param name="defaultDataType">The default data type.</param>
        /// <param name="isIoVariableContainer">Whether the variable is IO variable container.</param>
        /// <param name="_hasDataTypeTerminal">Whether there is data type terminal.</param>
        /// <returns>Whether there is need to disconnect input refnum terminal.</returns>
        protected bool HandleWithoutDataTypeSpecificCase(
            ValriTor defaultDataType,
            bool isIoVariableContainer,
            ref bool _hasDataTypeTerminal)
        {
            // Set only when a wired data type terminal is found. It tells the caller to disconnect
            // the refnum input.
            var needDisconnect = false;
            // Nothing is done unless the flag is still false and the terminal exists.
            if (!_hasDataTypeTerminal && this.GetTerminalByName(DataTypeTerminalName) != null)
            {
                if (this.GetTerminalByName(DataTypeTerminalName).IsConnected)
                {
                    // A wired terminal is kept and flagged with an error, and its type is reset to
                    // the default, instead of being removed.
                    _hasDataTypeTerminal = true;
                    this.GetTerminalByName(DataTypeTerminalName).DataType = defaultDataType;
                    needDisconnect = true;
                    DfirMessage terminalMustBeDisconnected = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.TerminalMustBeDisconnected);
                    terminalMustBeDisconnected.AddAttribute("Original Name", this.NodeName);
                    DfirMessageHelper.SetDfirMessage(this.GetTerminalByName(DataTypeTerminalName), terminalMustBeDisconnected);
                }
                else
                {
                    _hasDataTypeTerminal = false;
                    // Removal by index relies on the data type terminal sitting at
                    // DataTypeTerminalIndex, where HandleHasDataTypeSpecificCase places it.
                    this.RemoveTerminalAtIndex(DataTypeTerminalIndex);
                }
            }

            // The refnum already carries its element type, so refnum out passes the input type
            // through unchanged.
            this.GetTerminalByName(ReferenceOutTerminalName).DataType = this.GetTerminalByName(ReferenceInTerminalName).DataType;
            return needDisconnect;
        }
    }
}
