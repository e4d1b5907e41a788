using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Annotations;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Defines the interface for adding items to a type definition.
    /// </summary>
    /// <remarks>
    /// The type definition may contain the following kinds of items:
    /// <list type="extended">
    /// <item><see cref="CustomPropertyNode"/></item>
    /// <item><see cref="CustomMethodNode"/></item>
    /// <item><see cref="CustomEventNode"/></item>
    /// <item><see cref="DynamicDispatchingEndpoint"/></item>
    /// </list>
    /// </remarks>
    public interface ITypeDefinitionMemberCreator
    {
        /// <summary>
        /// Gets the custom definition file type description of the item that can be added.
        /// </summary>
        IFileTypeInfo FileTypeInfo { get; }

        /// <summary>
        /// Gets the relative importance of the item.
        /// </summary>
        /// <remarks>
        /// The importance influences the ordering of relevant items
        /// when items are presented as a list to choose from and
        /// when items with duplicate names exist.
        /// </remarks>
        Double RelativeImportance { get; }

        /// <summary>
        /// Gets the unique ID of the group of providers to show
        /// in a submenu item in the UI to add type definition items.
        /// </summary>
        string MemberCreationSubmenuUniqueId { get; }

        /// <summary>
        /// Gets the name of the item that is displayed in a menu to add members.
        /// </summary>
        string FileTypeCommandName { get; }

        /// <summary>
        /// Gets the name of the sub-group item to add members in.
        /// </summary>
        string FileTypeSubGroupName { get; }

        /// <summary>
        /// Asynchronously adds overrides of existing members from provided file referenced types.
        /// </summary>
        /// <param name="typeDefinition">The target type definition.</param>
        /// <param name="memberToOverrideInfos">The information pertaining to the member to add an override of.</param>
        /// <returns>The newly created file with the override.</returns>
        Task<IEnumerable<ILockedSourceFile>> AddOverridesAsync([NotNull] GTypeDefinition typeDefinition,
            [NotNull] IEnumerable<TypeDefinitionMemberOverrideInfo> memberToOverrideInfos);

        /// <summary>
        /// Asynchronously adds a member to the type definition.
        /// </summary>
        /// <param name="typeDefinition">The target type definition.</param>
        /// <param name="isDynamic">A flag indicating whether to create a dynamic call.</param>
        /// <param name="renameMemberLocation">Where the member should be renamed immediately after it is created, if at all.</param>
        /// <returns>The newly created definition locker.</returns>
        Task<ILockedSourceFile> AddFromTemplateAsync([NotNull] GTypeDefinition typeDefinition, Boolean isDynamic,
            RenameMemberLocation renameMemberLocation);

        /// <summary>
        /// Asynchronously adds a member to the type definition.
        /// </summary>
        /// <param name="typeDefinition">The target type definition.</param>
        /// <param name="isDynamic">A flag indicating whether to create a dynamic call.</param>
        /// <param name="renameMemberLocation">Where the member should be renamed immediately after it is created, if at all.</param>
        /// <param name="memberProperty">The member property to be used when adding a member.</param>
        /// <returns>The newly created definition locker.</returns>
        Task<ILockedSourceFile> AddFromTemplateAsync([NotNull] GTypeDefinition typeDefinition, Boolean isDynamic,
            RenameMemberLocation renameMemberLocation, TypeDefinitionMemberProperty memberProperty);

        /// <summary>
        /// Asynchronously adds the matching read or write for an existing field to the type definition.
        /// </summary>
        /// <param name="typeDefinition">The target type definition.</param>
        /// <param name="readAndWriteAccessorOptions">The options to create the member with.</param>
        /// <param name="renameMemberLocation">Where to set the focus to rename the newly created members.</param>
        /// <returns>The newly created item.</returns>
        Task<IEnumerable<ILockedSourceFile>> AddFromFieldReadOrWriteTemplateAsync([NotNull] GTypeDefinition typeDefinition,
            [NotNull] IEnumerable<TypeDefinitionAccessorCreateOptions> readAndWriteAccessorOptions,
            RenameMemberLocation renameMemberLocation);
    }
}
