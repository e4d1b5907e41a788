namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The purpose of a transaction, which decides whether it is undoable and whether it dirties its file.
    /// </summary>
    public enum TransactionPurpose
    {
        /// <summary>A user's edit: undoable, and it dirties the file.</summary>
        User,

        /// <summary>A user's edit that does not dirty the file (selection, view state).</summary>
        UserNonDirtying,

        /// <summary>A change that is not the user's: not on the undo stack.</summary>
        NonUser,

        /// <summary>A refactoring of the files of a project (their names and places), not of their contents.</summary>
        RefactorFileSystem,

        /// <summary>A change that destroys what stands outside the model (files deleted or rewritten): it dirties the
        /// file but can't be undone, so it is not on the undo stack.</summary>
        DestructiveChange,

        /// <summary>The binding of an envoy to its file (a reference to a file made or remade): it dirties the
        /// project but is not on the undo stack.</summary>
        BindingToFile,

        /// <summary>A user change made during an interactive transaction (a drag), collated into it: on its own it is
        /// a user transaction.</summary>
        CollatedUserActivity,

        /// <summary>A change that must be saved but is not the user's edit (data captured into a project): it dirties
        /// the file and is not on the undo stack.</summary>
        Persistent,

        /// <summary>A change that is not saved and is not the user's edit (a transient recording): it does not dirty
        /// the file and is not on the undo stack.</summary>
        Ephemeral,

        /// <summary>The name a general, programmatic change (a default set for the user) goes by: <see cref="NonUser"/>.</summary>
        General = NonUser,

        /// <summary>The name a change of the model made in an editor goes by: a user's edit (<see cref="User"/>).</summary>
        Model = User,

        /// <summary>The name an undoable change of the model goes by (an editor's change during a drag): <see cref="User"/>.</summary>
        ModelWithUndo = User,
        /// <summary>A transaction begun from within another's notifications (nested work): not a user's edit, not on
        /// the undo stack, and the compiler does not react to it as one.</summary>
        Recursive = 16,
        /// <summary>The name a change that brings an element up to date with a changed dependency goes by (the model's
        /// semantic update, tagged <see cref="DependencyTargetExportChangedHelpers.UpdateFromDependencyTagName"/>):
        /// <see cref="NonUser"/>.</summary>
        Semantic = NonUser,
        /// <summary>The name a change that creates data the project keeps (a target added to it) goes by:
        /// <see cref="Persistent"/>.</summary>
        CreateUserData = Persistent,
        /// <summary>The name a change made behind the scenes while the program runs goes by (205's test panel's hidden
        /// scope and grouping envoy): <see cref="Ephemeral"/>.</summary>
        Runtime = Ephemeral,
        /// <summary>The name the application's own update of a model goes by (258's global VI converter makes the tags of a
        /// converted resource collection): <see cref="NonUser"/>.</summary>
        ApplicationModelUpdate = NonUser,
        /// <summary>The name a change made as a document opens or closes goes by: <see cref="NonUser"/>.</summary>
        OpenOrClose = NonUser,
        /// <summary>The name a change the model makes to keep its own state consistent goes by (309's breakpoint
        /// enlisting its condition's change): <see cref="NonUser"/>.</summary>
        InfrastructureForModel = NonUser,

        // The purposes 362's plot and graph models begin their renderer set-up with: not a user edit.
        SystemGenerated = NonUser,
        MutationDisallowed = NonUser,
        SourceModelChange = NonUser,
        // The purposes 362's designer view models and editors name: a user's edit in the editor, and the view's own
        // bookkeeping (not a user edit); Run is a change while the panel runs.
        Interactive = User,
        InteractiveOperation = User,
        BindingEditor = User,
        Nominal = User,
        Other = User,
        Undefined = NonUser,
        Internal = NonUser,
        NotApplicable = NonUser,
        Run = Ephemeral,
        // The purposes 309's model caches, literals and type definition helpers name: a user's edit, and the model's
        // own follow-up changes (updates from a dependency, caches kept in step, loaded files brought up to date,
        // wires cleaned up, a generated control added to resolve a problem), which are not the user's edit.
        UserEdit = User,
        Default = User,
        OtherEdit = NonUser,
        Implementation = NonUser,
        ResolveProblem = NonUser,
        Data = NonUser,
        ComponentManager = NonUser,
        DeserializeAndSimpleUpdates = NonUser,
        System = NonUser,
        // The purposes 341's system diagram names: a user's edit (a documentation node's texts, a comment placed by the
        // user), the model's follow-up changes (placing nodes by auto layout, initializing a project, dependency error
        // state, design content brought in line with the live system), a user setting kept with the project, and
        // view bookkeeping that is not kept (a refreshed layout, documents closed down).
        UserData = User,
        UserInitiated = User,
        SemanticNecessity = NonUser,
        DependentUpdate = NonUser,
        AutomaticUpdatingModelScopedContent = NonUser,
        Save = Persistent,
        Recording = Ephemeral,
        // 309's control definition caches: the cache's own follow-up edits of its model after a rename or an update.
        ModelTransformation = NonUser,

        /// <summary>The name a programmatic follow-up action goes by (309's type cache enlists a change after a package
        /// refresh): <see cref="NonUser"/>.</summary>
        Action = NonUser,
        // The purposes 259/390's component editor names: component caches kept with the file (saved, not the user's edit);
        // the user's model and data edits; status shown in the view (not saved); state that is not data; the program's own set-up.
        PersistentModelChange = Persistent,
        ModelChange = User,
        UserInteraction = User,
        UserDataModelChange = User,
        BulkVisual = Ephemeral,
        NonSpecific = NonUser,
        ChangeStateWithoutAffectingData = Ephemeral,
        ApplicationLogic = NonUser,
        // More purposes 341's system diagram names: the user's edits (a startup application set, a drop handled, a
        // replacement step, an accessory added, a content renamed by its command), and the model's own follow-up
        // changes (an envoy service told of its new parent, a cache cleared, an alias copied to new content, a file's
        // definition created, nodes resized to fit their view, a node's bounds fit to its control).
        UserInterface = User,
        UiEdit = User,
        UserDataChange = User,
        UserAction = User,
        Command = User,
        Layout = NonUser,
        InternalStateChange = NonUser,
        Utility = NonUser,
        Setup = NonUser,
        StateOnly = NonUser,
        Ui = NonUser,
        // The name 341's live system files use for a change made in the background, not by the user.
        Background = NonUser,
        // The name 372's statistics controller uses for a channel following its source's rate and units: not a user edit.
        StateChange = NonUser,

        // More purposes 351's VI editors name: the user's edits (a node's setting set from its view model, a case added or
        // chosen, an undoable setting, a new element created, a diagram added in an interactive edit); the model's own
        // follow-up changes (a profiling flag set per diagram, a layout update, constants applied to a preview, a view's
        // scratch model kept in step with the model); and work on a scratch copy that is not kept (a temporary replace).
        UserProgrammatic = User,
        AddRemoveCase = User,
        Undoable = User,
        Create = User,
        TransientState = User,
        ImplicitModification = NonUser,
        SelectionChange = NonUser,
        ModelUpdate = NonUser,
        ModelToView = NonUser,
        NonObservable = Ephemeral,
        TransientInternalReplace = Ephemeral,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        None = 9,
        UserCommitted = 10,
        Aggregation = 11,
        RestoreState = 12,

        // Values 362's data grid and table editors name (plain values; nothing here gives them behaviour of their own).
        NormalDesigntime = 13,
        Modification = 14,
        Undo = 15,

        // The purposes 133's converters name: the converter's own edits of the models it writes (not the user's edit), what is
        // converted to be kept (saved), scratch work that is not kept, and a conversion setting the user changed.
        PurposeDoesNotMatterNotMissable = NonUser,
        InternalToUser = NonUser,
        InternalToNIDW = NonUser,
        DebugOrOtherMajorModifications = NonUser,
        Conversion = NonUser,
        Convert = NonUser,
        Structural = NonUser,
        Logical = NonUser,
        Algorithmic = NonUser,
        Rebind = NonUser,
        ForPersistence = Persistent,
        LoadSave = Persistent,
        Discardable = Ephemeral,
        UserModified = User,

        /// <summary>The name a change shown for the moment goes by (267's breakpoint kept on its line as the text
        /// changes; 341's error detectors skip it): not saved, not the user's edit, <see cref="Ephemeral"/>.</summary>
        Preview = Ephemeral,
        /// <summary>The name 300's hierarchy documents give the changes they commit at once (the document's file made, its
        /// diagram cleared on close): a user's edit, as 381's VI compilation reads it (<see cref="User"/>).</summary>
        Commit = User,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        Synchronization = 17,
        // 371's output channel: the user's update of a mapped source.
        UserUpdated = User,
        // 235's container resize thumb: each step of a drag, collated into the drag's interactive transaction.
        FromOperation = CollatedUserActivity,
        // 263's linear-algebra view models: a size box's edit inside its sustained interactive transaction, collated into it;
        // a setting set on its own (a toggle, a choice, a number), a source edit, an edit from a box or list: the user's.
        Sustained = CollatedUserActivity,
        Informational = User,
        SourceMutation = User,
        DialogOrListMutation = User,
        // 238's multirate diagram: a constant made by the application in a scratch diagram (a dropped data item): not the user's edit.
        ApplicationAction = NonUser,
        // 238's data probe: a setting made in its view (the complex display mode, an axis range): the user's edit.
        FinalizePropertyChanges = User,
    }
}
