using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// BuiltInConfigurableMethodCall class
    /// </summary>
    /// <remarks>
    /// This class is possibly a structure like an If/Else, While Loop, or For Loop
    /// or they can simple be rectangle method calls.
    /// </remarks>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class BuiltInConfigurableMethodCall : ConfigurableMethodCall, IStructureBuiltIn, IHaveSequenceTerminalMaster
    {
        /// <summary>
        /// Structure BuiltIn Helper
        /// </summary>
        private StructureBuiltInHelper _structureBuiltInHelper;
        /// <summary>
        /// built in type
        /// </summary>
        BuiltInConfigurableMethodCallType _callType;

        /// <summary>
        /// Initializes a new instance of the BuiltInConfigurableMethodCall class.
        /// </summary>
        public BuiltInConfigurableMethodCall()
            : base()
        {
            // The helper is bound to this instance for its whole life and backs the
            // IStructureBuiltIn members below.
            _structureBuiltInHelper = new StructureBuiltInHelper(this);
        }

        /// <summary>
        /// Call type
        /// </summary>
        /// <param name="callType">call type</param>
        public void Initialize(BuiltInConfigurableMethodCallType callType)
        {
            // Until this is called, CallType holds the enum's default value.
            _callType = callType;
        }

        /// <summary>
        /// Calltype flag
        /// </summary>
        /// <remarks>
        /// This flag will tell use which type of node we are.
        /// </remarks>
        public BuiltInConfigurableMethodCallType CallType
        {
            get { return _callType; }
        }

        #region Diagram Callbacks
        /// <inheritdoc />
        public override void EnsureView()
        {
            base.EnsureView();
            // Structure layout is adjusted vertically only, matching the vertical-only flags
            // below.
            StructureBuiltInHelper.EnsureViewVertical();
        }
        #endregion

        #region Visitor
        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var _visitor = visitor as IVirtualInstrumentVisitor;
            if (_visitor != null)
            {
                if (_visitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                _visitor.VisitBuiltInConfigurableMethodCall(this);

                if (_visitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        /// <inheritdoc />
        public override bool CanDelete
        {
            // Deletion and reparenting are decided by the structure helper, not by the base class.
            get { return StructureBuiltInHelper.CanDelete; }
        }

        /// <inheritdoc />
        public override bool Reparentable
        {
            get { return StructureBuiltInHelper.Reparentable; }
        }

        #region IStructureBuiltIn
        /// <summary>
        /// Gets the Structure built in helper
        /// </summary>
        public StructureBuiltInHelper StructureBuiltInHelper
        {
            get 
            {
                return _structureBuiltInHelper; 
            }
        }

         /// <summary>
        /// Gets a value indicating whether we Do handle nested diagram changes vertical or not
        /// </summary>
        public bool DoHandleNestedDiagramBoundsChangeVertical 
        {
            // Only vertical changes to nested diagram bounds are handled; horizontal ones and the
            // other structure behaviors are declined.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether we Do handle nested diagram changes horizontal or not
        /// </summary>
        public bool DoHandleNestedDiagramBoundsChangeHorizontal 
        { 
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this Handles the overlapping structures or not
        /// </summary>
        public bool DoHandleOverlappingStructures
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this handled the view elements
        /// </summary>
        public bool DoHandleViewElement
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this does vertical adjustments for structure resizing or not
        /// </summary>
        public bool DoVerticalAdjustmentForStructureResize
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this does horizontal adjustments for structure resizing or not
        /// </summary>
        public bool DoHorizontalAdjustmentForStructureResize 
        { 
            get { return false; }
        }
        #endregion

        #region IHaveSequenceTerminalMaster

        /// <summary>
        /// Gets the configurable while loop
        /// </summary>
        /// <remarks>
        /// Must be a config while loop until this becomes a property on IStructure
        /// </remarks>
        public ConfigurableWhileLoop ConfigurableWhileLoop
        {
            // The cast throws InvalidCastException when the structure is some other type. A null
            // structure passes through the cast, and MasterSequenceTerminal then throws
            // NullReferenceException.
            get { return (ConfigurableWhileLoop)StructureBuiltInHelper.Structure; }
        }

        /// <summary>
        /// Gets the sequence terminal master
        /// </summary>
        public NodeTerminal MasterSequenceTerminal
        {
            // The master sequence terminal is owned by the loop and looked up for this node.
            get { return ConfigurableWhileLoop.GetMasterSequenceTerminal(this); }
        }
        #endregion
    }
}
