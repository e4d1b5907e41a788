using System;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    #region EnQPendingNodeEventArgs
    /// <summary>
    /// EventArgs to notify the stub side converting NQ to enqueue.
    /// </summary>
    class EnQPendingNodeEventArgs : EventArgs
    {
        #region Data members
        private readonly PendingNode _pendingNode;
        #endregion

        /// <summary>
        /// Constructor of EnQPendingNodeEventArgs.
        /// </summary>
        /// <param name="pendingNode">Data of the pending node info.</param>
        public EnQPendingNodeEventArgs(PendingNode pendingNode)
        {
            // A null pendingNode is rejected here, so PendingNode never returns null.
            Verifier.VerifyArgumentIsNotNull(pendingNode, "pendingNode");
            _pendingNode = pendingNode;
        }

        #region Properties
        /// <summary>
        /// Gets the PendingNode data.
        /// </summary>
        internal PendingNode PendingNode
        {
            get { return _pendingNode; }
        }
        #endregion
    }
    #endregion

    #region ChangeDebugStateEventArgs
    /// <summary>
    /// EventArgs to notify the stub side setting state flag.
    /// </summary>
    class ChangeDebugStateEventArgs : EventArgs
    {
        #region Data members
        /// <summary>
        /// Debug flag for breakpoint or probe.
        /// </summary>
        private readonly DebugState _flag;

        /// <summary>
        /// Debug status on or off.
        /// </summary>
        private readonly FlagStatus _status;
        #endregion

        /// <summary>
        /// Constructor of ChangeDebugStateEventArgs.
        /// </summary>
        /// <param name="flag">Debug flag for breakpoint or probe.</param>
        /// <param name="status">Debug status on or off.</param>
        public ChangeDebugStateEventArgs(DebugState flag, FlagStatus status)
        {
            // Both values are stored as given, without a range check.
            _flag = flag;
            _status = status;
        }

        #region Properties
        /// <summary>
        /// Gets the Debug Flag.
        /// </summary>
        public DebugState Flag
        {
            get { return _flag; }
        }

        /// <summary>
        /// Gets the Debug Status. On or off.
        /// </summary>
        public FlagStatus Status
        {
            get { return _status; }
        }
        #endregion
    }
    #endregion

    #region ShowBreakNodeIndexEventArgs
    /// <summary>
    /// EventArgs to notify the stub side to show breakpoint or probe.
    /// </summary>
    class ShowBreakNodeIndexEventArgs : EventArgs
    {
        #region Data members
        /// <summary>
        /// The debug index of node.
        /// </summary>
        private readonly DebugIndex _debugIndex;

        /// <summary>
        /// The type of break: probe or breakpoint.
        /// </summary>
        private readonly BreakObjectType _breakObjectType;
        #endregion

        /// <summary>
        /// Constructor of ShowBreakIndexEventArgs.
        /// </summary>
        /// <param name="debugIndex">The Index of the node. Searched in the local debug service.</param>
        /// <param name="breakObjectType">To identify if this is a breakpoint or a probe.</param>
        public ShowBreakNodeIndexEventArgs(DebugIndex debugIndex, BreakObjectType breakObjectType)
        {
            // Both values are stored as given, without a range check.
            _debugIndex = debugIndex;
            _breakObjectType = breakObjectType;
        }

        #region Properties
        /// <summary>
        /// Gets the DebugIndex.
        /// </summary>
        public DebugIndex DebugIndex
        {
            get
            {
                return _debugIndex;
            }
        }

        /// <summary>
        /// Gets BreakObjectType.
        /// </summary>
        public BreakObjectType BreakObjectType
        {
            get { return _breakObjectType; }
        }
        #endregion
    }
    #endregion

    #region AutoProbeValEventArgs
    /// <summary>
    /// EventArgs to notify the stub side the change in probe value.
    /// </summary>
    class AutoProbeValEventArgs : EventArgs
    {
        #region Data members
        /// <summary>
        /// SignalValue with ReplyBufferPointerToCopy that needs to be transferred across the mediator.
        /// </summary>
        private readonly SignalValue _value;
        #endregion

        /// <summary>
        /// Constructor of ProbeValEventArgs.
        /// </summary>
        /// <param name="value">Valuedata with the ReplyBufferPointerToCopy data from the server end.</param>
        public AutoProbeValEventArgs(SignalValue value)
        {
            // A null value is rejected here, so Value never returns null.
            Verifier.VerifyArgumentIsNotNull(value, "value");
            _value = value;
        }

        #region Properties
        /// <summary>
        /// Gets the Value.
        /// </summary>
        internal SignalValue Value
        {
            get { return _value; }
        }
        #endregion
    }
    #endregion

    #region StartHighlightingEventArgs
    /// <summary>
    /// EventArgs to notify the stub side for highlighting.
    /// </summary>
    class StartHighlightingEventArgs : EventArgs
    {
        #region Data members
        /// <summary>
        /// DebugIndex of the Node that started the highlighting process.
        /// </summary>
        private readonly DebugIndex _lastNodeIndex;
        #endregion

        /// <summary>
        /// Constructor of StartHighlightingEventArgs.
        /// </summary>
        /// <param name="lastNodeIndex">The index of the node.</param>
        public StartHighlightingEventArgs(DebugIndex lastNodeIndex)
        {
            // The index is stored as given.
            _lastNodeIndex = lastNodeIndex;
        }

        #region Properties
        /// <summary>
        /// Gets LastNodeIndex.
        /// </summary>
        public DebugIndex LastNodeIndex
        {
            get
            {
                return _lastNodeIndex;
            }
        }
        #endregion
    }
    #endregion

    #region UpdateProbeValueEventArgs
    /// <summary>
    /// EventArgs to notify the stub side the change in probe value.
    /// </summary>
    class UpdateProbeValueEventArgs : EventArgs
    {
        #region Data members
        /// <summary>
        /// SignalValue with ReplyBufferPointerToCopy that needs to be transferred across the mediator.
        /// </summary>
        private readonly SignalValue _value;
        #endregion

        /// <summary>
        /// Constructor of UpdateProbeValueEventArgs.
        /// </summary>
        /// <param name="value">Valuedata with the ReplyBufferPointerToCopy data from the server end.</param>
        public UpdateProbeValueEventArgs(SignalValue value)
        {
            // A null value is rejected here, so Value never returns null.
            Verifier.VerifyArgumentIsNotNull(value, "value");
            _value = value;
        }

        #region Properties
        /// <summary>
        /// Gets the Value.
        /// </summary>
        internal SignalValue Value
        {
            get
            {
                return _value;
            }
        }
        #endregion
    }
    #endregion

    #region SubVICallEventArgs
    /// <summary>
    /// EventArgs to notify the stub side the new subVI call. Transfer all the information required.
    /// </summary>
    class SubVICallEventArgs : EventArgs
    {
        #region Data members
        /// <summary>
        /// Caller ServerVIIdentifier.
        /// </summary>
        private readonly ServerVIIdentifier _callerServerVIID;

        /// <summary>
        /// Called Node Index.
        /// </summary>
        private readonly DebugIndex _callerNodeIndex;

        /// <summary>
        /// StartUp.
        /// </summary>
        private readonly bool _startUp;
        #endregion

        /// <summary>
        /// Constructor of SubVICallEventArgs.
        /// </summary>
        /// <param name="callerServerVIID">Caller ServerVIIdentifier.</param>
        /// <param name="callerNodeIndex">Called Node Index.</param>
        /// <param name="startUp">StartUp.</param>
        public SubVICallEventArgs(ServerVIIdentifier callerServerVIID, DebugIndex callerNodeIndex, bool startUp)
        {
            // All three values are stored as given; none is checked.
            _callerServerVIID = callerServerVIID;
            _callerNodeIndex = callerNodeIndex;
            _startUp = startUp;
        }

        #region Properties
        /// <summary>
        /// Gets the Caller ServerVIIdentifier.
        /// </summary>
        internal ServerVIIdentifier CallerServerVIID
        {
            // The class has no access modifier and is therefore internal, so public getters here
            // reach no further than internal ones.
            get { return _callerServerVIID; }
        }

        /// <summary>
        /// Gets the Caller Node Index.
        /// </summary>
        public DebugIndex CallerNodeIndex
        {
            get { return _callerNodeIndex; }
        }

        /// <summary>
        /// Whether the subVI is a startup one.
        /// </summary>
        public bool StartUp
        {
            get { return _startUp; }
        }
        #endregion
    }
    #endregion

    #region NextGenSubVICalleeInfoAckEventArgs

    /// <summary>
    /// EventArgs to notify the stub side the SubVI callee/caller info in a chunk. It's used to for new generation of Remote UD.
    /// </summary>
    class NextGenSubVICalleeInfoAckEventArgs : EventArgs
    {
        #region Data members

        /// <summary>
        /// SubVI callee/caller info. A call stack.
        /// </summary>
        private readonly SubVICalleeInfo[] _subVICalleeInfo;
        #endregion

        /// <summary>
        /// Constructor of NextGenSubVICalleeInfoAckEventArgs.
        /// </summary>
        /// <param name="subVICalleeInfo">SubVI callee/caller info.</param>
        public NextGenSubVICalleeInfoAckEventArgs(SubVICalleeInfo[] subVICalleeInfo)
        {
            // Null is rejected but an empty array is accepted. Only the array reference is kept,
            // so later changes to its elements are visible through SubVICalleeInfo.
            Verifier.VerifyArgumentIsNotNull(subVICalleeInfo, "subVICalleeInfo");
            _subVICalleeInfo = subVICalleeInfo;
        }

        #region Properties
        /// <summary>
        /// Gets the SubVI callee info.
        /// </summary>
        internal SubVICalleeInfo[] SubVICalleeInfo
        {
            get { return _subVICalleeInfo; }
        }
        #endregion
    }

    #endregion
}
