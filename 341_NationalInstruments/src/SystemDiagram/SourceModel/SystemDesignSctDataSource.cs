using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides an implementation of <see cref="SystemDocumentSctDataSource"/>
    /// suitable for providing a system designer-specific terminology chooser
    /// data source.
    /// </summary>
    internal sealed class SystemDesignSctDataSource : SystemDocumentSctDataSource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDesignSctDataSource"/> class.
        /// </summary>
        /// <param name="systemDiagramDefinition">The system diagram definition.</param>
        public SystemDesignSctDataSource(SystemDiagramDefinition systemDiagramDefinition)
            : base(systemDiagramDefinition, false)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<SystemDocumentSctFilterOption> FilterOptions
        {
            get
            {
                // Hardware is always offered first and Show All last; the software option appears
                // only when the base class supplies one.
                yield return HardwareFilterOption;

                if (SoftwareFilterOption != null)
                {
                    yield return SoftwareFilterOption;
                }

                yield return ShowAllFilterOption;
            }
        }

        public override bool IsReadOnly => false;

        /// <summary>
        /// The hardware detection column is hidden from this designer's terminology table; every
        /// other column is kept.
        /// </summary>
        public override bool ShouldIncludeColumn(DataColumn column) => column != HardwareSctColumnDefinitions.HardwareDetectionColumn;
    }
}
