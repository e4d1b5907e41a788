using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Controls.SourceModel
{
    /// <summary>
    /// This class provides functionality for graph follower controls which lets them drag a group of labels around the graph with it.
    /// </summary>
    [ExportGroupedControl(typeof(GraphFollowerModel))]
    public class GraphFollowerGroupedControl : IGroupedControl
    {
        private GraphFollowerModel _followerModel;

        /// <summary>
        /// Gets the graph that owns the follower control.
        /// </summary>
        public IViewElement GroupedControlOwner
        {
            get
            {
                return _followerModel.Graph;
            }
        }

        /// <summary>
        /// Gets whether the owning graph is connected to a strict type definition.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                // This value depends on the owning graph. It cannot be set here.
                return (GroupedControlOwner as Element).IsConnectedToStrictTypeDefinition();
            }
            set
            {
                throw new NotSupportedException();
            }

        }

        /// <summary>
        /// Initializes this instance with the follower model.
        /// </summary>
        /// <param name="element">The follower model.</param>
        public void Initialize(IViewElement element)
        {
            _followerModel = element as GraphFollowerModel;

            if (_followerModel == null)
            {
                throw new ArgumentException("GraphSlaveGroupedControl must be initialized with a GraphFollowerModel.");
            }
        }

        /// <summary>
        /// Moves the follower control from one graph to another.
        /// </summary>
        /// <param name="oldOwner">The previous owner.</param>
        /// <param name="newOwner">The new owner.</param>
        public void Reparent(IViewElement oldOwner, IViewElement newOwner)
        {
            // Reparent both in model, and update transactions

            if (oldOwner is GraphBaseModel && newOwner is GraphBaseModel)
            {
                GraphBaseModel oldParent = (GraphBaseModel)oldOwner;
                GraphBaseModel destParent = (GraphBaseModel)newOwner;

                // The follower is removed from the old graph before it is given its new graph. The
                // remove record below uses the follower's original index, and the add record uses the list count taken after this change.
                int oldIndex = oldParent.FollowerControls.IndexOf(_followerModel);
                oldParent.FollowerControls.Remove(_followerModel);
                _followerModel.Graph = destParent;

                oldParent.TransactionRecruiter.EnlistListItem(
                    oldParent,
                    "FollowerControls",
                    c => ((GraphBaseModel)c).FollowerControls,
                    ListChangeType.Remove,
                    _followerModel,
                    null,
                    oldIndex,
                    TransactionHints.Semantic);

                destParent.TransactionRecruiter.EnlistListItem(
                    destParent,
                    "FollowerControls",
                    c => ((GraphBaseModel)c).FollowerControls,
                    ListChangeType.Add,
                    null,
                    _followerModel,
                    destParent.FollowerControls.Count - 1,
                    TransactionHints.Semantic);

            }
        }

        /// <summary>
        /// Gets or sets the horizontal offset, rounded up to a whole number.
        /// </summary>
        public float OffsetX
        {
            get
            {
                return _followerModel.OffsetX;
            }
            set
            {
                // The value is rounded up, so 3.2 becomes 4 and -3.7 becomes -3. It is compared
                // after rounding, so setting the same whole number again does not change the
                // model.
                value = (float)Math.Ceiling(value);

                if (OffsetX != value)
                {
                    _followerModel.OffsetX = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the vertical offset, rounded up to a whole number.
        /// </summary>
        public float OffsetY
        {
            get
            {
                return _followerModel.OffsetY;
            }
            set
            {
                // The same rounding-up rule is used as for OffsetX.
                value = (float)Math.Ceiling(value);

                if (OffsetY != value)
                {
                    _followerModel.OffsetY = value;
                }
            }
        }
    }
}
