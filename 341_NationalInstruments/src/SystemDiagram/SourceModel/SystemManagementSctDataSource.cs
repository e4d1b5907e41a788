using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// The SystemPropertyContent data source for system management properties.
    /// </summary>
    public class SystemManagementSctDataSource : SystemDocumentSctDataSource
    {
        private SystemDocumentSctFilterOption _filterOption;

        /// <summary>
        /// Creates a new SystemManagementSctDataSource.
        /// </summary>
        /// <param name="systemDiagramDefinition">The definition for a system diagram document.</param>
        public SystemManagementSctDataSource(SystemDiagramDefinition systemDiagramDefinition)
            : base(systemDiagramDefinition, true)
        {
        }

        /// <summary>
        /// Gets the enumerable collection of filter rules for this data source.
        /// </summary>
        public override IEnumerable<SystemDocumentSctFilterOption> FilterOptions
        {
            get
            {
                // Only one filter option is offered: the single "Live View" option.
                return ShowAllFilterOption.ToEnumerable();
            }
        }

        /// <inheritdoc/>
        public override SystemDocumentSctFilterOption ShowAllFilterOption
        {
            // Creates the option on first access and returns the same instance afterwards, so
            // callers can compare options by reference.
            get { return CreateFilterOptionIfNeeded(); }
        }

        /// <inheritdoc />
        public override bool IsReadOnly
        {
            // This table only displays data; it never accepts edits.
            get { return true; }
        }

        /// <inheritdoc />
        protected internal override bool ShouldCreateRowContentFor(ISystemModelContent content)
        {
            // Keeps the base rules and also limits rows to hardware content.
            return base.ShouldCreateRowContentFor(content)
                && content.IsKind<HardwareKind>();
        }

        /// <summary>
        /// Excludes the hardware match state column from this data source.
        /// </summary>
        /// <param name="column">The column to check.</param>
        /// <returns>True if the column should be included, false otherwise.</returns>
        public override bool ShouldIncludeColumn(NationalInstruments.Controls.Tables.Model.DataColumn column)
        {
            // The match state column is compared by reference to the shared definition.
            return column != HardwareSctColumnDefinitions.HardwareMatchStateColumn;
        }

        private SystemDocumentSctFilterOption CreateFilterOptionIfNeeded()
        {
            if (_filterOption == null)
            {
                // The option is not thread-safe; two threads on first access could each build one.
                _filterOption = new SystemDocumentSctFilterOption(
                    "Live View",
                    string.Empty,
                    new SystemDocumentSctFilterDescription(null, ShouldShowInLiveView),
                    false);
            }

            return _filterOption;
        }

        private bool ShouldShowInLiveView(IDataColumn column)
        {
            // Shows a column only when it applies to the hardware kind.
            return ShouldShowColumnForKind(column, Facade.Curator.GetKind<HardwareKind>(), false);
        }
    }
}
