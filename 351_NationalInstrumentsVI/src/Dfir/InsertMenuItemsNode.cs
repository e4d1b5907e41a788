using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Dfir node for inserting menu item to application menu.
    /// </summary>
    public sealed class InsertMenuItemsNode : ControlMethodNodeBase
    {
        #region Public Fileds

        /// <summary>
        /// Names of the added terminals; the accessors below use fixed indices that assume this
        /// file's add order follows four common terminals.
        /// </summary>
        internal const string MenuTagInTerminalIdentifier = "menu tag";
        internal const string ItemNamesInTerminalIdentifier = "item names";
        internal const string ItemTagsInTerminalIdentifier = "item tags";
        internal const string AfterItemInTerminalIdentifier = "after item";
        internal const string ItemTagsOutTerminalIdentifier = "item tags out";

        #endregion

        #region Private Constructors

        /// <summary>
        /// Standard copy constructor.
        /// </summary>
        /// <param name="parentDiagram">Diagram to be the parent of the copied node.</param>
        /// <param name="nodeToCopy">The node to be copied.</param>
        /// <param name="nodeCopyInfo">Information about the current copy.</param>
        private InsertMenuItemsNode(
            Diagram parentDiagram,
            InsertMenuItemsNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentDiagram, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Constructor building the terminals from the control reference type.
        /// </summary>
        /// <param name="parentDiagram">The diagram in which the new node should be present.</param>
        /// <param name="controlReferenceType">The ValriTor of the control reference</param>
        private InsertMenuItemsNode(Diagram parentDiagram, ValriTor controlReferenceType)
            : base(parentDiagram, CreateTerminalInfo(controlReferenceType))
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Method that creates the <see cref="InsertMenuItemsNode"/>.
        /// </summary>
        /// <param name="diagram">The diagram in which the new node should be present.</param>
        /// <param name="controlReferenceType">The ValriTor of the control reference</param>
        /// <returns> Newly created <see cref="InsertMenuItemsNode"/>.</returns>
        public static InsertMenuItemsNode Create(Diagram diagram, ValriTor controlReferenceType)
        {
            return new InsertMenuItemsNode(diagram, controlReferenceType);
        }

        /// <summary>
        /// Method to generate the terminal information for the node; building off the generic error
        /// in/out terminals from the base class.
        /// </summary>
        /// <param name="controlReferenceType">Control Reference type of this node</param>
        /// <returns>List of terminal data.</returns>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(ValriTor controlReferenceType)
        {
            List<CommonPluginNodeTerminalInfo> commonPluginNodeTerminalInfo = CreateTerminalInfoCore(controlReferenceType);

            // Added in the order item names, item tags, menu tag, after item, item tags out,
            // giving indices 4 to 8; the accessors depend on this order.
            commonPluginNodeTerminalInfo.Add(new CommonPluginNodeTerminalInfo()
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = ItemNamesInTerminalIdentifier,
            });
            commonPluginNodeTerminalInfo.Add(new CommonPluginNodeTerminalInfo()
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = ItemTagsInTerminalIdentifier,
            });
            commonPluginNodeTerminalInfo.Add(new CommonPluginNodeTerminalInfo()
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = MenuTagInTerminalIdentifier,
            });
            commonPluginNodeTerminalInfo.Add(new CommonPluginNodeTerminalInfo()
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = AfterItemInTerminalIdentifier,
            });
            commonPluginNodeTerminalInfo.Add(new CommonPluginNodeTerminalInfo()
            {
                DataType = SolvaNia.String,
                Direction = Direction.Output,
                Name = ItemTagsOutTerminalIdentifier,
            });

            return commonPluginNodeTerminalInfo;
        }
        #endregion

        #region Public Properties

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Flagged exception-free with local side effects, like the other panel nodes.
            get
            {
                // This node cannot throw runtime exceptions AND can cause local side effects.
                return RuntimeBehaviorFlags.LocalSideEffects | RuntimeBehaviorFlags.NoRuntimeException;
            }
        }
        #endregion

        #region Public Methods
        /// <inheritdoc/>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Reference terminals are typed against the application menu proxy.
            DoTypePropagationForReferenceTerminals(typeof(ApplicationMenuProxy));
            // Runs last so the widened types are not overwritten by the base pass.
            SetTerminalDataType();
        }
        #endregion

        #region Protected Methods
        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new InsertMenuItemsNode(
                (Diagram)newParentNode,
                this,
                copyInfo);
        }
        #endregion

        /// <summary>
        /// String value for menu tag of where to insert items.
        /// </summary>
        public Terminal MenuTagInTerminal
        {
            // Index 6 because the menu tag terminal is the third one added.
            get { return Terminals[6]; }
        }

        /// <summary>
        /// String array for names of menu items to insert.
        /// </summary>
        public Terminal ItemNamesInTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// String array for names of menu items to insert. Used for uniquely identifying menu entry and also for referencing.
        /// </summary>
        public Terminal ItemTagsInTerminal
        {
            get { return Terminals[5]; }
        }

        /// <summary>
        /// Index of menu item to insert items after.
        /// </summary>
        public Terminal AfterItemInTerminal
        {
            get { return Terminals[7]; }
        }
        
        /// <summary>
        /// String value of the inserted menu items. Used for uniquely identifying menu entry and also for referencing.
        /// </summary>
        public Terminal ItemTagsOutTerminal
        {
            get { return Terminals[8]; }
        }

        #region Private Methods
        /// <summary>
        /// Set the data type for each Terminals
        /// </summary>
        private void SetTerminalDataType()
        {
            // Names and tags are widened together so the two inputs stay the same shape; wiring an
            // array to either side makes both arrays.
            if (ItemNamesInTerminal.IsConnected && ItemNamesInTerminal.ConnectedTerminal.DataType.IsArrayOfType(SolvaNia.String, 1))
            {
                ItemNamesInTerminal.DataType = SolvaNia.StringArray1D;
                ItemTagsInTerminal.DataType = SolvaNia.StringArray1D;
            }

            if (ItemTagsInTerminal.IsConnected && ItemTagsInTerminal.ConnectedTerminal.DataType.IsArrayOfType(SolvaNia.String, 1))
            {
                ItemTagsInTerminal.DataType = SolvaNia.StringArray1D;
                ItemNamesInTerminal.DataType = SolvaNia.StringArray1D;
            }

            // Any numeric wire is normalized to Int32; otherwise the declared string type stays.
            if (AfterItemInTerminal.IsConnected && AfterItemInTerminal.ConnectedTerminal.DataType.IsNumeric())
            {
                AfterItemInTerminal.DataType = SolvaNia.Int32;
            }

            // The output mirrors the tags input, so it is a string array exactly when the inputs
            // were widened.
            ItemTagsOutTerminal.DataType = ItemTagsInTerminal.DataType;
        }
        #endregion
    }
}
