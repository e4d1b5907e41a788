using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part): the tag the envoy facade puts on the transaction when envoy-backed software moves
// from the root (no parent, the null target) under a process, or from a process to the root (EnvoyFacadeManager.Reparent).
namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Marks a transaction in which the envoy of a software content moved between the null target (the root of the
    /// system model) and a target: to a target (<see cref="WasReparentedFromTarget"/> false) or from one (true).
    /// </summary>
    internal sealed class EnvoyReparentedToOrFromNullTargetTag : ITag
    {
        /// <summary>
        /// The tag handle.
        /// </summary>
        public static readonly string Tag = "EnvoyReparentedToOrFromNullTarget";

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvoyReparentedToOrFromNullTargetTag"/> class.
        /// </summary>
        /// <param name="envoy">The envoy of the moved software content.</param>
        /// <param name="wasReparentedFromTarget">Whether the content moved from a target to the root (else from the root
        /// to a target).</param>
        public EnvoyReparentedToOrFromNullTargetTag(Envoy envoy, bool wasReparentedFromTarget = false)
        {
            Envoy = envoy;
            WasReparentedFromTarget = wasReparentedFromTarget;
        }

        /// <summary>
        /// Gets the envoy of the moved software content.
        /// </summary>
        public Envoy Envoy { get; }

        /// <summary>
        /// Gets whether the content moved from a target to the root (false: from the root to a target).
        /// </summary>
        public bool WasReparentedFromTarget { get; }

        /// <inheritdoc />
        public string TagName => Tag;

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => false;
    }
}
