using System;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Describes the directions in which a mutation can be applied.
    /// </summary>
    [Flags]
    public enum MutationAttributes
    {
        /// <summary>
        /// The mutation can be applied forward.
        /// </summary>
        Forward = 1,
        /// <summary>
        /// The mutation can be applied backward.
        /// </summary>
        Backward = 2,
        /// <summary>
        /// The mutation can be applied in both directions.
        /// </summary>
        Bidirectional = Forward | Backward,
        /// <summary>
        /// The mutation belongs to a prerelease version.
        /// </summary>
        Prerelease = 4,
        /// <summary>
        /// The mutation comes with the documentation of what it changes.
        /// </summary>
        DocumentationSupplied = 8,
        /// <summary>
        /// The mutation brings content forward without telling the user that the file was upgraded.
        /// </summary>
        SilentUpgrade = 16,
        /// <summary>
        /// The mutation may find nothing to change: a file without the element it mutates loads as it is.
        /// </summary>
        Optional = 32,

        // The five below are named by 362's control mutations; no part declared them. Like the others they only
        // describe a mutation: nothing reads them.

        /// <summary>
        /// The mutation changes properties the user sees.
        /// </summary>
        MutatesUserVisibleProperties = 64,

        /// <summary>
        /// The mutation changes the data of an object.
        /// </summary>
        MutatesObjectData = 128,

        /// <summary>
        /// The mutated file is written without repeating the namespace declarations.
        /// </summary>
        DoNotPrintNamespaceDeclarations = 256,

        /// <summary>
        /// The mutation brings a file forward past versions it has no mutation for.
        /// </summary>
        FastForwards = 512,

        /// <summary>
        /// The mutated file stays readable by the versions before the mutation only.
        /// </summary>
        BackwardCompatibleOnly = 1024,

        // The seven below are named by 309's mutations; like the others they only describe a mutation.

        /// <summary>
        /// The mutation may be dropped when no namespace version changes.
        /// </summary>
        RemoveWhenNoNamespaceChanged = 2048,

        /// <summary>
        /// The mutation updates stored values.
        /// </summary>
        UpdatesValues = 4096,

        /// <summary>
        /// The mutation applies only to files newer than the version it migrates from.
        /// </summary>
        MigrateWhenNewer = 8192,

        /// <summary>
        /// The mutation adds namespaces to the file.
        /// </summary>
        AddedNamespaces = 16384,

        /// <summary>
        /// The mutation runs after the other mutations of its version.
        /// </summary>
        ApplyLast = 32768,

        /// <summary>
        /// The mutation changes no assembly reference in the file.
        /// </summary>
        NonAssemblyUpdating = 65536,

        /// <summary>
        /// The mutation belongs to a model of computation's schema.
        /// </summary>
        IsMocMutation = 131072,

        // The ten below are named by 351's mutations (the VI model's file upgrades); like the others they only describe
        // a mutation.

        ForwardOnly = 262144,

        IsPersistent = 524288,

        Ignores = 1048576,

        DoesNotSupportSourceFileSaving = 2097152,

        Recursive = 4194304,

        Subdiagram = 8388608,

        KnowsLinkage = 16777216,

        ShouldApplyOnOpen = 33554432,

        SupportsPartialLoading = 67108864,

        IsUnsafe = 134217728,

        // Named by the component editor's mutations (NationalInstruments.MocCommon.Components); like the others they
        // only describe a mutation: a plain or forward mutation (forward), one that breaks backward compatibility
        // (forward only), and four of their own.
        Mutate = Forward,
        MutateForward = Forward,
        BreaksBackward = ForwardOnly,
        IsGenerated = 1 << 28,
        UpdatesWorkspaceModelNamespaces = 1 << 29,
        TopLevel = 1 << 30,
        ForwardCompatible = 1 << 31,

        // Named by 309's license definition move (an element renamed into another XML namespace, which the file then
        // declares): all 32 bits are taken, so it is the flag of a mutation that adds namespaces.
        MovedToNewNamespace = AddedNamespaces,

        // Named by the system designer's catalog item removal, a mutation that never mutates back and is kept so that
        // projects saved with it are read: a forward mutation.
        SaveIntroduced = Forward,

        // Named by the system designer's module alias mutation; all 32 bits are taken and nothing reads it: no flag of its own.
        CompactOnConversion = 0,

        // Named by the PXI system model's namespace mutations (AdvancedOnly) and the shared-library document's upgrade mutations
        // (RunOnceMutation, which only mutate forward); all 32 bits are taken and nothing reads them: no flags of their own.
        AdvancedOnly = 0,
        RunOnceMutation = 0,

        // Named by the web target's system model mutations (a mutation kept to the line of versions it was made on); all 32 bits
        // are taken and nothing reads it: no flag of its own.
        MutateOnThisBranchOnly = 0,

        // Named by the remote target's namespace schema (attribute renames that apply across the whole file); all 32 bits are
        // taken and nothing reads it: no flag of its own.
        Global = 0,

        // Named by the data-communications TCP/UDP mutations (258); all 32 bits are taken and nothing reads it: no flag of its own.
        RequireMutationInWhenMajorVersionChange = 0,

        // Named by 371's value-per-pulse attribute renames; all 32 bits are taken and nothing reads it: no flag of its own.
        KeepOldIfValueEqualsDefault = 0,

        // Named by the external code's obsolete namespace schema (its namespace rename); all 32 bits are taken and nothing
        // reads it: no flag of its own.
        RewriteFileOnLoad = 0,

        // Named by 371's namespace schema for mutations of values the running task takes; all 32 bits are taken and nothing
        // reads it: no flag of its own.
        AffectsTunable = 0,
    }
}
