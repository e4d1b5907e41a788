using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This SCT content shows slots that do not contain content
    /// </summary>
    public class SlotSctContentService : SystemDocumentSctContentService
    {
        /// <summary>Initializes a new instance of the SlotSctContentService class.</summary>
        public SlotSctContentService(KindInfo kind)
            : base(kind)
        {
        }

        /// <inheritdoc/>
        public override PathData GetPathData(ISystemModelContent content)
        {
            // The base path data is reused and only its display name is replaced with the
            // slot-specific one.
            var pathData = base.GetPathData(content);
            pathData.DisplayName = SystemDocumentSctContentUtilities.GetDisplayNameForSlot(content);
            return pathData;
        }

        /// <inheritdoc/>
        public override IList<IRowContent> CreateRowContents(
            ISystemModelContent content,
            SystemDocumentSctDataSource dataSource)
        {
            var rows = new List<IRowContent>();

            // If there is no content in this slot, insert a blank row
            if (IsEmptySlot((IProcess)content))
            {
                PathData pathData = this.GetPathData(content);
                var rowContent = new SlotSctRowContent(content, dataSource, pathData);
                rows.Add(rowContent);
            }

            return rows;
        }

        /// <summary>
        /// Returns whether this slot is an empty slot or not.
        /// A slot is considered an empty slot if it has no content.
        /// </summary>
        private static bool IsEmptySlot(IProcess slot)
        {
            var slotProcesses = slot.Subprocesses;
            // Subprocesses that a slot row cannot adopt do not count as content, so a slot holding
            // only those still shows as empty.
            return !slotProcesses.Any(SystemDocumentSctContentUtilities.CanSlotRowAdoptContent);
        }
    }
}
