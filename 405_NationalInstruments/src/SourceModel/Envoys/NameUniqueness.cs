namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// How unique the name of a new envoy must be.
    /// </summary>
    public enum NameUniqueness
    {
        /// <summary>The name need not be unique.</summary>
        None,

        /// <summary>The name must be unique among the envoys of its scope.</summary>
        LocalToScope,

        /// <summary>The name must be unique in the whole project.</summary>
        GloballyUnique,
        /// <summary>The name the type definition helpers use for <see cref="LocalToScope"/>: unique in the new envoy's
        /// context.</summary>
        RequireContextUnique = LocalToScope,
        // The names 259/390's component editor uses: unique among the envoys of the scope (parent envoy, namespace,
        // descendants, across envoy types, made unique by a generated name), or in the whole project (a global source file).
        Envoy = LocalToScope,
        InParentEnvoy = LocalToScope,
        Descendant = LocalToScope,
        AcrossEnvoyTypes = LocalToScope,
        NamespaceScope = LocalToScope,
        Element = LocalToScope,
        Unique = LocalToScope,
        Distinct = LocalToScope,
        Strict = LocalToScope,
        ForceUniquenessByGeneratingUniqueName = LocalToScope,
        GlobalSourceFile = GloballyUnique,
        /// <summary>The name 351's rcx repository gives a resource class library's file: <see cref="GloballyUnique"/>.</summary>
        UniqueForProject = GloballyUnique,
        /// <summary>The name 309's class editor uses for a new member file whose name is changed when the folder
        /// already holds one of that name: <see cref="LocalToScope"/>.</summary>
        ModifyIfNotUnique = LocalToScope,
        /// <summary>The name 351's class member creator uses for a member file added beside its class's file, made unique
        /// among the files there: <see cref="LocalToScope"/>.</summary>
        Physical = LocalToScope,

        /// <summary>The names 341's system model uses for a name unique among the scope's (its children's, its
        /// siblings', by name and type or by storage path): <see cref="LocalToScope"/>.</summary>
        ScopeAndStoragePath = LocalToScope,
        Children = LocalToScope,
        Sibling = LocalToScope,
        NameAndModelDefinitionType = LocalToScope,
    }
}
