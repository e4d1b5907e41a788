/*
 * Converts a classic class file into a class type definition in the target model. The work runs in
 * phases. ConvertSignatureDefinitionBeforeLinkerUpdates must run first: it fetches the definition,
 * sets base class, friends, member settings and properties, and converts the private-data type,
 * storing the definition, the conversion context and the wrapper in fields that the later phases
 * read. ConvertSignatureDefinitionAfterLinkerUpdates re-checks the base class and, only when the
 * private-data type converted, traverses the private-data front panel into the default control.
 * ConvertInternalAsync copies class-level flags and lays out the front panel. Unresolved
 * dependencies and unsupported items are reported to the entry's error log.
 */
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon.SourceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using UniqueNameHelpers = NationalInstruments.Core.UniqueNameHelpers;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// ClassConverter provides Class conversion functionality
    /// </summary>
    public class ClassConverter : DefinitionGeneratingConverter, ISignatureDefinitionConverter, IConvertedProjectItemContainer
    {
        #region Converter properties

        /// <summary>
        /// Key to use for the new BindingTarget.BaseType
        /// </summary>
        /// <value>The key</value>
        public override BindingKeyword NextGenModelDefinitionType { get { return (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition";} }

        #endregion

        /// <summary>
        /// Null until ConvertSignatureDefinitionBeforeLinkerUpdates assigns it; most other methods
        /// dereference it, so they depend on that phase having run first.
        /// </summary>
        private GTypeDefinition _typeDefinition;
        private readonly IMessageLog _errorLog;
        /// <summary>
        /// Obtained with an `as` cast, so it is null when the classic file is not a ClassFile;
        /// every later method assumes it is set.
        /// </summary>
        private readonly ClassFile _classicClass;    
        /// <summary>
        /// Maps each classic property to its final, unique target name. MakeMemberNamesUnique fills
        /// it, ConvertProperties reads it with the indexer and TryGetConvertedPropertyName looks
        /// names up in it.
        /// </summary>
        private readonly Dictionary<ClassProperty, string> _convertedPropertyNames = new Dictionary<ClassProperty, string>();
        /// <summary>
        /// Set only when SetTypedefUnderlyingType sees a successful type conversion; it gates the
        /// front panel traversal in ConvertSignatureDefinitionAfterLinkerUpdates.
        /// </summary>
        private bool _underlyingTypeConvertedSuccessfully;
        /// <summary>
        /// Built in the first signature phase and reused by the heap traversal and default-value
        /// setup after linker updates.
        /// </summary>
        private BasicObjectConversionContext _conversionContext;
        private NextGenDefinition _nextGenTypeDefinition;

        /// <summary>
        /// Initializes a new ClassConverter for the given conversion entry.
        /// </summary>
        public ClassConverter(ICompositionHost host, ConversionEntry entry)
            : base(host, entry)
        {
            _errorLog = entry.ErrorLog;
            _classicClass = ClassicFile as ClassFile;
        }

        /// <summary>
        /// Converts the signature-related aspects of the classic contents into envoy's signature. Converters are expected to create NingenNextGen entities and populate their signatures.
        /// </summary>
        /// <returns>A task that signals when this converter has completed its signature-related work.</returns>
        public async Task ConvertSignatureDefinitionBeforeLinkerUpdates()
        {
            // The class is first based on the common object type in its own transaction;
            // ConvertBaseClass then replaces that base when a parent class resolves.
            _typeDefinition = GetDefinition<GTypeDefinition>();
            using (IActiveTransaction transaction = _typeDefinition.TransactionManager.BeginTransaction("Make type definition a class", TransactionPurpose.PurposeDoesNotMatterNotMissable))
            {
                _typeDefinition.BaseTypeQualifiedName = TargetCommonTypes.GObjectQualifiedName;
                transaction.Commit();
            }

            // Order matters: MakeMemberNamesUnique must run before ConvertProperties, which
            // indexes the name map and would throw for any property without an entry.
            ConvertBaseClass();
            ConvertFriends();
            MakeMemberNamesUnique();
            ConvertMembers();
            ConvertProperties();


            var customControl = _classicClass.PrivateDataCustomControl;
            _nextGenTypeDefinition = new NextGenDefinition(_typeDefinition, Host);
            
            // The context wraps the private-data custom control and this converter, and is shared
            // by both the type conversion below and the later front panel traversal.
            _conversionContext = new BasicObjectConversionContext(
                Host,
                ConversionEntry.PrimaryPackage.Project,
                customControl,
                _nextGenTypeDefinition,
                this,
                null,
                null,
                new TwoColumnControlPositioner(200f), null);

            // The underlying type comes from the front panel controller's data display when there
            // is one, else from the full-resolution conversion. If neither exists,
            // SetTypedefUnderlyingType is not called, the success flag stays false and the later
            // traversal is skipped.
            if (customControl.FrontPanelController != null)
            {
                SetTypedefUnderlyingType(await _conversionContext.ValueConversionContext.ConvertTypeAsync(customControl.FrontPanelController.DataDisplay));
            }
            else if (customControl.UnderlyingTypeFullResolutionConversion != null)
            {
                TypeConversionResult typeConversionResult = await _classicClass.PrivateDataCustomControl.UnderlyingTypeFullResolutionConversion.ConvertTypeAsync(ConversionEntry);

                SetTypedefUnderlyingType(typeConversionResult);
            }
            // Edits made above are synchronized across linked contexts before this phase reports
            // completion.
            await SynchronizeEditsAcrossLinkedContextsAsync();
        }

        /// <summary>
        /// Performs any necessary conversion, other than signature conversion.
        /// </summary>
        protected override Task ConvertInternalAsync()
        {
            // Copies the three class-level reference and override flags in one transaction; relies
            // on _typeDefinition from the first signature phase.
            using (IActiveTransaction transaction = _typeDefinition.TransactionManager.BeginTransaction("Convert class properties", TransactionPurpose.PurposeDoesNotMatterNotMissable))
            {
                _typeDefinition.TransferOverrides = _classicClass.TransferAllMustOverrideProperties;
                _typeDefinition.RestrictReferencesOfThisClassType = _classicClass.RestrictReferencesOfThisClassType;
                _typeDefinition.RestrictReferencesOfDerivedTypes = _classicClass.RestrictReferencesOfDerivedTypes;
                transaction.Commit();
            }
            // Auto layout runs after the flags are committed, using the layout context of the
            // wrapper built in the first signature phase.
            _nextGenTypeDefinition.AutoLayoutContext.DoFrontPanelAutoLayout(TransactionPurpose.PurposeDoesNotMatterNotMissable);

            // All work here is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Pairs the relative dependency name of a member's converter with the member function
        /// found for it; the member function may be null when none matched.
        /// </summary>
        private class MemberDataTuple : Tuple<QualifiedName, TypeDefinitionMemberFunction>
        {
            public MemberDataTuple(QualifiedName name, TypeDefinitionMemberFunction memberDefinition)
                : base(name, memberDefinition)
            {
            }

            public QualifiedName MemberName
            {
                get { return Item1; }
            }

            public TypeDefinitionMemberFunction MemberDefinition
            {
                get { return Item2; }
            }
        }

        /// <summary>
        /// Maps the classic access scope onto the target scope one to one; a value outside the four
        /// listed falls through to Community, which ConfigureAccessScope may then turn into Public.
        /// </summary>
        private NIAccessScope FromAccessScope(Classic.FileTypes.ClassFiles.AccessScope scope)
        {
            switch (scope)
            {
                case Classic.FileTypes.ClassFiles.AccessScope.Public:
                    return NIAccessScope.Public;

                case Classic.FileTypes.ClassFiles.AccessScope.Protected:
                    return NIAccessScope.Protected;

                case Classic.FileTypes.ClassFiles.AccessScope.Private:
                    return NIAccessScope.Private;

                case Classic.FileTypes.ClassFiles.AccessScope.Community:
                    return NIAccessScope.Community;
            }
            return NIAccessScope.Community;
        }

        /// <summary>
        /// Resolves the parent class dependency to an envoy name and uses it as the base type. With
        /// no parent the base is the common object type; with a parent that has no target, no envoy
        /// service or an empty envoy name, the base also falls back to that type and
        /// ClassBaseClassNotFound is logged.
        /// </summary>
        private void ConvertBaseClass()
        {
            using (IActiveTransaction transaction = _typeDefinition.TransactionManager.BeginTransaction("Add base class to class definition", TransactionPurpose.PurposeDoesNotMatterNotMissable))
            {
                var parentClassPath = _classicClass.ParentClassNameDependency;
                if (parentClassPath != null)
                {
                    var dependencyTarget = ConversionEntry.FindDependencyTarget(parentClassPath);
                    // The null-conditional call leaves envoyDependency null when the dependency
                    // target is not found, which leads to the fallback branch.
                    var envoyDependency = dependencyTarget?.QueryService<IEnvoyDependencyTarget>().FirstOrDefault();
                    QualifiedName baseClassEnvoyName = QualifiedName.Empty;
                    if (envoyDependency != null)
                    {
                        baseClassEnvoyName = envoyDependency.EnvoyRelativeDependencyName;
                    }

                    if (!baseClassEnvoyName.IsEmpty)
                    {
                        _typeDefinition.BaseTypeQualifiedName = baseClassEnvoyName;
                    }
                    else
                    {
                        _typeDefinition.BaseTypeQualifiedName = TargetCommonTypes.GObjectQualifiedName;
                        _errorLog.LogMessage(ConversionMessageFactory.ClassBaseClassNotFound(LVPathHelper.GetFileName(_classicClass.Path), LVPathHelper.GetFileName(_classicClass.ParentClassLinkRef.Path)));
                    }
                }
                else
                {
                    _typeDefinition.BaseTypeQualifiedName = TargetCommonTypes.GObjectQualifiedName;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Adds each friend that resolves to an envoy name to the definition, all inside one
        /// transaction.
        /// </summary>
        private void ConvertFriends()
        {
            using (var transaction = _typeDefinition.TransactionManager.BeginTransaction("Add friend classes", TransactionPurpose.PurposeDoesNotMatterNotMissable))
            {
                foreach (var friendDependency in _classicClass.FriendDependencies)
                {
                    var friendName = ((QualifiedNameDependencyIdentifier)friendDependency.DependencyIdentifier).DependencyName;
                    // Only names whose last segment ends in ".lvclass" or ".vi" are looked up; the
                    // ordinal comparison is case-sensitive, so a name ending in ".VI" is logged as
                    // not supported.
                    if (friendName.Last.EndsWith(".lvclass", StringComparison.Ordinal) || friendName.Last.EndsWith(".vi", StringComparison.Ordinal))
                    {
                        // Targets whose dependency name equals the friend name are grouped by
                        // target entry and the first of each group is taken, so a friend is added
                        // once per distinct entry. If no target matches, nothing is added and
                        // nothing is logged.
                        foreach (var dependencyTarget in ConversionEntry.DependencyTargets.OfType<ConversionEntryDependencyTarget>()
                            .Where(t => ((QualifiedNameDependencyIdentifier)t.Dependency.DependencyIdentifier).DependencyName == friendName)
                            .GroupBy(t => t.TargetEntry)
                            .Select(groups => groups.FirstOrDefault())
                        )
                        {
                            var envoyDependency = dependencyTarget?.QueryService<IEnvoyDependencyTarget>().FirstOrDefault();
                            // A target with an envoy name adds the friend and skips the error; one
                            // without it logs ClassFriendClassNotFound for that target.
                            if (envoyDependency != null && !envoyDependency.EnvoyRelativeDependencyName.IsEmpty)
                            {
                                _typeDefinition.AddFriend(envoyDependency.EnvoyRelativeDependencyName);
                                continue;
                            }
                            _errorLog.LogMessage(ConversionMessageFactory.ClassFriendClassNotFound(LVPathHelper.GetFileName(_classicClass.Path), friendName.Last));
                        }
                    }
                    else
                    {
                        _errorLog.LogMessage(ConversionMessageFactory.ClassFriendNotSupported(LVPathHelper.GetFileName(_classicClass.Path), friendName.Last));
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Builds _convertedPropertyNames in three passes. First the names of the class members
        /// (last segment, extension dropped) are reserved. Then each property whose desired name is
        /// still free keeps it. Finally the remaining properties get names from CreateUniqueName
        /// against everything reserved so far. Example: member "Foo.vi" reserves "Foo", so property
        /// "Bar" keeps its name in pass two while property "Foo" is renamed in pass three.
        /// </summary>
        private void MakeMemberNamesUnique()
        {
            var propertyNameList = new List<string>();

            // check if any member names conflict with property names
            foreach (var member in _classicClass.Members)
            {
                // Only the first member data found for a member is used to reserve its name.
                var memberTuple = FindAllMemberData(member).FirstOrDefault();
                if (memberTuple != null)
                {
                    var memberName = memberTuple.MemberName;
                    propertyNameList.Add(LongPath.GetFileNameWithoutExtension(memberName.Last));
                }
            }

            // first create unique names for all properties that do not map to a member
            foreach (var property in _classicClass.Properties)
            {
                string desiredTargetPropertyName = GetDesiredPropertyName(property);

                // When two properties want the same name, the first one in list order keeps it and
                // the other is renamed in the next pass.
                if (!propertyNameList.Contains(desiredTargetPropertyName))
                {
                    propertyNameList.Add(desiredTargetPropertyName);
                    _convertedPropertyNames.Add(property, desiredTargetPropertyName);                    
                }
            }

            // fix up remaining property names, if necessary
            foreach (var property in _classicClass.Properties)
            {
                // Only properties that were not named in the previous pass are handled, so names
                // given there are never changed.
                if (_convertedPropertyNames.ContainsKey(property) == false)
                {
                    string desiredTargetPropertyName = GetDesiredPropertyName(property);
                    var uniqueName = UniqueNameHelpers.CreateUniqueName(propertyNameList, desiredTargetPropertyName);
                    propertyNameList.Add(uniqueName);
                    _convertedPropertyNames.Add(property, uniqueName);
                }
            }
        }

        /// <summary>
        /// Uses the property name from the class's input mapping when one exists, else the
        /// property's LongName.
        /// </summary>
        private string GetDesiredPropertyName(ClassProperty property)
        {
            PropertyNameTarget propertyNameTarget;
            if (_classicClass.TryFindClassPropertyMappingForInputMapping(property, out propertyNameTarget) == false)
            {
                return property.LongName;
            }

            return propertyNameTarget.PropertyName;
        }

        /// <summary>
        /// Lazy iterator: it yields nothing when the member path does not resolve. Otherwise it
        /// yields one tuple for each child entry whose disk path equals the resolved path and whose
        /// converter is a DefinitionGeneratingConverter. The member function is looked up at
        /// enumeration time by a target ending with the converter's relative name.
        /// </summary>
        private IEnumerable<MemberDataTuple> FindAllMemberData(ClassMember member)
        {
            LVPath resolvedMemberPath;
            if (_classicClass.TryResolvePath(member.Path, out resolvedMemberPath))
            {
                IEnumerable<ConversionEntry> matchingEntries = ConversionEntry.Children.Where(entry => entry.ClassicFileDiskPath == resolvedMemberPath);
                foreach (var entry in matchingEntries)
                {
                    var converter = entry?.Converter as DefinitionGeneratingConverter;
                    if (converter != null)
                    {
                        var relativeName = converter.RelativeDependencyName;
                        // Note: FirstOrDefault is enough here since we are not dealing with overloads in class yet.
                        var memberDefinition = _typeDefinition.MemberFunctions.FirstOrDefault(m => m.Target.EndsWith(converter.RelativeDependencyName));
                        var memberTuple = new MemberDataTuple(relativeName, memberDefinition);
                        yield return memberTuple;
                    }
                }
            }
        }

        /// <summary>
        /// Configures every classic member in a single transaction, so all settings are committed
        /// together.
        /// </summary>
        private void ConvertMembers()
        {
            using (var transaction = _typeDefinition.TransactionManager.BeginTransaction("Configure class members", TransactionPurpose.PurposeDoesNotMatterNotMissable))
            {
                foreach (ClassMember member in _classicClass.Members)
                {
                    FindMatchingMemberDefinitionsAndConfigureSettings(member);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// For each matching member definition, copies access scope, MustOverride and
        /// MustCallParent; each tuple without a definition logs ClassMemberNotFound with its name.
        /// </summary>
        private void FindMatchingMemberDefinitionsAndConfigureSettings(ClassMember member)
        {
            var memberTuples = FindAllMemberData(member);
            foreach (var memberTuple in memberTuples)
            {
                var memberDefinition = memberTuple.MemberDefinition;
                var memberName = memberTuple.MemberName;

                if (memberDefinition != null)
                {
                    ConfigureAccessScope(memberDefinition, member, memberName);
                    memberDefinition.MustOverride = member.MustOverride;
                    memberDefinition.OverridesMustCallParent = member.MustCallParent;
                }
                else
                {
                    string errorString = string.Format(CultureInfo.InvariantCulture, "Expected to find a member definition for {0}, but didn't.", memberName.ToString());
                    _errorLog.LogMessage(ConversionMessageFactory.ClassMemberNotFound(memberName.ToString()));
                }
            }
        }

        private void ConfigureAccessScope(TypeDefinitionMemberFunction memberDefinition, ClassMember member, QualifiedName memberName)
        {
            // Unlisted classic scopes arrive here already mapped to Community and so follow the
            // same rule.
            var accessScope = FromAccessScope(member.Scope);

            // If Friends&Community is set and the FF to use it is disabled, mimic LV24, and make Friends&Community act like a Public.
            if (accessScope == NIAccessScope.Community && !NationalInstruments.FeatureToggles.MocCommonFeatureToggles.IsFriendsAndCommunityAccessScopeEnabled)
            {
                accessScope = NIAccessScope.Public;
                _errorLog.LogMessage(ConversionMessageFactory.CommunityAccessScopeNotSupported(memberName.ToString()));
            }

            memberDefinition.AccessScope = accessScope;
        }

        /// <summary>
        /// Adds one member property per classic property under its unique name and attaches the
        /// reader and writer member functions as accessors.
        /// </summary>
        private void ConvertProperties()
        {
            using (IActiveTransaction transaction = _typeDefinition.TransactionManager.BeginTransaction("Configure class properties", TransactionPurpose.PurposeDoesNotMatterNotMissable))
            {
                foreach (ClassProperty property in _classicClass.Properties)
                {
                    // The indexer throws when MakeMemberNamesUnique has not produced an entry for
                    // this property.
                    string convertedPropertyName = _convertedPropertyNames[property];
                    TypeDefinitionMemberProperty typeDefPropertyDefinition = _typeDefinition.AddMemberProperty(convertedPropertyName);

                    // NOTE: The readers and writers will be what actually has the scope
                    //  setting on it, as they are part of the interface. So the property
                    //  itself will always be public.
                    if (property.Reader != null)
                    {
                        AddAccessorToProperty(typeDefPropertyDefinition, property.Reader);
                    }

                    if (property.Writer != null)
                    {
                        AddAccessorToProperty(typeDefPropertyDefinition, property.Writer);
                    }

                    // Compares against LongName, so a property that takes a different name from
                    // the input mapping is reported as renamed even without a name conflict.
                    if (property.LongName != convertedPropertyName)
                    {
                        _errorLog.LogMessage(ConversionMessageFactory.ClassPropertyRenamed(property.LongName, LVPathHelper.GetFileName(_classicClass.Path), convertedPropertyName));
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Attaches the first member function found for the accessor member; when none is found,
        /// ClassMemberNotFound is logged, using an empty name if no member data was found at all.
        /// </summary>
        private void AddAccessorToProperty(TypeDefinitionMemberProperty property, ClassMember accessorMember)
        {
            // Note: FirstOrDefault is enough here since we are not dealing with overloads in class yet.
            MemberDataTuple memberDataTuple = FindAllMemberData(accessorMember).FirstOrDefault();
            var memberDefinition = memberDataTuple?.MemberDefinition;
            var memberName = memberDataTuple?.MemberName ?? QualifiedName.Empty;
            if (memberDefinition != null)
            {
                property.AddAccessor(memberDefinition);
            }
            else
            {
                var conversionLog = Host.GetSharedExportedValue<ConversionLogManager>();
                _errorLog.LogMessage(ConversionMessageFactory.ClassMemberNotFound(memberName.ToString()));                
            }
        }

        /// <summary>
        /// The converted type is stored even when conversion fails.
        /// </summary>
        private void SetTypedefUnderlyingType(TypeConversionResult typeConversionResult)
        {
            using (IActiveTransaction transaction = _typeDefinition.TransactionManager.BeginConversionTransaction("Set class private data type"))
            {
                _typeDefinition.UnderlyingType = typeConversionResult.ConvertedType;
                transaction.Commit();
            }

            // On failure a default control definition is created for whatever underlying type was
            // stored, and the success flag stays false.
            if (!typeConversionResult.Success)
            {
                _errorLog.LogMessage(ConversionMessageFactory.ClassPrivateDataTypeNotSupported(LVPathHelper.GetFileName(ClassicFile.Path)));
                ConversionEventSource.Log.ErrorOccurredInTypeConverter(ClassicFile.Path, typeConversionResult.Errors);

                // we couldn't convert the private data, so create a default control definition instead
                using (IActiveTransaction transaction = _typeDefinition.TransactionManager.BeginConversionTransaction("Create default control definition"))
                {
                    _typeDefinition.DefaultControl.CreateControlDefinitionForType(_typeDefinition.UnderlyingType, _errorLog);
                    transaction.Commit();
                }
            }
            else
            {
                _underlyingTypeConvertedSuccessfully = true;
            }
        }

        /// <summary>
        /// Links up class member definitions to type property getters/setters by resolving the
        /// friendly source names to envoy names.
        /// </summary>
        public async Task ConvertSignatureDefinitionAfterLinkerUpdates()
        {
            // After linker updates the parent class is checked again, this time requiring an envoy
            // with a stable signature; a failure only logs ClassBaseClassNotFound and leaves the
            // base type unchanged.
            var parentClassPath = _classicClass.ParentClassNameDependency;
            if (parentClassPath != null)
            {
                var dependencyTarget = ConversionEntry.FindDependencyTarget(parentClassPath);
                var envoyDependency = dependencyTarget?.QueryService<IEnvoySignatureDependencyTarget>().FirstOrDefault();
                if (envoyDependency == null || await envoyDependency.GetEnvoyWithStableSignatureAsync() == null)
                {
                    _errorLog.LogMessage(ConversionMessageFactory.ClassBaseClassNotFound(LVPathHelper.GetFileName(_classicClass.Path),
                        LVPathHelper.GetFileName(_classicClass.ParentClassLinkRef.Path)));
                }
            }

            // Runs only when the private-data type converted, so the traversal always has a valid
            // data type for the default control.
            if (_underlyingTypeConvertedSuccessfully)
            {
                var customControl = _classicClass.PrivateDataCustomControl;
                var dataType = _typeDefinition.UnderlyingType;
                // The front panel layout control is pushed before the heap traversal and popped
                // after it, so the controls produced by the traversal are placed on that layout.
                _nextGenTypeDefinition.PushLayoutControl(_nextGenTypeDefinition.FrontPanelLayoutControl);
                _nextGenTypeDefinition.ControlDefinitionControlContext = new ControlDefinitionControlContext(_typeDefinition.DefaultControl,
                    ConversionEntry.ErrorLog, dataType);
                await BasicObjectHeapTraverser.TraverseAsync(customControl.FrontPanel, _conversionContext);
                _nextGenTypeDefinition.PopLayoutControl();
                // The default data value is configured after the traversal has built the controls
                // from the same front panel.
                await TypeDefinitionConversionExtensions.ConfigureDefaultDataValueForTypeDefinitionWithFrontPanelAsync(_conversionContext, customControl.FrontPanel, _typeDefinition);

                // If the type definition's default control has any control associations, we need to wait for the pending changes to be synchronized before we allow
                // other converters to take a dependency on the default control.
                await _typeDefinition.DefaultControl.WaitForAllPendingExportsChangedNotificationsAsync();
            }
        }


        #region IConvertedProjectItemContainer Implementation

#pragma warning disable 419
        /// <summary>
        /// This is called by the runner to add a child project item
        /// </summary>
        /// <param name="target">Target scope</param>
        /// <param name="childEntry">Child conversion entry</param>
        /// <param name="fileType">File type</param>
        /// <returns>Newly created file envoy</returns>
        public Envoy CreateChildEnvoy(ITargetScopeService target, ConversionEntry childEntry, IFileType fileType)
        {
            // The cast throws if the target's reference definition is not a GTypeDefinition.
            var classTypeDefinition = (GTypeDefinition)FindEnvoy(target).ReferenceDefinition;

            // An envoy already named with the child's file name is reused, so repeated calls for
            // the same child return the same envoy.
            Envoy member =
                classTypeDefinition.Scope.Envoys.FirstOrDefault(
                    e => e.Name.Last == childEntry.NextGenFileName);

            if (member == null)
            {
                // A new file is added in its own transaction, after which all transactions on the
                // scope's transaction manager are discarded.
                using (IActiveTransaction transaction = classTypeDefinition.Scope.TransactionManager.BeginTransaction("Add member", TransactionPurpose.PurposeDoesNotMatterNotMissable))
                {
                    member = childEntry.AddNewFile(childEntry.NextGenFileName, fileType, classTypeDefinition.Scope);
                    transaction.Commit();
                }
                classTypeDefinition.Scope.TransactionManager.DiscardAllTransactions();
            }

            return member;
        }

#pragma warning restore 419

        #endregion

        /// <summary>
        /// Finds the classic property by full name and returns its converted name. It returns false
        /// with a null output when no property matches or when no converted name has been recorded
        /// for it.
        /// </summary>
        internal bool TryGetConvertedPropertyName(QualifiedName propertyName, out string convertedPropertyName)
        {
            convertedPropertyName = null;
            var classProperty = _classicClass.Properties.FirstOrDefault(p => p.FullName == propertyName);
            return classProperty != null && _convertedPropertyNames.TryGetValue(classProperty, out convertedPropertyName);
        }


    }
}
