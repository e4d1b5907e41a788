using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Shared class between HardwareDistrubtion model containers and generic HardwareDistribution file containers.
    /// </summary>
    internal abstract class HardwareDistributionMember : Content, MocCommon.Distributions.SourceModel.IDistributionMemberContent
    {
        /// <summary>
        /// Name of the hardware configuration importer installer package.
        /// </summary>
        public const string ImportInstallerPackageName = "ni-hardware-configuration-importer";

        /// <summary>
        /// Minimum version of the hardware importer installer.
        /// </summary>
        public const string MinimumImportInstallerPackageVersion = "8.4";

        /// <summary>
        /// Current item status.
        /// </summary>
        private HardwareDistributionMemberStatus _status;

        /// <summary>
        /// Gets the ordered children.
        /// </summary>
        public abstract IEnumerable<HardwareDistributionMember> OrderedChildren { get; }

        /// <summary>
        /// Gets the custom help id to be used when hardware status is <see cref="HardwareDistributionMemberStatus.Custom"/>
        /// For all other statuses this will return <see cref="String.Empty"/>
        /// </summary>
        private String _customHelpId = String.Empty;

        /// <summary>
        /// Gets whether the item has an error.
        /// </summary>
        public Boolean HasError => _status.IsError();

        /// <summary>
        /// Gets whether the item has a warning.
        /// </summary>
        public Boolean HasWarning => _status.IsWarning();

        /// <summary>
        /// Gets or sets the current status for the item.
        /// Supports transaction notification.
        /// </summary>
        public HardwareDistributionMemberStatus Status
        {
            // Status, HasError and HasWarning are raised separately so bindings on the derived
            // flags refresh only when their value actually changes.
            get => _status;
            private set
            {
                if (_status != value)
                {
                    var oldStatus = _status;
                    _status = value;
                    // Notifications are enlisted in the current transaction rather than raised
                    // immediately.
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(Status));
                    // Example: moving between two error statuses raises Status only, not HasError.
                    if (_status.IsError() != oldStatus.IsError())
                    {
                        TransactionRecruiter.EnlistPropertyChanged(this, nameof(HasError));
                    }

                    if (_status.IsWarning() != oldStatus.IsWarning())
                    {
                        TransactionRecruiter.EnlistPropertyChanged(this, nameof(HasWarning));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the custom HelpId to be used when <see cref="Status"/> is <see cref="HardwareDistributionMemberStatus.Custom"/>.
        /// </summary>
        internal String CustomHelpId
        {
            get => _customHelpId;
            private set
            {
                if (_customHelpId != value)
                {
                    _customHelpId = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(CustomHelpId));
                }
            }
        }

        /// <summary>
        /// Sets the status for this <see cref="HardwareDistributionMember"/> instance.
        /// </summary>
        internal void SetStatus(HardwareDistributionMemberStatus status)
        {
            // A plain status always clears any custom help id.
            SetStatus(status, String.Empty);
        }

        internal void SetStatus(HardwareDistributionMemberCustomStatus status)
        {
            SetStatus(status.Status, status.HelpId);
        }

        /// <summary>
        /// Status is assigned before the help id, so Status notifications are enlisted first;
        /// overrides must keep both set together.
        /// </summary>
        protected virtual void SetStatus(HardwareDistributionMemberStatus status, string customHelpId)
        {
            Status = status;
            CustomHelpId = customHelpId;
        }

        /// <summary>
        /// Methodically update the status of each member within the tree.
        /// </summary>
        /// <param name="updateStatusAction">Method used to calculate node status.</param>
        /// <remarks>Since this applies updates recursively, it alters the content model,
        /// and the modifications should be wrapped in an outer transaction for best performance and correctness.</remarks>
        /// <returns>True if any of the nodes are in a faulted state; false otherwise.</returns>
        public Boolean UpdateStatusRecursive(Action<HardwareDistributionMember> updateStatusAction)
        {
            // Starts false, so a member with no descendant members other than itself reports only
            // its own error state.
            Boolean anyChildHasError = false;

            // Iterate over all descendants in a breadth-first fashion.
            foreach (var descendant in GetSelfAndDescendantsBreadthFirst(x => true).OfType<HardwareDistributionMember>())
            {
                // The action runs on this member itself as well as every descendant, in
                // breadth-first order, so parents are updated before their children.
                updateStatusAction(descendant);

                // Note: we safeguard against negative updates (using an OR instead of just assigning to the out parameter), since
                // we want to be conservative in our reporting - erring on the side of labeling an item as having an error.
                // This will be evident say in the case where we're dealing with a node containing multiple children, and looping
                // over them sequentially, if a child node corresponding to a second iteration returns faulted status, we want to assure
                // that value is retained up the chain to the parent. 
                anyChildHasError |= descendant.HasError;
            }

            return anyChildHasError;
        }

        /// <summary>
        /// Update the status of all descendants of this member to the given status.
        /// </summary>
        /// <param name="status">Status to apply to all descendats.</param>
        /// <returns>True if any descendant was in an error state; False Otherwise.</returns>
        public Boolean UpdateStatusRecursive(HardwareDistributionMemberStatus status)
        {
            // Applies the same status to this member and all descendants and clears their custom
            // help ids.
            return UpdateStatusRecursive(member => member.SetStatus(status));
        }

        /// <summary>
        /// Gets the node's location relative to where its components are stored.
        /// </summary>
        public string RelativeLocation => string.Empty;
        public string MemberContentTypeId => HardwareDistributionMemberContentType.Identifier.ToString();
        public MocCommon.Distributions.SourceModel.VelleviaRootLocation RootLocation => MocCommon.Distributions.SourceModel.VelleviaRootLocation.Empty;

        /// <summary>
        /// Occurs when an attempt is made to change the build target. Allows this entity to determine if the build target is valid to set.
        /// </summary>
        /// <param name="oldBuildTarget">Old target.</param>
        /// <param name="newBuildTarget">New target.</param>
        public virtual void OnBuildTargetChanged(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
        {
        }

        /// <summary>
        /// Gets an enumeration of components.
        /// </summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Gets the parent hardware distribution member.
        /// </summary>
        public HardwareDistributionMember Parent => Owner as HardwareDistributionMember;

        /// <summary>
        /// Gets collection of children members directly under this member.
        /// </summary>
        public IEnumerable<HardwareDistributionMember> Children => Components.OfType<HardwareDistributionMember>();

        /// <summary>
        /// Adds a child member to the list of components.
        /// </summary>
        /// <param name="member">Member to add as a component.</param>
        internal void AddChildMember(HardwareDistributionMember member)
        {
            AddComponent(member);
        }

        /// <inheritdoc/>
        protected override void OnComponentRemoved(Element component)
        {
            base.OnComponentRemoved(component);

            // Removing the last component deletes this member, so an emptied container never
            // remains in the tree.
            if (!Components.Any())
            {
                Delete();
            }
        }

        /// <summary>
        /// Backing field for <see cref="Components"/>.
        /// </summary>
        private OwnerComponentCollection _components;

        protected HardwareDistributionMember()
        {
        }
    }
}
