using System.ComponentModel;
using System.Runtime.CompilerServices;

using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// A group for display in the group selctor
    /// </summary>
    public class DisplayGroup : IGroup, INotifyPropertyChanged
    {
        /// <summary>
        /// Wraps the engine group; identity, name, description and type are always read through
        /// from it.
        /// </summary>
        readonly IGroup _group;
        GroupMembershipStatus _membershipStatus;

        /// <summary>
        /// Creates a new DisplayGroup capable of showing whether an asset is part of a group or not.
        /// </summary>
        /// <param name="group"></param>
        public DisplayGroup(IGroup group)
        {
            _group = group;
            // Status is copied once here, so later changes on the wrapped group do not show up;
            // only the setter below updates it.
            _membershipStatus = _group.MembershipStatus;
        }

        /// <summary>
        /// Notifies clients that a property value has changed.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// The GroupId
        /// </summary>
        [Browsable(false)]
        public string GroupId => _group.GroupId;

        /// <summary>
        /// The Group name
        /// </summary>
        public string GroupName => _group.GroupName;

        /// <summary>
        /// The Group description
        /// </summary>
        public string Description => _group.Description;

        /// <summary>
        /// If it's a computer group or a user group
        /// </summary>
        [Browsable(false)]
        public GroupType GroupType => _group.GroupType;

        /// <summary>
        /// Whether this asset is not a member of this group
        /// </summary>
        [Browsable(false)]
        public bool IsNotAMember => MembershipStatus == GroupMembershipStatus.NotAMember;

        /// <summary>
        /// Whether the asset is a local or remote member of this group
        /// </summary>
        [Browsable(false)]
        public GroupMembershipStatus MembershipStatus
        {
            get
            {
                return _membershipStatus;
            }

            set
            {
                // Notifications are raised even when the value is unchanged.
                _membershipStatus = value;
                OnPropertyChanged(nameof(MembershipStatus));
                // IsNotAMember is computed from MembershipStatus, so bindings to it must be told
                // separately or they keep the old value.
                OnPropertyChanged(nameof(IsNotAMember));
            }
        }

        /// <summary>
        /// Notify clients that a property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property which has changed</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // Because of CallerMemberName, a call from a property setter with no argument passes
            // that property's name.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
