using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This class implements an ISystemDocumentSctPathProviderService for the IHardwareModel.
    /// </summary>
    public class TargetSctPathProviderService : ISystemDocumentSctPathProviderService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TargetSctPathProviderService"/> class.
        /// </summary>
        /// <param name="kind">The kind.</param>
        public TargetSctPathProviderService(KindName kind)
        {
            Kind = kind;
        }

        /// <summary>
        /// Gets the kind this class provides services for.
        /// </summary>
        public KindName Kind
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the PathData for this type of content.
        /// </summary>
        /// <param name="content">The content to get PathData for.</param>
        /// <returns>The PathData to retrieve for the Structure view.</returns>
        public PathData GetPathData(ISystemModelContent content)
        {
            PathData pathData;
            // Software content is placed beneath the Software category of the process that owns
            // it, so its path mirrors the placeholder row added by TargetSctRowContent.
            if (content.IsKind<SoftwareKind>())
            {
                // FindOwningProcess is given this service's Kind to choose which owning process
                // anchors the path.
                pathData = content.FindOwningProcess(Kind).GetPathData();
                pathData.BuildSoftwareCategoryPath();
                pathData.AddElement(content.GetLastNameForPath());
                // DisplayName is set last, after every path element has been added.
                pathData.DisplayName = content.GetDisplayNameForPath();
            }
            else
            {
                pathData = content.GetDefaultPathData();
            }

            return pathData;
        }
    }
}
