/*
 * Builds the files pane's add-member group from creators that the composition host finds by
 * export, then reads the group back as data. Two test creators differ only in importance and
 * command name. The group returned by the factory is cast to a command instance, whose parameter
 * is unwrapped into its items so their unique ids can be compared in order. The last item is
 * unwrapped once more to count the commands in its submenu. The creators' add methods only throw
 * NotSupportedException, so the test checks only the group's layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // A class item's add-member group in the files pane: the most important member creator's commands come first, then
    // the override and property commands, and each other creator's commands in a submenu of their own.
    public class FilesPaneMemberCommandsTests
    {
        /// <summary>
        /// Shared base for the two creators: each subclass supplies only an importance and a
        /// command name, and the submenu id and subgroup name are built from that name.
        /// </summary>
        private abstract class MemberCreator : ITypeDefinitionMemberCreator
        {
            public IFileTypeInfo FileTypeInfo => null;
            public abstract double RelativeImportance { get; }
            /// <summary>
            /// For the script creator this gives "Test:Script", the id the test expects for the
            /// submenu entry at the end of the group.
            /// </summary>
            public string MemberCreationSubmenuUniqueId => "Test:" + FileTypeCommandName;
            public abstract string FileTypeCommandName { get; }
            public string FileTypeSubGroupName => FileTypeCommandName + "s";
            /// <summary>
            /// None of the add methods has a body; each throws NotSupportedException.
            /// </summary>
            public Task<IEnumerable<ILockedSourceFile>> AddOverridesAsync(GTypeDefinition typeDefinition, IEnumerable<TypeDefinitionMemberOverrideInfo> memberToOverrideInfos) => throw new NotSupportedException();
            public Task<ILockedSourceFile> AddFromTemplateAsync(GTypeDefinition typeDefinition, bool isDynamic, RenameMemberLocation renameMemberLocation) => throw new NotSupportedException();
            public Task<ILockedSourceFile> AddFromTemplateAsync(GTypeDefinition typeDefinition, bool isDynamic, RenameMemberLocation renameMemberLocation, TypeDefinitionMemberProperty memberProperty) => throw new NotSupportedException();
            public Task<IEnumerable<ILockedSourceFile>> AddFromFieldReadOrWriteTemplateAsync(GTypeDefinition typeDefinition, IEnumerable<TypeDefinitionAccessorCreateOptions> readAndWriteAccessorOptions, RenameMemberLocation renameMemberLocation) => throw new NotSupportedException();
        }

        [Export(typeof(ITypeDefinitionMemberCreator))]
        private sealed class ScriptCreator : MemberCreator
        {
            /// <summary>
            /// The lower value leads the group: Diagram (1) supplies the first block of commands
            /// and Script (2) is pushed into a submenu.
            /// </summary>
            public override double RelativeImportance => 2;
            public override string FileTypeCommandName => "Script";
        }

        [Export(typeof(ITypeDefinitionMemberCreator))]
        private sealed class DiagramCreator : MemberCreator
        {
            public override double RelativeImportance => 1;
            public override string FileTypeCommandName => "Diagram";
        }

        [Fact]
        public void TheGroupHoldsTheFirstCreatorsCommandsThenOverrideAndPropertyThenASubmenuPerOtherCreator()
        {
            // Both creators go into the catalog next to CompositionHost, and their Export
            // attributes make them ITypeDefinitionMemberCreator exports.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ScriptCreator), typeof(DiagramCreator)));

            var group = (ShellCommandInstance)TypeDefinitionCommands.CreateFilesPaneMemberCreationCommandGroup(host, null, 0.1);

            Assert.Same(TypeDefinitionCommands.AddMemberGroupCommand, group.Command);
            // The group's parameter holds the entries, and each is read as an ICommandEx for its
            // UniqueId.
            var items = ((ItemsEnumerableCommandParameter)group.CommandParameter).Items.Cast<ICommandEx>().ToList();
            // Expected layout: four Diagram commands, a separator, the override and property
            // commands, another separator, and a single entry for Script whose id is its
            // MemberCreationSubmenuUniqueId.
            Assert.Equal(new[]
            {
                "NI.TypeDefinitionCommands:AddDiagramDataAccessor", "NI.TypeDefinitionCommands:AddDiagramDynamicMember",
                "NI.TypeDefinitionCommands:AddDiagramStaticMember", "NI.TypeDefinitionCommands:AddBlankDiagram",
                CommandHelpers.SeparatorItem.UniqueId,
                "NI.TypeDefinitionCommands:AddOverride", "NI.TypeDefinitionCommands:AddProperty",
                CommandHelpers.SeparatorItem.UniqueId, "Test:Script",
            }, items.Select(item => item.UniqueId));
            // The submenu entry is itself a command instance, and its own parameter holds the
            // submenu's commands.
            var submenu = ((ItemsEnumerableCommandParameter)((ShellCommandInstance)items.Last()).CommandParameter).Items.Cast<ICommandEx>();
            // Counts ids containing "Script": four, the same count as the Diagram commands in the
            // first block.
            Assert.Equal(4, submenu.Count(command => command.UniqueId.Contains("Script")));
        }
    }
}
