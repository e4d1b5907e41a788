using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides metadata for external parts (i.e. type system charter commands, custom behaviors) that allow type friend projects to contribute
    /// Moc.TypeDefinition definitions.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [Foundation.PreserveAttribute(AllMembers = true)]
    public sealed class AllowableAsTypeFriendAttribute : Attribute
    {
        /// <param name="allowableAsTypeFriend">Whether the tagged charter command should be allowable as a Type Friend.</param>
        public AllowableAsTypeFriendAttribute(bool allowableAsTypeFriend)
        {
            // The value is exposed as MEF metadata; parts carrying false are still discoverable
            // but are not treated as type friends.
            AllowableAsTypeFriend = allowableAsTypeFriend;
        }

        /// <summary>
        /// Gets whether the tagged charter command should be allowable as a Type Friend.
        /// If true, TypeFriendProcessor will look for a description referencing the charter command and add it as a type friend.
        /// </summary>
        public bool AllowableAsTypeFriend { get; private set; }
    }
}
