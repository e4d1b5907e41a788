using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Base type for every node in the hardware tree, categories included. Status changes are
    /// recorded in transactions so they can be undone and notified.
    /// </summary>
    internal abstract class HardwareDistributionMember
        : Content, IDistributionMemberContent
    {
        /// <summary>
        /// A well-known value for the name of the image import installer package.
        /// </summary>
        public const string ImportInstallerPackageName = "ni-hardware-configuration-importer";

        /// <summary>
        /// In addition to the package name, we also need to define a minimum version number.
        /// The dependency is wired up via PackageInstructions, but we don't support building
        /// with re-mapping dependencies. Using a known minimum version makes that guaranteed.
        /// </summary>
        public const string MinimumImportInstallerPackageVersion = "6.2";

        private OwnerComponentCollection _components;
        private HardwareDistributionMemberStatus _status;

        public string MemberContentTypeId => "HardwareDistributionMemberContentType";
        /// <summary>
        /// Derived from Status. The Status setter raises change notifications for it only when the
        /// error or warning state actually flips.
        /// </summary>
        public bool HasError => _status.IsError();
        public bool HasWarning => _status.IsWarning();
        public HardwareDistributionMemberStatus Status
        {
            get { return _status; }
            private set
            {
                // Skipped when the value is unchanged, so no extra property-change entries go into
                // the transaction.
                if (_status != value)
                {
                    var oldValue = _status;
                    _status = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(Status));
                    if (_status.IsError() != oldValue.IsError())
                    {
                        TransactionRecruiter.EnlistPropertyChanged(this, nameof(HasError));
                    }
                    if (_status.IsWarning() != oldValue.IsWarning())
                    {
                        TransactionRecruiter.EnlistPropertyChanged(this, nameof(HasWarning));
                    }
                }
            }
        }

        internal string CustomHelpId
        {
            get { return _customHelpId; }
            private set
            {
                if (_customHelpId != value)
                {
                    _customHelpId = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(CustomHelpId));
                }
            }
        }

        internal void SetStatus(HardwareDistributionMemberStatus status)
        {
            SetStatus(status, string.Empty);
        }

        internal void SetStatus(HardwareDistributionMemberCustomStatus status)
        {
            SetStatus(status.Status, status.HelpId);
        }

        protected virtual void SetStatus(HardwareDistributionMemberStatus status, string customHelpId)
        {
            Status = status;
            CustomHelpId = customHelpId;
        }

        /// <summary>
        /// Recursively walks the element's subtree and calls status update on every hardware object,
        /// returning <see langword="true"/> if any hardware object had an error after the status-update process.
        /// </summary>
        public bool UpdateStatusRecursive(Action<HardwareDistributionMember> updateStatusAction)
        {
            bool hasError = false;
            // Walks breadth first and includes this node itself. Each node's status is set before
            // its HasError value is read.
            foreach (var hardwareMember in GetSelfAndDescendantsBreadthFirst(x => true).OfType<HardwareDistributionMember>())
            {
                updateStatusAction(hardwareMember);
                hasError |= hardwareMember.HasError;
            }
            return hasError;
        }

        public bool UpdateStatusRecursive(HardwareDistributionMemberStatus status)
        {
            return UpdateStatusRecursive(member => member.SetStatus(status));
        }

        public VelleviaRootLocation RootLocation => VelleviaRootLocation.Empty;

        public string RelativeLocation => string.Empty;

        public virtual void OnBuildTargetChanged(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
        {
        }

        public abstract IEnumerable<HardwareDistributionMember> OrderedChildren { get; }

        /// <summary>
        /// Created lazily on first access, and the same collection is reused after that.
        /// </summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        public HardwareDistributionMember Parent => Owner as HardwareDistributionMember;

        public IEnumerable<HardwareDistributionMember> Children => Components.OfType<HardwareDistributionMember>();

        internal void AddChildMember(HardwareDistributionMember member)
        {
            AddComponent(member);
        }

        /// <summary>
        /// Removes components from the model. If there are no more after a component has been
        /// removed, this instance is deleted as well.
        /// </summary>
        protected override void OnComponentRemoved(Element component)
        {
            base.OnComponentRemoved(component);
            // When the last child is removed, this node deletes itself. That can cascade up
            // through parents that also become empty, and finally to the category.
            if (!Components.Any())
            {
                Delete();
            }
        }

        private string _customHelpId = string.Empty;
    }
}
