/*
 * Builds the SCT rows for DevSystem content. It returns one read-only target row followed by that
 * row's children, and every one of them is hidden. The row path is a single segment taken from the
 * localized DevSystem display name.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Desktop.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.SourceModel
{
    class DevSystemSctContentService : SystemDocumentSctContentService
    {
        public DevSystemSctContentService(KindInfo kind) : base(kind)
        {
        }

        public override IList<IRowContent> CreateRowContents(ISystemModelContent content, SystemDocumentSctDataSource dataSource)
        {
            // The container gets its path from GetPathData below, so the path is the same for any
            // content.
            var container = new TargetSctRowContent(content, dataSource, GetPathData(content)) { IsReadOnly = true };
            var allContents = new List<IRowContent> { container };
            if (container.Children.Any())
            {
                allContents.AddRange(container.Children);
            }
            // The foreach casts each row to SystemDocumentSctRowContent. A row of any other type
            // would throw an InvalidCastException here.
            foreach (SystemDocumentSctRowContent sctRowContent in allContents)
            {
                sctRowContent.SetHidden(true);
            }
            return allContents;
        }

        public override PathData GetPathData(ISystemModelContent content)
        {
            return new PathData(LocalizedStrings.DevSystemDisplayName);
        }
    }
}
