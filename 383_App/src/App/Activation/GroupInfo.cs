/*
 * Stores the fixed descriptive fields of a group: name, description, owner, visibility, membership
 * status and group type. The constructor takes nullable enum values and resolves each one once, so
 * every getter returns a concrete value. Private setters keep the object unchanged after
 * construction.
 */
using NationalInstruments.LicenseManagement.Engine;

namespace App.Activation
{
	internal class GroupInfo
	{
		private string name;

		private string description;

		private string owner;

		private GroupVisibility visibility;

		private GroupMembershipStatus membershipStatus;

		private GroupType groupType;

		public GroupInfo(string name, string description, string owner, GroupVisibility? visibility, GroupMembershipStatus? membershipStatus, GroupType? groupType)
		{
			SetName(name);
			SetDescription(description);
			SetOwner(owner);
			// A missing visibility becomes Public, while a missing membership status or group type
			// falls back to its enum default, the member with value 0.
			SetVisibility(visibility.GetValueOrDefault(GroupVisibility.Public));
			SetMembershipStatus(membershipStatus.GetValueOrDefault());
			SetGroupType(groupType.GetValueOrDefault());
		}

		public string GetName()
		{
			return name;
		}

		private void SetName(string value)
		{
			name = value;
		}

		public string GetDescription()
		{
			return description;
		}

		private void SetDescription(string value)
		{
			description = value;
		}

		public string GetOwner()
		{
			return owner;
		}

		private void SetOwner(string value)
		{
			owner = value;
		}

		public GroupVisibility GetVisibility()
		{
			return visibility;
		}

		private void SetVisibility(GroupVisibility value)
		{
			visibility = value;
		}

		public GroupMembershipStatus GetMembershipStatus()
		{
			return membershipStatus;
		}

		private void SetMembershipStatus(GroupMembershipStatus value)
		{
			membershipStatus = value;
		}

		public GroupType GetGroupType()
		{
			return groupType;
		}

		private void SetGroupType(GroupType value)
		{
			groupType = value;
		}
	}
}
