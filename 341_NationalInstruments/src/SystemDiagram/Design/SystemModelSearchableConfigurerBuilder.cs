/*
 * Registers per-kind process services for the system model's namespaces. Searchable configurers
 * decide how search and replace treat each kind of content, and, for the common namespace only, a
 * hardware group service is added for IO kinds. Each builder is a shared part whose
 * ProcessServiceBuilder attribute names the namespaces it serves, and its Build method registers
 * services on the helper it is given. The hardware configurer's replace renames content through
 * the alias name refactoring instead of writing the text directly.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// MEF's Shared policy keeps one instance of this builder per container; the attribute lists
    /// the three namespaces whose processes get these services.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(SystemModelConstants.CommonNamespaceUri, SystemModelConstants.NamespaceUri, SystemModelConstants.CoreNamespaceUri)]
    internal class SystemModelSearchableConfigurerBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each registration keys a configurer on a kind type; the last two are both keyed on
            // the base Kind.
            helper.RegisterService<SystemModelSearchableConfigurer, HardwareKind>(new HardwareSearchableConfigurer());
            helper.RegisterService<SystemModelSearchableConfigurer, SoftwareKind>(new Restricted.SystemDiagram.SourceModel.SoftwareSearchableConfigurer());
            helper.RegisterService<SystemModelSearchableConfigurer, ClockKind>(new Restricted.SystemDiagram.SourceModel.ClockSearchableConfigurer());
            helper.RegisterService<SystemModelSearchableConfigurer, ConnectorKind>(new Restricted.SystemDiagram.SourceModel.ConnectorSearchableConfigurer());
            helper.RegisterService<SystemModelSearchableConfigurer, IOPortKind>(new Restricted.SystemDiagram.SourceModel.IoSearchableConfigurer());
            helper.RegisterService<SystemModelSearchableConfigurer, Kind>(new Restricted.SystemDiagram.SourceModel.DefaultSearchableConfigurer());
            helper.RegisterService<SystemModelSearchableConfigurer, Kind>(new SearchableDisplayConfigurer());
        }
    }

    internal class HardwareSearchableConfigurer : SystemModelSearchableConfigurer
    {
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            // A replace on hardware acts only on its alias name.
            searchable.ReplaceFunction = replaceInfo =>
            {
                // Content that is not rooted is left unchanged by a replace.
                if (content.IsRooted())
                {
                    string newName = SearchableHelper.ReplaceTextInField(content.AliasName, replaceInfo.OldText, replaceInfo.NewText);
                    // The new name goes through the refactor setter, so the rename is applied as a
                    // refactoring on the UI instead of by setting the alias directly.
                    var refactorSetter = new AliasNameRefactorSetter(content);

                    refactorSetter.RefactorAndRenameOnUI(newName);
                }
            };
        }
    }

    /// <summary>
    /// Builds common parts of the SystemDesignerModel
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(SystemModelConstants.CommonNamespaceUri)]
    internal class CommonSystemDiagramIconServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Only IOKind gets a group service here, built on the IO hardware group constant.
            helper.RegisterService<ISystemHardwareGroupService, IOKind>(new SystemHardwareGroupService(SystemHardwareConstants.IoSystemHardwareGroup));
        }
    }
}
