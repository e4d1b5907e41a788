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
        IsElementContainerModel
    }
}
