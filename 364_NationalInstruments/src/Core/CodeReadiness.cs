namespace NationalInstruments.Core
{
    /// <summary>
    /// How far along a feature is; a feature is shown to users whose readiness level admits it. The order runs
    /// from most ready to least (CodeReadinessSupport.AllowReadiness admits the levels at or below the current
    /// one), and the zero value, the unset default, is production-ready code.
    /// </summary>
    public enum CodeReadiness
    {
        Release = 0,

        // Named by PanelCommon's feature toggles: a release candidate, a little less ready than a release and more than a prerelease.
        RC1,

        PreRelease,
        Explore,
        Incomplete,

        // The levels that NationalInstruments.PlatformFramework's feature toggles and parts name; less ready than the above.
        NeedsReview,
        Development,
        Internal,

        // Named by PlatformFramework's auto layout (AutoLayoutCodeReadiness): code still under review.
        CodeReview,
        Checkin,

        // Named by PackageManagement's feature toggles: an exploratory spike, the least ready level.
        Spike,

        // Named by PanelRuntime's feature toggles: released to some users ahead of the others.
        StagedRelease,

        // Named by the controls runtime: Audited, code that has passed review; Prototype, a prototype (its feature toggles).
        Audited,
        Prototype,

        // Named by PanelCommon's feature toggles: a feature that is switched off.
        Inactive,

        // Named by PlatformFramework's designer context palette: the layout of the diagram around a node placed from a
        // terminal's palette.
        InitializedFromDefaults,

        // Named by the compiler's feature toggles (NationalInstruments.Compiler): unfinished and internal code, as the
        // levels above name it, and two features of its type rules still in development.
        Unfinished = Incomplete,
        InternalAdvanced = Internal,
        RealNumericScalarStrategy,
        CompilerSupport_TypesAndMethods_ScalarArrayTimestampSupported,

        // Named by the hierarchy viewer's feature toggles (and parts' CodeReadiness metadata): Stable, production-ready
        // code (a release); Dormant, a feature that is switched off.
        Stable = Release,
        Dormant = Inactive,

        // Named by the component editor (NationalInstruments.MocCommon.Components): Production and GA, production-ready,
        // generally available code (a release); Beta, a prerelease; Alpha, exploratory code before it; Experimental, an
        // exploratory spike; Restricted, internal code; Untested, code not yet tested; FrameworkFoundation, framework
        // groundwork not shown to users.
        Production = Release,
        GA = Release,
        Beta = PreRelease,
        Alpha = Explore,
        Experimental = Spike,
        Restricted = Internal,
        Untested = InitializedFromDefaults + 1,
        FrameworkFoundation = InitializedFromDefaults + 2,

        // Named by 362's feature toggles: Dev, code in development; Preview, a prerelease shown to users.
        Dev = Development,
        Preview = PreRelease,
        // Named by the system designer (NationalInstruments.SystemDesigner): Released, a feature toggle's released code;
        // Ready, the readiness its document types are shown at; both production-ready code (a release).
        Released = Release,
        Ready = Release,

        // Named by the VI model (NationalInstruments.VI): Complete, a finished feature's code (a release); PreAlpha,
        // code before Alpha's exploratory stage (an exploratory spike).
        Complete = Release,
        PreAlpha = Spike,

        // Named by the comparison's type definition compare engine: ready, with a few changes still to come (a
        // release candidate).
        ReadyWithChanges = RC1,

        // Named by the common model's feature toggles (NationalInstruments.MocCommon): UserPreviewSoftware, a prerelease
        // shown to users; UserPreviewSoftwareOpportunistic, one shown when the chance comes, before it (exploratory code);
        // Investigation, an exploratory spike; ForShipping, production-ready code (a release); Obsolete, a feature that is
        // switched off; DataHungry, a level of its own, the least ready.
        UserPreviewSoftware = PreRelease,
        UserPreviewSoftwareOpportunistic = Explore,
        Investigation = Spike,
        ForShipping = Release,
        Obsolete = Inactive,
        DataHungry = InitializedFromDefaults + 3,

        // Named by the distributions' early-access check (beside the early-access licence): a level of its own, past
        // every other, so that no readiness level the tree sets admits it.
        EarlyAccess = InitializedFromDefaults + 4,

        // Named by the remote native target's feature toggles: InProgress, code in development; RD2 and RD3, levels of
        // their own (no declared level is known to mean them).
        InProgress = Development,
        RD2 = InitializedFromDefaults + 5,
        RD3 = InitializedFromDefaults + 6,

        // Named by the VI diagram control's disk drop (381): a level of its own (no declared level is known to mean it).
        ShellTest = InitializedFromDefaults + 7,

        // Named by the MATLAB node's composition cache (014: CanEditInProjectAtReadiness, UserCreatableAtReadiness): a level
        // of its own, past every other, so that no readiness level the tree sets admits it.
        Never = InitializedFromDefaults + 8,

        // Named by the conversion tool's start (enableUI = !AllowReadiness(UI)): a level of its own, past every other, so
        // that no readiness level the tree sets admits it and the tool starts with its window and licence checks.
        UI = InitializedFromDefaults + 9,

        // Named by the HTML VI's feature toggles: a retired feature, switched off.
        Retired = Inactive,

        // Named by the data-communications nodes (258): RunOnce, the readiness at which the endpoint read/write nodes' state
        // output takes the endpoint state type; Feature03, the readiness that offers the I/O variables toggle. Levels of their
        // own (no declared level is known to mean them), past every other, so that no readiness level the tree sets admits them.
        RunOnce = InitializedFromDefaults + 10,
        Feature03 = InitializedFromDefaults + 11,

        // Named by the web target's create-item rules (260: shared libraries are offered under the browser target at this
        // readiness): a level of its own (no declared level is known to mean it), past every other, so that no readiness
        // level the tree sets admits it.
        ReadOnly = InitializedFromDefaults + 12,

        // Named by the text-code definition (267: a feature it offers only at this readiness): a level of its own (no declared
        // level is known to mean it), past every other, so that no readiness level the tree sets admits it.
        PluginCapable = InitializedFromDefaults + 13,

        // Named by the data-communications nodes (258): the readiness levels at which their tag, message and endpoint
        // nodes offer further terminals and behaviour. Levels of their own (no declared level is known to mean them), past
        // every other, so that no readiness level the tree sets admits them.
        Advanced = InitializedFromDefaults + 14,
        Node = InitializedFromDefaults + 15,
        MessagePluginArchitecture = InitializedFromDefaults + 16,
        Internal_ModifiedLabVIEW = InitializedFromDefaults + 17,
        Discouraged = InitializedFromDefaults + 18,
        Future = InitializedFromDefaults + 19,
        Conditionally = InitializedFromDefaults + 20,
        StateVariables = InitializedFromDefaults + 21,
        PreviewSafe = InitializedFromDefaults + 22,

        // Named by the HTML controls' factory (219: the opaque refnum control's level): a level of its own (no declared level
        // is known to mean it), past every other, so that no readiness level the tree sets admits it.
        DetonatingHorse = InitializedFromDefaults + 23,

        // Named by the native target's .NET method call (316: its part's readiness, DataTypes | Deployment): levels of their
        // own (no declared level is known to mean them), past every other, so that no readiness level the tree sets admits them.
        DataTypes = InitializedFromDefaults + 24,
        Deployment = InitializedFromDefaults + 25,

        // Named by the VI edit options page (351: it shows the subVI panel layout options at this readiness): a level of its
        // own (no declared level is known to mean it), past every other, so that no readiness level the tree sets admits it.
        Functional = InitializedFromDefaults + 26,

        // Named by the data-communications type provider (258): no readiness level set, the unset default (a release).
        None = Release,

        // Named by the conversion tool (133): All, the level that admits every other; AllIncomplete, every level up to
        // incomplete code; Classic and Next, the readiness its two feature set providers are chosen by. Levels of their
        // own (no declared level is known to mean All, Classic or Next), past every other.
        All = InitializedFromDefaults + 27,
        AllIncomplete = Incomplete,
        Classic = InitializedFromDefaults + 28,
        Next = InitializedFromDefaults + 29,
        // Named by the conversion's readiness constants (ConversionCodeReadiness): Partial, a conversion done in part;
        // Broken, one known not to work. Their places are not in the tree: the next free values.
        Partial,
        Broken,
    }
}
