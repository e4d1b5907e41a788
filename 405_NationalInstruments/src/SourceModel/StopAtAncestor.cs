namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Where a search of an element's owners stops.
    /// </summary>
    public enum StopAtAncestor
    {
        /// <summary>The search goes on to the root.</summary>
        NeverStop,

        /// <summary>The search ends at the definition that holds the element (the definition is still looked at).</summary>
        StopAtDefinition,

        /// <summary>The search ends below the definition that holds the element (the definition is not looked at).</summary>
        ExclusiveOwner,

        /// <summary>The search ends at the panel (<see cref="GuidelinePanelModel"/>) that holds the element (the panel is still looked at).</summary>
        Panel,

        /// <summary>The search ends at the diagram (<see cref="SourceModel.Diagram"/>) that holds the element (the diagram is still looked at).</summary>
        Diagram,

        /// <summary>The search ends at the panel or the diagram that holds the element (which is still looked at).</summary>
        UIContainerOrDiagram,

        /// <summary>The search goes on to the root, and a search of ancestors looks at the element itself first.</summary>
        Self,

        /// <summary>The search ends at the element container that holds the element: the panel or the definition (which
        /// is still looked at).</summary>
        IsElementContainerModel,
        /// <summary>The search looks at the element and its nearest owner only (from an owner's search, at that owner).</summary>
        Owner,
        /// <summary>The search ends at the definition that no other definition holds: the definition of the file (which
        /// is still looked at); a definition nested in it does not stop it.</summary>
        FileDefinition,
        /// <summary>The search ends at the nearest element that stands on its own in its container (the element whose
        /// owner is a panel, a diagram or a definition), which is still looked at.</summary>
        IndependentElement,
        /// <summary>The search ends at the UI model (a control) that holds the element, which is still looked at.</summary>
        UIModel,
        /// <summary>The name 309's cluster literals use for <see cref="Owner"/>: the model the element is part of.</summary>
        Model = Owner,
        /// <summary>The name the literals use for <see cref="Owner"/>: the element's parent only.</summary>
        ElementParent = Owner,
        /// <summary>The name the control definitions use for <see cref="StopAtDefinition"/>: the search does not pass the
        /// model definition that holds the element.</summary>
        ModelDefinition = StopAtDefinition,
        /// <summary>The name a search that must not cross into an outer definition uses: a nested definition bounds it
        /// (<see cref="StopAtDefinition"/>).</summary>
        BoundaryObject = StopAtDefinition,
        /// <summary>The name a search that goes through definitions of any order uses: it goes on to the root
        /// (<see cref="NeverStop"/>).</summary>
        SameOrDifferentOrder = NeverStop,
        /// <summary>The name the panel's control definition helper uses for <see cref="Panel"/>: the search ends at the
        /// panel (the page) that holds the control.</summary>
        Page = Panel,
        /// <summary>The name the list box commands use for <see cref="StopAtDefinition"/>: the search does not leave the
        /// model of computation (the definition) that holds the element.</summary>
        Moc = StopAtDefinition,
        /// <summary>The name 362's container size rule uses for <see cref="StopAtDefinition"/>: the search does not leave
        /// the definition (a type definition of a control) that holds the element.</summary>
        TypeDefinition = StopAtDefinition,
        /// <summary>The name 341's hardware diagram uses: stop at the closest element that holds nodes, the
        /// <see cref="Diagram"/>.</summary>
        ClosestNodeContainer = Diagram,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        StopAtParent = 12,
        Logical = 13,
        TransactionInProgress = 14,
        // 219's drop-down selector (an in-process value): the search goes on to the root and the nearest match is taken.
        FirstMatch,
        /// <summary>The search ends at the outermost layout control that holds the element through layout controls only (a
        /// <see cref="LayoutControlModel"/> whose owner is none), which is still looked at: 235's flexible layout finds a
        /// row from its containers so (next free value, number not in the tree).</summary>
        LayoutControl = 16,
    }
}
