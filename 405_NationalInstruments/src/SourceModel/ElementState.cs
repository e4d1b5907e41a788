namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Where an element stands in the life of its tree.
    /// </summary>
    public enum ElementState
    {
        /// <summary>The element is not (or not yet) part of a tree with services.</summary>
        Detached,

        /// <summary>The element is part of a tree with services (a definition of a file or a project).</summary>
        Attached,

        /// <summary>The element is being removed from its tree.</summary>
        Detaching,

        /// <summary>
        /// The element lives in a tree with services (not deleted, not leaving it): the name the panel and diagram
        /// models check before they change an element further.
        /// </summary>
        Alive = Attached,

        /// <summary>
        /// The element is set up in its tree (parsed and attached): the name a binding checks before it reads the
        /// bound element's value.
        /// </summary>
        Initialized = Attached,

        /// <summary>
        /// The element stands in its tree, up to date: the name 351's DFIR builder checks before it maps a node's source ids.
        /// </summary>
        Updated = Attached,

        /// <summary>
        /// The element is not yet placed in a tree (made, or parsed, and not yet added): the name the cluster's data
        /// rules check to find the models a change adds.
        /// </summary>
        Unplaced = New,

        /// <summary>
        /// The element stands in its tree (not being parsed into it or removed from it): the name the label's view model
        /// checks before it takes a property change.
        /// </summary>
        Final = Attached,

        /// <summary>
        /// The element stands in its tree in the normal way (the name the compiler's dependencies check before they
        /// react to a target that was removed).
        /// </summary>
        Normal = Attached,
        /// <summary>The element was made (or parsed) and has never yet joined a tree with services: the state an element
        /// starts in; once attached it is <see cref="Attached"/>, once removed <see cref="Detached"/>.</summary>
        New,
        /// <summary>The name the data item rules check for an element that was made and stands in its tree:
        /// <see cref="Attached"/>.</summary>
        Created = Attached,
        /// <summary>The name the caches check for an element that was added to the model: <see cref="Attached"/>.</summary>
        AddedToModel = Attached,
        /// <summary>The name a constant checks as its load completes (it stands in the loaded model): <see cref="Attached"/>.</summary>
        Finalizing = Attached,
        /// <summary>The name the caches check for an element that was taken out of its tree: <see cref="Detached"/>.</summary>
        Destroyed = Detached,
        /// <summary>The name the system designer's superimposition caches check for an owner in a tree with services
        /// (a change of its components counts): <see cref="Attached"/>.</summary>
        Live = Attached,
        /// <summary>The name the system designer's nested diagrams check before they place a component added to them:
        /// <see cref="Attached"/>.</summary>
        Active = Attached,
        // The older generation's state flags the system designer's elements still name (a catalog and the discovery
        // catalog, which stand outside a file's tree, and a view element report themselves with them; its rules check
        // them): in this model they all mean an element that stands in its tree, Attached.
        Rooted = Attached,
        Inserted = Attached,
        Diagram = Attached,
        Deserialized = Attached,
        InHierarchy = Attached,
        Dirtyable = Attached,
        Marshallable = Attached,
        /// <summary>The name a cache checks for an envoy that stands loaded in its project before it listens to the
        /// envoy's renames: <see cref="Attached"/>.</summary>
        Loaded = Attached,
        // The names 390's distribution views test: a live model, and one persisted and fully loaded.
        Valid = Attached,
        PersistedAndFullyLoaded = Loaded,
        /// <summary>The name 351's attached events check for a source made and not yet placed in a tree (an active source
        /// or one still on its way in counts): <see cref="New"/>.</summary>
        Transient = New,
        /// <summary>The name 351's HTML connection checks for an element made by a copy and not yet placed in a tree:
        /// <see cref="New"/>.</summary>
        Cloned = New,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        None = 3,
    }
}
