// The engine interface's types for asking a licence server for permission, and its feature toggles, that the
// licence manager's user interface uses and no part holds: only the members the tree calls.
using System;
using System.Collections.Generic;
using NationalInstruments.LicenseManagement.Engine;

namespace NationalInstruments.LicenseManagement.EngineInterface
{
    /// <summary>A group of a licence server that a user or computer may be a member of.</summary>
    public interface IGroup
    {
        string GroupId { get; }

        string GroupName { get; }

        string Description { get; }

        GroupType GroupType { get; }

        GroupMembershipStatus MembershipStatus { get; }
    }

    public enum CustomFieldType
    {
        String,
        Enum,
    }

    /// <summary>A field a licence server asks to be filled in with a permission request.</summary>
    public interface ICustomField : ICloneable
    {
        string Id { get; }

        string Name { get; }

        string Value { get; set; }

        bool IsOptional { get; }

        CustomFieldType Type { get; }

        /// <summary>The values an Enum field may take.</summary>
        IEnumerable<string> Options { get; }
    }

    /// <summary>Runs code on the user interface's thread.</summary>
    public interface IDispatcher
    {
        void Invoke(Action callback);
    }

    /// <summary>A feature that is on or off as the user preference of its tag says, else as its default.</summary>
    public sealed class FeatureToggle
    {
        private readonly string preferenceTag;
        private readonly Status defaultStatus;

        public FeatureToggle(string preferenceTag, Status defaultStatus)
        {
            this.preferenceTag = preferenceTag;
            this.defaultStatus = defaultStatus;
        }

        public enum Status
        {
            OnNew,
        }

        public bool IsEnabled => bool.TryParse(LicensingEngine.GetUserPreference(preferenceTag), out bool enabled) ? enabled : defaultStatus == Status.OnNew;
    }
}
