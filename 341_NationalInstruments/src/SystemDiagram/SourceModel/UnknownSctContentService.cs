using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This class implements the ISystemDocumentSctContentService for the SystemHardwareUnknownContent model.
    /// </summary>
    public class UnknownSctContentService : SystemDocumentSctContentService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownSctContentService"/> class.
        /// </summary>
        /// <param name="kind">The kind info.</param>
        public UnknownSctContentService(KindInfo kind)
            : base(kind)
        {
        }

        /// <summary>
        /// Creates the row content to add to the SCT view for the specified content.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="dataSource">The data source to which the rows are being added.</param>
        /// <returns>The row content.</returns>
        public override IList<IRowContent> CreateRowContents(ISystemModelContent content, SystemDocumentSctDataSource dataSource)
        {
            return new List<IRowContent>
            {
                new SystemDocumentSctRowContent(
                    content,
                    dataSource,
                    dataSource.GetPathData(content))
                    {
                        // Unknown content cannot be edited in the structure view.
                        IsReadOnly = true
                    },
            };
        }

        /// <summary>
        /// Gets the path data for the specified content.
        /// </summary>
        /// <param name="content">The content to get path information for.</param>
        /// <returns>The path information.</returns>
        public override PathData GetPathData(ISystemModelContent content)
        {
            var pathData = base.GetPathData(content);
            // The base path is kept and only its display name is replaced.
            pathData.DisplayName = GetDisplayNameForPath(content);
            return pathData;
        }

        private string GetDisplayNameForPath(ISystemModelContent content)
        {
            var displayName = LocalizedStrings.UnknownContentDisplayName;
            // Inside a slot, the name becomes the slot name combined with the unknown content name
            // through the localized format string; outside a slot, only the plain unknown content
            // name is shown.
            var slotProcess = content.GetParentSlotRowProcess();
            if (slotProcess != null)
            {
                // Uses the invariant culture for formatting even though the format string itself
                // is localized.
                displayName = string.Format(
                    CultureInfo.InvariantCulture,
                    LocalizedStrings.SlotWithHardwareSctRowDisplayName,
                    slotProcess.GetDisplayNameForSlot(),
                    displayName);
            }

            return displayName;
        }
    }
}
