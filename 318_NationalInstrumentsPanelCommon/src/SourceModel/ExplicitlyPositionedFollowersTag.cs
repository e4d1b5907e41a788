using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// <see cref="ITag"/> that carries the followers (grouped controls' parts) whose position the programmer set, in the
    /// clusters a transaction auto arranged, from the cluster rule to the compilation of the panel.
    /// </summary>
    public class ExplicitlyPositionedFollowersTag : ITag
    {
        /// <summary>
        /// Gets the followers positioned by the programmer.
        /// </summary>
        public IList<IFollowerModel> PositionedFollowers { get; } = new List<IFollowerModel>();

        /// <inheritdoc />
        public string TagName => "ExplicitlyPositionedFollowers";

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => true;
    }
}
