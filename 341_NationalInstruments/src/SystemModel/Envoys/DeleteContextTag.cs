/*
 * Wraps an IDeleteContext in an ITag that takes part in undo and redo; the type is marked
 * obsolete.
 */
using System;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel.Envoys
{
    [Obsolete("2016-04-04: This is scheduled to be deleted after LV Comms 2.0 as described in https://tracker.example/detail/defect/53636285200 which is Rally Defect DE8383.")]
    internal sealed class DeleteContextTag : ITag
    {
        public IDeleteContext Context { get; private set; }

        public DeleteContextTag(IDeleteContext context)
        {
            Context = context;
        }

        /// <summary>
        /// nameof keeps the tag name equal to the class name if the class is renamed.
        /// </summary>
        public string TagName => nameof(DeleteContextTag);

        public bool ParticipatesInUndoRedo => true;
    }
}
