/*
 * Supplies a read-only table view of a system diagram that builds rows only for hardware content
 * and never shows the hardware match-state column. It offers one filter option. That option is
 * created on first request and cached in _filterOption, so FilterOptions and ShowAllFilterOption
 * both return the same instance. Its column test keeps the columns that apply to the hardware
 * kind.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class LiveSystemSctDataSource : SystemDocumentSctDataSource
    {
        /// <summary>
        /// Null until CreateFilterOptionIfNeeded first runs; after that, every read of
        /// ShowAllFilterOption returns this same object.
        /// </summary>
        private SystemDocumentSctFilterOption _filterOption;

        public LiveSystemSctDataSource(SystemDiagramDefinition systemDiagramDefinition) : base(systemDiagramDefinition,true)
        {

        }

        public override IEnumerable<SystemDocumentSctFilterOption> FilterOptions
        {
            get { return ShowAllFilterOption.ToEnumerable(); }
        }

        public override SystemDocumentSctFilterOption ShowAllFilterOption
        {
            get { return CreateFilterOptionIfNeeded(); }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        protected internal override bool ShouldCreateRowContentFor(ISystemModelContent content)
        {
            // Both tests must pass, so content the base type rejects stays out even when it is
            // hardware.
            return base.ShouldCreateRowContentFor(content) && content.IsKind<HardwareKind>();
        }

        public override bool ShouldIncludeColumn(Controls.Tables.Model.DataColumn column)
        {
            return column != HardwareSctColumnDefinitions.HardwareMatchStateColumn;
        }

        private SystemDocumentSctFilterOption CreateFilterOptionIfNeeded()
        {
            if (_filterOption == null)
            {
                _filterOption = new SystemDocumentSctFilterOption("Live View",string.Empty,
                    new SystemDocumentSctFilterDescription(null, ShouldShowInLiveView),false);
            }

            return _filterOption;
        }

        private bool ShouldShowInLiveView(Controls.Tables.Model.IDataColumn column)
        {
            return ShouldShowColumnForKind(column, Facade.Curator.GetKind<HardwareKind>(), false);
        }
    }
}
