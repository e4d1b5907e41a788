/*
 * Supplies the component-specific cells of a system table row for a component process. The
 * constructor records the tree column's name and the component envoy, then caches each component
 * column's default value, which is null. GetValue sends component columns to
 * GetComponentColumnValue and other columns to the base class. GetComponentColumnValue reads the
 * referenced component definition or the content's component configuration, and GetValue stores
 * the result back in the cache on every read. IsEditable blocks editing of the tree column.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemDiagram
{
    /// <summary>
    /// SCT content for a ComponentProcess.
    /// </summary>
    public class ComponentProcessSctRowContent : SoftwareSctRowContent
    {
        /// <summary>
        /// Can be null; GetComponentColumnValue then returns column defaults instead of failing.
        /// </summary>
        private Envoy ComponentEnvoy { get; }
        private XName TreeColumnName { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentProcessSctRowContent"/> class.
        /// </summary>
        /// <param name="componentEnvoy">Envoy for the referenced component for this component process.</param>
        /// <param name="componentProcess">ComponentProcess backing this SCT row.</param>
        /// <param name="dataSource">Tree data source for this content.</param>
        /// <param name="path">Path for this SCT node.</param>
        public ComponentProcessSctRowContent(Envoy componentEnvoy, ISystemModelContent componentProcess, SystemDocumentSctDataSource dataSource, PathData path)
            : base(componentProcess, dataSource, path)
        {
            // The tree column's name is stored so IsEditable can recognise that column by name.
            TreeColumnName = ((DataColumn) dataSource.ColumnManager.TreeColumn).Name;
            ComponentEnvoy = componentEnvoy;
            // Runs after both properties are set, seeding the cache before any GetValue call.
            AddComponentColumns();
        }

        /// <inheritdoc/>
        public override bool IsEditable(IDataColumn column)
        {
            // We need to disable editing the deprecated left-most liveValue column header since we want to allow edits only on the type column.
            if (column.Name == TreeColumnName)
            {
                // The tree column is refused here whatever the base class would allow.
                return false;
            }

            return base.IsEditable(column);
        }

        private void AddComponentColumns()
        {
            var columns = new List<ComponentSctDataColumn>
            {
                ComponentsColumnManager.TypeColumn,
                ComponentsColumnManager.SubTypeColumn,
                ComponentsColumnManager.VersionColumn,
                ComponentsColumnManager.PackageSourceColumn,
            };

            // The active configuration column is seeded only while this toggle is on.
            // GetComponentColumnValue still computes it whenever it is requested.
            if (ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
            {
                columns.Add(ComponentsColumnManager.ActiveConfigurationColumn);
            }

            foreach (ComponentSctDataColumn column in columns)
            {
                UpdateCachedColumnValue(column, column.DefaultValue);
            }
        }

        /// <inheritdoc/>
        public override object GetValue(IDataColumn column)
        {
            // A null column or any non-component column fails this pattern match and is handled by
            // the base class.
            if (!(column is ComponentSctDataColumn columnWithCustomValues))
            {
                return base.GetValue(column);
            }

            object value = GetComponentColumnValue(columnWithCustomValues);
            // Each read overwrites the cached value, so the cache holds the most recently computed
            // value.
            UpdateCachedColumnValue(columnWithCustomValues, value);
            return value;
        }

        /// <summary>
        /// Gets the column value for the component columns.
        /// </summary>
        /// <param name="componentColumn">Component column to get the value for.</param>
        /// <returns>Value for the column.</returns>
        private object GetComponentColumnValue(ComponentSctDataColumn componentColumn)
        {
            object value;

            // component definition is null for invalid components, return the default values for the columns
            var componentDefinition = (ComponentDefinition)ComponentEnvoy?.ReferenceDefinition;
            // A null envoy or a missing definition gives every component column its default, which
            // is null.
            if (componentDefinition == null)
            {
                return componentColumn.DefaultValue;
            }

            // Columns are matched by reference against the shared static instances, so a
            // separately constructed column with the same name falls through to the default
            // branch.
            if (componentColumn == ComponentsColumnManager.TypeColumn)
            {
                value = componentDefinition.ComponentType;
            }
            else if (componentColumn == ComponentsColumnManager.SubTypeColumn)
            {
                var componentConfiguration = this.Content.GetComponentConfigurationForContent();
                if (componentConfiguration == null)
                {
                    // The failure is logged and the subtype cell falls back to null.
                    Log.ReportErrorInternal(6711232, "component configuration could not be found");
                    return componentColumn.DefaultValue;
                }

                // A configuration without a subtype yields null rather than an error.
                value = componentConfiguration.ComponentSubtype?.DisplayName;
            }
            else if (componentColumn == ComponentsColumnManager.VersionColumn)
            {
                value = componentDefinition.UserVersion;
            }
            else if (componentColumn == ComponentsColumnManager.PackageSourceColumn)
            {
                var envoy = componentDefinition.GetOwningPackageInterfaceDefinitionEnvoy();
                // A definition with no owning package shows an empty string, not null. This
                // differs from the null default used elsewhere.
                if (envoy != null)
                {
                    value = envoy.Name.ToString();
                }
                else
                {
                    value = string.Empty;
                }
            }
            else if (componentColumn == ComponentsColumnManager.ActiveConfigurationColumn)
            {
                var componentConfiguration = this.Content.GetComponentConfigurationForContent();
                if (componentConfiguration == null)
                {
                    // Same fallback as the subtype branch: log the failure, then return null.
                    Log.ReportErrorInternal(3858051648, "component configuration could not be found");
                    return componentColumn.DefaultValue;
                }

                value = componentConfiguration.Name;
            }
            else
            {
                // Any other component column gets its default value.
                value = componentColumn.DefaultValue;
            }

            return value;
        }
    }
}
