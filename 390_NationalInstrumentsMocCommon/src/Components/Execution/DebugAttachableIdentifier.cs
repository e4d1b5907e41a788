using System;

namespace NationalInstruments.MocCommon.Components.Execution
{
    /// <summary>
    /// Identifies something running that a debugger can attach to (an application the IDE launched, or a process
    /// already running on a target); <see cref="IBuiltApplicationAttachService"/> attaches to it. Each target's
    /// subclass says which identifiers are the same attachable.
    /// </summary>
    public abstract class DebugAttachableIdentifier : IEquatable<DebugAttachableIdentifier>
    {
        /// <summary>
        /// Gets whether <paramref name="other"/> identifies the same attachable.
        /// </summary>
        /// <param name="other">The other identifier.</param>
        /// <returns>True if both identify the same attachable.</returns>
        public abstract bool Equals(DebugAttachableIdentifier other);

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as DebugAttachableIdentifier);

        /// <inheritdoc />
        public override int GetHashCode() => base.GetHashCode();
    }
}
