using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using PropertySubstitution = NationalInstruments.SourceModel.PropertySubstitution;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>Helper methods for dealing with type definition source model.</summary>
    public static class TypeDefinitionHelpers
    {
        /// <summary>Determines whether we can connect the <paramref name="element"/> to a type definition.</summary>
        /// <param name="element">To check.</param>
        /// <returns>True if this control can be a type definition.</returns>
        public static bool CanConnectToTypeDefinition(this Element element)
        {
            // Not every element can be connected: it must map to a literal, control or bound data
            // item, must not be typed as GObject, must be a qualified source, must have no
            // fixed-constant facade, and, if it is a control, must have a valid control type. The
            // && chain stops at the first check that fails, so an element that maps to nothing
            // returns false before any type lookup.
            Element typeDefinitionElement = GetTypeDefinitionElement(element);
            return typeDefinitionElement != null &&
                !TargetCommonTypes.IsGObject(SourceModelUtilities.GetTypeForNodeOrControl(element)) &&
                typeDefinitionElement is IQualifiedSource &&
                !typeDefinitionElement.Components.OfType<IFixedConstantFacade>().Any() &&
                (!(typeDefinitionElement is UIModel controlModel) ||
                controlModel.GetControlType().IsValidControlType());
        }

        /// <summary>Connects the source model <paramref name="element"/> to a type definition.</summary>
        /// <param name="element">Element to set the type definition on.</param>
        /// <param name="type">Type definition type.</param>
        public static void ConnectToTypeDefinition(Element element, ValriTor type)
        {
            // Controls need more than a type swap. The dependency is registered first, then the
            // bindable's default property is pinned so that it keeps the typedef type instead of
            // following the diagram, and only then is the property's data type updated.
            if (element is UIModel controlModel)
            {
                TypeDefinitionSupport.SetTypeDefinitionDependencies(type, element);
                var bindable = controlModel.ToBindable();
                var defaultPropertyItem = bindable.GetDefaultPropertyDataItem();
                if (defaultPropertyItem != null)
                {
                    // If this flag were left on, the default property could later adapt back to a
                    // diagram type and lose the typedef.
                    defaultPropertyItem.AdaptToDiagramType = false;
                }
                if (controlModel is IAdaptToType adaptToType)
                {
                    // The representation type must match the typedef, so controls that adapt to
                    // type keep reporting it as well.
                    adaptToType.RepresentationType = type;
                }
                bindable.UpdateDataTypeOfProperty(bindable.DefaultBindableProperty, type);
            }
            else if (element is Literal literal)
            {
                // A literal carries its typedef link in its data type alone, so no dependency
                // registration is done here.
                literal.DataType = type;
            }
            else
            {
                // Elements that are neither controls nor literals, such as bound data items
                // reached through GetTypeDefinitionElement, only get the dependency.
                TypeDefinitionSupport.SetTypeDefinitionDependencies(type, element);
            }
        }

        /// <summary>Converts custom controls or copies of control definitions to type definitions.</summary>
        /// <param name="element">Source model represented as a literal, control or typed terminal.</param>
        public static async Task<ILockedSourceFile> CreateTypeDefinitionFromElementAsync(Element element)
        {
            // This is declared outside the try so the catch block can dispose a file that was
            // created before a later step threw.
            ILockedSourceFile lockedSourceFile = null;
            try
            {
                var typeDefinitionElement = GetTypeDefinitionElement(element);
                var project = element.ElementServices.ReferencingEnvoy.Project;
                string typeDefinitionBaseName = GetTypeDefinitionBaseName(typeDefinitionElement);
                // Name and directionality are read before any transaction opens, while the source
                // element is still in its original state.
                Directionality defaultControlDirectionality = GetDefaultDirectionality(typeDefinitionElement);

                // The merge script is built up front because it is awaited, and an await cannot
                // happen inside the transaction below.
                var mergeScriptResult = await GenerateControlDefinitionMergeScriptAsync(typeDefinitionElement);
                // The new file goes under the nearest envoy, itself or an ancestor, that allows
                // creating typedef children.
                var envoy = element.ElementServices.ReferencingEnvoy.GetSelfOrAncestorEnvoyWhichSupportsCreationOfChildFileType((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition");

                GTypeDefinition generatedGType = null;
                GTypeControlDefinition generatedControlDefinition = null;

                using (var transaction = envoy.TransactionManager.BeginTransaction("Add Type Definition Document", NationalInstruments.SourceModel.TransactionPurpose.Default))
                {
                    var fileType = element.Host.GetSharedExportedValue<IFileTypeManager>().GetFileType((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition");
                    // RequireContextUnique lets the envoy layer adjust the name when a file of
                    // that name already exists in the same context.
                    EnvoyCreateInfo createInfo = EnvoyCreateInfo.CreateForNew((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition", typeDefinitionBaseName + ".gtype", NameUniqueness.RequireContextUnique);
                    lockedSourceFile = fileType.AddNewEnvoy(envoy, createInfo);
                    var gtypeEnvoy = lockedSourceFile.Envoy;
                    generatedGType = (GTypeDefinition)gtypeEnvoy.ReferenceDefinition;
                    // First() assumes a newly created typedef always comes with at least one
                    // associated control definition. If none exists, it throws and the catch
                    // disposes the file.
                    generatedControlDefinition = generatedGType.AssociatedControls.First();
                    var dependencyService = gtypeEnvoy.QueryService<IDependencyTargetExport>();
                    PopulateControlDefinition(generatedControlDefinition, mergeScriptResult, defaultControlDirectionality);

                    // These tags mark the envoy as created by the user and ask for a project-item
                    // rename once the transaction commits.
                    transaction.AddTag(new UserCreatedEnvoyTag(gtypeEnvoy));
                    transaction.AddTag(new BasicTag(TransactionTagNames.RenameProjectItemTag));
                    transaction.Commit();
                }

                // This second transaction belongs to the source element's own transaction manager,
                // which is separate from the new file's, so the two cannot share one commit.
                if (generatedGType != null && generatedControlDefinition != null)
                {
                    using (var transaction = typeDefinitionElement.TransactionManager.BeginTransaction("Add typedef service to original control/literal", NationalInstruments.SourceModel.TransactionPurpose.Default))
                    {
                        ConnectToTypeDefinition(typeDefinitionElement, generatedGType.GetDataTypeFromCacheOrCreate());
                        // The stored checksum lets the element tell later whether its control
                        // definition has drifted from the typedef.
                        typeDefinitionElement.SetControlDefinitionChecksum(generatedControlDefinition.Checksum);
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // On failure, the half-built locked file is released before the exception is
                // rethrown. The caller only owns the file when the method succeeds.
                lockedSourceFile?.Dispose();
                throw;
            }

            return lockedSourceFile;
        }

        /// <summary>
        /// Every invalid file-name character becomes '_'. For example, "a/b:c" becomes "a_b_c"
        /// where both '/' and ':' are invalid.
        /// </summary>
        internal static string ReplaceInvalidFileNameCharacters(string fileName)
        {
            foreach (var ch in LongPath.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(ch, '_');
            }
            return fileName;
        }

        /// <summary>Disconnects the source model <paramref name="sourceElement"/> from a type definition.</summary>
        /// <param name="sourceElement">Source model element to disconnect.</param>
        public static void DisconnectFromTypeDefinition(Element sourceElement)
        {
            var element = GetTypeDefinitionElement(sourceElement);
            if (element != null)
            {
                // The order inside this transaction matters: dependencies are removed, then the
                // typedef type is unwrapped to its underlying type, then the element is
                // unresolved.
                using (var transaction = element.TransactionManager.BeginTransaction("Remove typedef service from original control", NationalInstruments.SourceModel.TransactionPurpose.Default))
                {
                    element.RemoveTypeDefinitionDependencies();
                    RemoveTypeDefinitionFromType(element);
                    element.UnresolveFromTypeDefinition();
                    transaction.Commit();
                }
            }
        }

        /// <summary>Gets the type definition element from the source model <paramref name="element"/>.</summary>
        /// <param name="element">Source model element.</param>
        /// <returns>The type definition element, if the source model could represent a type definition. Otherwise, null.</returns>
        public static Element GetTypeDefinitionElement(this Element element)
        {
            // Data accessors are redirected to the control they are bound to, and fall back to
            // their data item when there is none. Any other element type gives null.
            return element is Literal literal ?
                literal :
                element is UIModel uiModel ?
                uiModel :
                element is DataAccessor da ?
                (Element)(da.ItemBindingControlElement ?? da.DataItem) :
                null;
        }

        /// <summary>
        /// Returns the type definition merge script for a particular <see cref="TypeDefinition"/>,
        /// creating and caching if necessary.
        /// </summary>
        public static MergeScriptBuildResult GetTypeDefinitionLiteralMergeScriptForPlacement(NationalInstruments.Composition.ICompositionHost host, TypeDefinition typeDefinition, bool prohibitCookies)
        {
            typeDefinition.VerifyArgumentIsNotNull(nameof(typeDefinition));
            // Placement has no separate value type, so ValriTor.Unset sends the value straight to
            // the default-conversion path.
            return GetTypeDefinitionLiteralMergeScript(host, typeDefinition, typeDefinition.GetDataTypeFromCacheOrCreate(), ValriTor.Unset, typeDefinition.CurrentValue, prohibitCookies);
        }

        /// <summary>
        /// Generates a merge script for a type-def literal with specified type, value, and type for value.
        /// </summary>
        public static MergeScriptBuildResult GetTypeDefinitionLiteralMergeScriptForReplacement(NationalInstruments.Composition.ICompositionHost host, TypeDefinition typeDefinition, ValriTor type, ValriTor typeForData, object? data)
        {
            // Replacement never uses cookies, so it can reach the cache.
            return GetTypeDefinitionLiteralMergeScript(host, typeDefinition, type, typeForData, data, false);
        }

        private static MergeScriptBuildResult GetTypeDefinitionLiteralMergeScript(NationalInstruments.Composition.ICompositionHost host, TypeDefinition typeDefinition, ValriTor type, ValriTor typeForData, object? data, bool prohibitCookies)
        {
            // The null-forgiving initializer only satisfies the out parameter. Every path assigns
            // the value before returning.
            MergeScriptBuildResult result = null!;
            var cache = host.GetSharedExportedValue<TypeDefinitionMergeScriptCache>();
            // A null checksum, from a missing typedef or default control, still works as part of
            // the cache key.
            string? checksum = typeDefinition?.DefaultControl?.Checksum.Checksum;
            // When prohibitCookies is set, the cache is skipped entirely, both for lookup and for
            // storing further down.
            if (!prohibitCookies && data is null && cache.TryGetMergeScript("Literal", type, checksum, out result))
            {
                return result;
            }

            object dataToUse;
            // Conversion is only tried when the caller says which type the data has. If the type
            // is unset, or conversion fails, the data is converted where possible or replaced by
            // the type's default value.
            if (typeForData.IsUnset() || !DataServices.TryConvertData(typeForData, data, type, out dataToUse))
            {
                dataToUse = DataServices.TryConvertDataOrDefaultValue(data, type);
            }

            var defaultControl = typeDefinition?.DefaultControl;
            // The literal is built inside a throwaway scratch file that is never saved.
            var typeDefSourceFile = SourceFile.CreateScratchSourceFile(host);

            // We need to disable all transaction recording while constructing the literal from the model here because constructing it is not
            // done from a transaction context.
            using var disableTransactionRecording = typeDefSourceFile.TransactionRecruiter.DisableTransactionRecording();

            var literalBuilder = LiteralBuilder.GetLiteralBuilder(host);
            var context = new CreateLiteralContext(type, dataToUse);
            var controlModel = defaultControl?.GetRootControls().FirstOrDefault();
            // The typedef's first root control is passed along so the literal builder can model
            // the literal on it. It may be null.
            context.AddExtraData(controlModel);
            var generatedLiteral = literalBuilder.CreateLiteral(context);
            if (generatedLiteral != null)
            {
                // The literal is tied to the typedef type before reparenting and labeling, so the
                // merge script records the typedef-typed literal.
                ConnectToTypeDefinition(generatedLiteral, type);
                generatedLiteral.ReparentUnder(typeDefSourceFile);
                var label = generatedLiteral.CreateLabel();

                if (typeDefinition is not null)
                {
                    label.Text = typeDefinition.Title;
                }

                if (defaultControl is not null)
                {
                    generatedLiteral.SetControlDefinitionChecksum(defaultControl.Checksum);
                }

                // Cookie-free scripts are transient and use weak cookies. All other scripts are
                // registered in the catalog.
                var builder = new MergeScriptBuilder(host, prohibitCookies ? MergeScriptType.Transient : MergeScriptType.AddToCatalog, useWeakCookies: prohibitCookies);
                builder.AddElement(new MergeElementInfo(generatedLiteral));
                result = builder.CreateResult();

                // Results built from an actual value are never cached. Only scripts built from null
                // data are stored under the (kind, type, checksum) key.
                if (!prohibitCookies && data is null)
                {
                    cache.AddMergeScript("Literal", type, checksum, result);
                }
            }
            else
            {
                // When the builder produces no literal, callers get the Empty result instead of
                // null, and nothing is cached.
                result = MergeScriptBuildResult.Empty;
            }
            return result;
        }

        /// <summary>
        /// Tries to get a TypeDefinitionDependency element of an element for its actual type, not the effective type
        /// (dealing with potential adapt to type for control binding elements).
        /// </summary>
        /// <param name="element">Element containing the dependency.</param>
        /// <returns>Target of the dependenc if it exists, otherwise null.</returns>
        public static TypeDefinitionDependency? GetTopLevelTypeDefinitionTarget(this Element element)
        {
            Element? effectiveElement = GetTypeDefinitionElement(element);
            // A literal only counts as connected at top level when its own type is a typedef or a
            // user-defined class. Literals whose typedef sits deeper inside the type get null.
            // Elements that are not literals always use their first typedef target.
            if (effectiveElement is not Literal literal || IsTopLevelConnectedToTypeDefinition(literal.DataType))
            {
                return effectiveElement?.GetTypeDefinitionTargets().FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Indicates if the given element or element it is bound to is connected to type def
        /// </summary>
        public static bool IsConnectedToTypeDefinition(this Element element)
        {
            var effectiveElement = GetTypeDefinitionElement(element);
            // Controls defer to their panel service when they have one. Data items check their
            // type directly. Everything else falls back to the top-level target lookup.
            if (effectiveElement is UIModel controlModel && controlModel.GetTypeDefinitionPanelService() is ITypeDefinitionPanelService service)
            {
                return service.IsConnectedToTypeDefinition(controlModel);
            }

            if (effectiveElement is DataItem dataItem)
            {
                return IsTopLevelConnectedToTypeDefinition(dataItem.DataType);
            }

            return GetTopLevelTypeDefinitionTarget(element) is not null;
        }

        /// <summary>
        /// Indicates if an element is connected to a type-def, but not an internal one
        /// </summary>
        public static bool IsConnectedToStrictTypeDefinition(this Element element)
        {
            return IsConnectedToTypeDefinition(element) && !IsConnectedToInternalTypeDefinition(element);
        }

        /// <summary>
        /// Indicates if an element is connected to an internal type-def
        /// </summary>
        public static bool IsConnectedToInternalTypeDefinition(Element element)
        {
            // A missing target or envoy passes null through, and that counts as not internal.
            return IsInternalTypeDefinitionEnvoy(GetTopLevelTypeDefinitionTarget(element)?.SelectedTargetEnvoy);
        }

        /// <summary>Determines whether the given typedef envoy is an internal instance of GTypeDefinition.</summary>
        private static bool IsInternalTypeDefinitionEnvoy(Envoy typedefEnvoy)
        {
            if (typedefEnvoy != null)
            {
                // A control definition envoy is swapped for the envoy of its owning typedef,
                // because that is the envoy that carries the typedef cache.
                if (typedefEnvoy.ReferenceDefinition is GTypeControlDefinition controlDefinition)
                {
                    typedefEnvoy = controlDefinition.TypeDefinition.ReferencingEnvoy;
                }

                if (TypeDefinitionCacheService.GetCacheService(typedefEnvoy)?.TypeDefinitionCache is TypeDefinitionCache cache)
                {
                    return cache.IsInternalTypeDefinition();
                }
            }

            return false;
        }

        internal static bool IsTypeDefinitionResizable(this Element element)
        {
            var typedefEnvoy = GetTopLevelTypeDefinitionTarget(element)?.SelectedTargetEnvoy;
            // An element with a control definition dependency but no resolved target is reported
            // as not resizable.
            if (typedefEnvoy == null && element.HasControlDefinitionDependency())
            {
                return false; // There's a control definition dependency but it's broken
            }
            else if (typedefEnvoy?.ReferenceDefinition is GTypeControlDefinition controlDefinition)
            {
                typedefEnvoy = controlDefinition.TypeDefinition.ReferencingEnvoy;
            }

            var typedefCache = typedefEnvoy != null ? TypeDefinitionCacheService.GetCacheService(typedefEnvoy)?.TypeDefinitionCache as GTypeDefinitionCache : null;
            // The typedef is resizable when any resize direction is set. A cache that is missing
            // or of a different kind gives false.
            return typedefCache != null ? typedefCache.ResizeDirections != default : false;
        }

        private static bool IsTopLevelConnectedToTypeDefinition(ValriTor type)
        {
            return type.IsTypedef() || type.IsUserDefinedClass();
        }

        /// <summary>
        /// Gets the parent type definition of this type definition, if the type definition has a valid
        /// base type, otherwise null.
        /// </summary>
        public static GTypeDefinition? GetParentTypeDefinition(this GTypeDefinition typeDefinition)
        {
            var parent = typeDefinition.GetParentTypeDefinitionEnvoy();
            return (parent?.ReferenceDefinition as GTypeDefinition);
        }

        /// <summary>
        /// Gets the envoy representing the parent type definition, if the type definition has a valid
        /// base type, otherwise null.
        /// </summary>
        public static Envoy? GetParentTypeDefinitionEnvoy(this GTypeDefinition typeDefinition)
        {
            // Empty, GObject, cyclic and invalid base types all count as having no parent, so that
            // walking up the hierarchy always stops.
            if (BaseTypeIsNotUseful(typeDefinition))
            {
                return null;
            }

            return typeDefinition.GetBaseTypeTarget().SelectedTargetEnvoy;
        }

        /// <summary>
        /// Gets the <see cref="TypeDefinitionMemberFunction"/> in <paramref name="typeDefinition"/> matching the given
        /// member function name.  Returns null if there is no matching member function present.
        /// </summary>
        public static TypeDefinitionMemberFunction? GetMemberFunctionMatchingName(this GTypeDefinition typeDefinition, QualifiedName name)
        {
            // A name matches either the whole target or just its trailing segments, so both short
            // and qualified names work. Only the first match is returned.
            return typeDefinition.MemberFunctions.FirstOrDefault(m => name.MatchesAllOrEndingSegmentOf(m.Target));
        }

        /// <summary> Returns all member overrides in this class and ancestor classes that are marked as "Must Override". </summary>
        /// <param name="gtypeDefinition"> GTypeDefinition to search for overrides in. </param>
        /// <returns> A list of all overrides in this class and ancestor classes that are marked "Must Override". </returns>
        internal static IReadOnlyList<string> GetRequiredOverrideMembers(this GTypeDefinition gtypeDefinition)
        {
            var result = new List<string>();
            // No overrides are required for non-classes, for direct children of GObject, or for a
            // class that passes its overrides on to its own descendants.
            if (!gtypeDefinition.IsClass ||
                gtypeDefinition.BaseTypeQualifiedName == NationalInstruments.Compiler.TargetCommonTypes.GObjectQualifiedName ||
                gtypeDefinition.TransferOverrides)
            {
                return result;
            }

            var parentEnvoy = gtypeDefinition.GetParentTypeDefinitionEnvoy();

            if (parentEnvoy == null)
            {
                return result;
            }

            // The walk starts at the parent. The class's own member functions never appear in the
            // result.
            var cache = TypeDefinitionCacheService.GetCacheService(parentEnvoy).TypeDefinitionCache as GTypeDefinitionCache;
            // Names defined in a nearer ancestor are recorded here, so a must-override flag in a
            // more distant ancestor is ignored once a closer class defines that member.
            var markedNames = new HashSet<string>();

            while (cache != null)
            {
                foreach (var memberFunctionName in cache.GetMemberFunctionNames())
                {
                    // We only want to grab the required override for the member function closest to us.
                    if (cache.IsMemberFunctionMarkedMustOverride(memberFunctionName) && !markedNames.Contains(memberFunctionName))
                    {
                        result.Add(memberFunctionName);
                    }
                }

                // If we aren't transferring our overrides we don't need to go up any further in the hierarchy.
                if (!cache.TransferOverrides)
                {
                    break;
                }

                markedNames.AddRange(cache.GetMemberFunctionNames());
                // The walk goes up one level at a time and ends at the first ancestor that does
                // not transfer overrides, or when no parent cache remains.
                cache = cache.GetParentCache();
            }

            return result;
        }

        /// <summary>
        /// Determines whether one or more ancestors of this typedef define a member function
        /// with the given qualified name, and has <see cref="TypeDefinitionMemberFunction.OverridesMustCallParent"/>
        /// set to true.
        /// </summary>
        public static bool HasAncestorMemberFunctionWithOverridesMustCallParent(this GTypeDefinition typeDefinition, QualifiedName name)
        {
            // Each ancestor is locked as it is reached. Disposing the manager releases all of
            // those locks together.
            using var hierarchyLockManager = new SourceModelHierarchyLockingManager(ReadLockType.NoLock, typeDefinition.ToEnumerable());
            // This loop reassigns the parameter. It ends when GetParentTypeDefinition returns
            // null, which BaseTypeIsNotUseful guarantees even for cyclic hierarchies.
            while ((typeDefinition = typeDefinition.GetParentTypeDefinition()!) != null)
            {
                hierarchyLockManager.Lock(typeDefinition);
                var function = typeDefinition.GetMemberFunctionMatchingName(name);
                if (function != null && function.OverridesMustCallParent)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Given the <paramref name="typeDefinition"/>, returns root control of the type.
        /// If there is none, then the return value is <see langword="null"/>.
        /// </summary>
        /// <param name="typeDefinition">The type definition to get the root control.</param>
        /// <returns>Root control of the <see cref="TypeDefinition"/>. Returns <see langword="null"/> if the <paramref name="typeDefinition"/> is not a type define.</returns>
        public static UIModel? GetRootControl(TypeDefinition? typeDefinition)
        {
            UIModel? rootControl = null;
            if (typeDefinition != null && typeDefinition.DefaultControl != null)
            {
                rootControl = typeDefinition.DefaultControl.GetRootControls().FirstOrDefault();
            }
            return rootControl;
        }

        /// <summary>
        /// Gets the ValriTor of this api from the type signature cache if one exists, otherwise generates an ValriTor
        /// from reading the frame state of the source file.
        /// </summary>
        public static ValriTor GetDataTypeFromCacheOrCreate(this TypeDefinition typeDefinition)
        {
            // An unset signature-cache entry causes the type to be created from the source file
            // instead.
            var type = typeDefinition.ReferencingEnvoy.GetTypeFromSignatureCache();
            if (!type.IsUnset())
            {
                return type;
            }

            return typeDefinition.CreateType();
        }

        /// <summary>
        /// Indicates if the given type definition is a recursive type definition or void and is invalid
        /// </summary>
        public static bool IsInvalidRecursiveTypeOrVoidType(this TypeDefinition typeDefinition)
        {
            if (typeDefinition.IsValid)
            {
                var type = typeDefinition.GetDataTypeFromCacheOrCreate();
                return type.IsInvalidRecursiveType() || type.IsVoid();
            }
            // An invalid typedef counts as an invalid recursive or void type, so it is rejected
            // without computing its type.
            return true;
        }

        /// <summary>
        /// Indicates if the default control is present and valid
        /// </summary>
        public static bool IsDefaultControlValid(this TypeDefinition typeDefinition)
        {
            return (typeDefinition.DefaultControl is not null && typeDefinition.DefaultControl.IsValid);
        }

        /// <summary>
        /// Determines if the given envoy is a valid type definition.
        /// </summary>
        /// <param name="envoy">Envoy to check.</param>
        /// <returns>True if the envoy can be a type definition.</returns>
        public static bool EnvoyAllowableAsTypeMember(Envoy envoy)
        {
            var fileType = envoy.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo(envoy);
            if (fileType is null)
            {
                return false;
            }
            // An envoy whose file type is unknown is never allowed as a type member.
            return fileType.CreationAllowedForModelDefinitionTypes.Contains((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition");
        }

        /// <summary>
        /// Determines if the given envoy is a valid friend of an api.
        /// </summary>
        /// <param name="envoy">Envoy to check.</param>
        /// <returns>True if the envoy can be a friend.</returns>
        public static bool EnvoyAllowableAsTypeFriend(Envoy envoy)
        {
            var fileType = envoy.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo(envoy);
            // Only the first metadata entry decides the answer. Missing metadata means the envoy
            // is not allowed as a friend.
            var allowableAsTypeFriend = fileType?.QueryService<IAllowableAsTypeFriendMetadata>().FirstOrDefault();
            return allowableAsTypeFriend != null && allowableAsTypeFriend.AllowableAsTypeFriend;
        }

        /// <summary>
        /// Gets all the names of the possible Friends of an API envoy
        /// </summary>
        /// <param name="type">API to find friends for.</param>
        /// <returns>Qualified Names that could be Friends of an API.</returns>
        public static async Task<IEnumerable<QualifiedName>> GetPossibleFriendNamesAsync(GTypeDefinition type)
        {
            List<Envoy> allProjectEnvoys;
            // The envoy list is copied out under the lock. The awaits in the loop below then run
            // after the lock has been released.
            using (var hierarchyLockManager = new SourceModelHierarchyLockingManager(ReadLockType.NoLock))
            {
                allProjectEnvoys = ((EnvoyManager)type.ReferencingEnvoy.Project).GetDescendantsBreadthFirstRecurseIntoEnvoyManagers(hierarchyLockManager).OfType<Envoy>().ToList();
            }

            var potentialFriends = new List<Envoy>();
            foreach (var envoy in allProjectEnvoys)
            {
                if (await IsPotentialFriendValidAsync(envoy, type))
                {
                    potentialFriends.Add(envoy);
                }
            }

            var featureMemberNames = await GetMemberNamesFromPotentialFriendClassesAsync(potentialFriends);

            var existingFriendNames = type.Friends;
            // The result contains the friend envoys themselves plus the qualified member functions
            // of friend classes, without duplicates and without names that are already friends.
            return potentialFriends.Select(t => t.MakeRelativeDependencyName()).Union(featureMemberNames).Except(existingFriendNames);
        }

        /// <summary>
        /// Gets the envoys of all classes that derive from the given ancestor class
        /// </summary>
        /// <param name="project">The project to look for the ancestor classes in.</param>
        /// <param name="ancestorClassType">The type of the ancestor i.e Car(the class we are looking for classes that inherit from it)</param>
        /// <returns>The derived class envoys</returns>
        internal static async Task<IEnumerable<Envoy>> GetDerivedClassEnvoysAsync(NationalInstruments.SourceModel.Envoys.Project project, ValriTor ancestorClassType)
        {
            List<Envoy> allPotentialClasses;
            using (var hierarchyLockManager = new SourceModelHierarchyLockingManager(ReadLockType.NoLock))
            {
                // Only envoys whose model type is TypeDefinition are considered. Each one's cache
                // is initialized later, outside the lock.
                allPotentialClasses = ((EnvoyManager)project).GetDescendantsBreadthFirstRecurseIntoEnvoyManagers(hierarchyLockManager).OfType<Envoy>()
                    .Where(envoy => envoy.OverridingModelDefinitionType == (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition").ToList();
            }

            var derivedClassEnvoys = new List<Envoy>();

            foreach (var envoy in allPotentialClasses)
            {
                var cacheService = await TryGetInitializedCacheServiceAsync(envoy);

                if (cacheService != null &&
                    cacheService.DataType.IsUserDefinedClass() &&
                    cacheService.DataType.GetAllAncestorInterfacesAndClasses().Contains(ancestorClassType))
                {
                    derivedClassEnvoys.Add(envoy);
                }
            }

            return derivedClassEnvoys;
        }

        internal static Envoy? GetMemberImplementationForClass(Envoy owningClassEnvoy, string memberName)
        {
            var scope = owningClassEnvoy.GetDependencyResolutionScope();
            var memberName2 = owningClassEnvoy.MakeRelativeDependencyName().Add(memberName);
            // Resolution never auto-resolves. SingleOrDefault throws when the name matches more
            // than one envoy, and the result is null when the scope is null or nothing matches.
            return scope?.Resolve(memberName2, new ResolveOptions(AutoResolveModes.None)).SingleOrDefault();
        }

        private static async Task<MergeScriptBuildResult> GenerateControlDefinitionMergeScriptAsync(Element sourceElement)
        {
            if (sourceElement is UIModel control)
            {
                return GetControlMergeScriptFromControl(sourceElement.Host, control);
            }
            else
            {
                // Callers only pass literals or controls here. Any other element makes this cast
                // throw.
                var literal = (Literal)sourceElement;
                return await GetControlMergeScriptFromLiteralAsync(sourceElement.Host, literal, sourceElement.ParentScope);
            }
        }

        private static Directionality GetDefaultDirectionality(Element sourceElement)
        {
            if (sourceElement is UIModel controlModel)
            {
                return controlModel.ToBindable().Directionality;
            }

            // Literals have no directionality of their own, so their typedef defaults to an input
            // control.
            return Directionality.Input;
        }

        private static MergeScriptBuildResult GetControlMergeScriptFromControl(Composition.ICompositionHost host, UIModel controlModel)
        {
            var mergeScriptBuilder = new MergeScriptBuilder(host);

            // Don't generate bound data items to control
            foreach (var property in controlModel.AllBindingExpressions.ToArray())
            {
                if (property.Value is ClusterBindingExpression)
                {
                    mergeScriptBuilder.PropertyContext.AddPropertySubstitution(new PropertySubstitution()
                    {
                        Element = controlModel,
                        PropertyName = property.Key.Name,
                        DoNotGenerate = true
                    });
                }
            }

            // Properties that declare IgnoreWhenGeneratingFromControl are left out of the copied
            // control.
            foreach (var (property, type) in controlModel.AllSetPropertyValues)
            {
                var visualModelGeneration = property.QueryService<VisualModelMergeScriptOptions>(controlModel).FirstOrDefault();
                if (visualModelGeneration is not null && visualModelGeneration.IgnoreWhenGeneratingFromControl)
                {
                    mergeScriptBuilder.PropertyContext.AddPropertySubstitution(new PropertySubstitution()
                    {
                        Element = controlModel,
                        PropertyName = property.Name,
                        DoNotGenerate = true
                    });
                }
            }

            mergeScriptBuilder.AddElement(new MergeElementInfo(controlModel));
            return mergeScriptBuilder.CreateResult();
        }

        private static async Task<MergeScriptBuildResult> GetControlMergeScriptFromLiteralAsync(Composition.ICompositionHost host, Literal literalModel, Linking.IQualifiedScope? parentScope)
        {
            var builder = PanelCommon.SourceModel.ControlBuilder.GetControlBuilder(host);
            var context = new PanelCommon.SourceModel.CreateControlContext(host, literalModel.GetPanelPaletteIdentifier(), parentScope, literalModel.DataType, Directionality.Input);
            context.AddControlModel(literalModel.ControlTypeData);
            // FirstOrDefault gives null when the builder creates no control.
            return (await builder.CreateControlAsync(context)).FirstOrDefault();
        }

        private static string GetTypeDefinitionBaseName(Element sourceElement)
        {
            // Literals are cast here as well, so callers must pass a literal or a control.
            return ReplaceInvalidFileNameCharacters(sourceElement is UIModel controlModel ? controlModel.ToBindable().Name : ((Literal)sourceElement).Name);
        }

        private static void MovePrimaryControlToDefaultLocation(IEnumerable<Element> elements)
        {
            var visualElement = elements.OfType<VisualModel>().FirstOrDefault();
            if (visualElement is not null)
            {
                // Only the first visual element is moved, placing the primary control at (100,
                // 100) in the new definition.
                visualElement.Left = 100;
                visualElement.Top = 100;
            }
        }

        private static void PopulateControlDefinition(GTypeControlDefinition controlDefinition, MergeScriptBuildResult mergeScript, Directionality defaultDirectionality)
        {
            // ResolveProblem as the purpose marks this nested edit as a generated fix-up rather
            // than an ordinary user action.
            using var transaction = controlDefinition.TransactionManager.BeginTransaction("Adding generated control to ControlDefinition", TransactionPurpose.ResolveProblem);
            MovePrimaryControlToDefaultLocation(new MergeScriptResolver(MergeScript.FromResult(mergeScript, controlDefinition.Host), controlDefinition.Host).Merge(controlDefinition.ControlPanel).ElementsAdded);
            controlDefinition.DefaultDirection = defaultDirectionality;
            transaction.Commit();
        }

        private static void RemoveTypeDefinitionFromType(Element element)
        {
            if (element is UIModel controlModel)
            {
                var bindable = controlModel.ToBindable();
                var controlType = controlModel.GetControlType();
                // The control goes back to the typedef's underlying type, and the representation
                // type follows, mirroring ConnectToTypeDefinition in reverse.
                var representationType = controlType.GetUnderlyingTypeIfTypeDefinition();
                bindable.UpdateDataTypeOfProperty(bindable.DefaultBindableProperty, representationType);
                if (controlModel is IAdaptToType adaptToType)
                {
                    adaptToType.RepresentationType = representationType;
                }
            }
            else if (element is Literal literal)
            {
                literal.DataType = literal.DataType.GetUnderlyingTypeIfTypeDefinition();
            }
            else if (element is DataItem dataItem)
            {
                dataItem.DataType = dataItem.DataType.GetUnderlyingTypeIfTypeDefinition();
            }
        }

        private static bool BaseTypeIsNotUseful(GTypeDefinition typeDefinition)
        {
            return typeDefinition.BaseTypeQualifiedName.IsEmpty ||
                   typeDefinition.BaseType.IsGObject() ||
                   typeDefinition.BaseType.ParticipatesInInheritanceCycle(typeDefinition.Name, true) ||
                   typeDefinition.BaseType.IsInvalidBaseType();
        }

        /// <summary>Gets a value indicating whether Envoy is a valid potential friend envoy of the current GTypeDefinition.</summary>
        private static async Task<bool> IsPotentialFriendValidAsync(Envoy? potentialFriend, GTypeDefinition type)
        {
            // This checks to see if the current Envoy in our loop is a friend.
            if (potentialFriend.IsValidState() && potentialFriend.IsReferencedFileEnvoy())
            {
                // Envoys in the same scope, or built for a different target, are excluded as
                // friends.
                if(potentialFriend.ParentScope == type.Scope || potentialFriend.Target != type.ReferencingEnvoy.Target)
                {
                    return false;
                }

                // The type itself and every envoy linked to it are excluded as friends.
                if(new HashSet<Envoy>(type.ReferencingEnvoy.LinkedEnvoys) { type.ReferencingEnvoy }.Contains(potentialFriend))
                {
                    return false;
                }

                if (EnvoyAllowableAsTypeFriend(potentialFriend))
                {
                    return true;
                }
                // Without friend metadata, an envoy can still qualify by being a user-defined
                // class.
                return await IsUserDefinedClassAsync(potentialFriend);
            }
            return false;
        }

        /// <summary>Gets a value indicating whether an Envoy is a UserDefinedClass or not.</summary>
        private static async Task<bool> IsUserDefinedClassAsync(Envoy envoy)
        {
            if (envoy.OverridingModelDefinitionType != (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition")
            {
                return false;
            }

            var cacheService = await TryGetInitializedCacheServiceAsync(envoy);

            return cacheService != null && cacheService.Signature.IsUserDefinedClass();
        }

        private static async Task<TypeDefinitionCacheService?> TryGetInitializedCacheServiceAsync(Envoy gtypeEnvoy)
        {
            // The preferred envoy is used when one exists. A null input is passed along to
            // GetCacheService unchanged.
            Envoy envoy = gtypeEnvoy?.TryGetPreferredEnvoy();
            TypeDefinitionCacheService cacheService = TypeDefinitionCacheService.GetCacheService(envoy);

            if (cacheService is not null)
            {
                if (!cacheService.Initialized)
                {
                    try
                    {
                        // If initialization fails with an exception that may be caught, it gives
                        // null, so that one bad file does not end a project-wide scan.
                        await cacheService.InitializeAsync();
                    }
                    catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                    {
                        return null;
                    }
                }
            }

            return cacheService;
        }

        private static async Task<IEnumerable<QualifiedName>> GetMemberNamesFromPotentialFriendClassesAsync(IEnumerable<Envoy> potentialFriends)
        {
            var allClassMemberNames = new List<QualifiedName>();

            foreach (var gtypeFriend in potentialFriends.Where(classFriend => classFriend.OverridingModelDefinitionType == (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition"))
            {
                TypeDefinitionCacheService? cacheService = await TryGetInitializedCacheServiceAsync(gtypeFriend);
                if (cacheService is not null && cacheService.Signature.IsUserDefinedClass())
                {
                    // The cast assumes that a user-defined class signature always comes with a
                    // GTypeDefinitionCache.
                    var memberNames = ((GTypeDefinitionCache)cacheService.TypeDefinitionCache).GetMemberFunctionNames();
                    var gtypeRelativeDependencyName = gtypeFriend.MakeRelativeDependencyName();
                    // Member names are qualified by the class's relative name, so they resolve the
                    // same way the class name does.
                    var memberNamesWithDependencyName = memberNames.Select(memberName => gtypeRelativeDependencyName.Add(memberName));
                    allClassMemberNames.AddRange(memberNamesWithDependencyName);
                }
            }

            return allClassMemberNames;
        }
    }
}
