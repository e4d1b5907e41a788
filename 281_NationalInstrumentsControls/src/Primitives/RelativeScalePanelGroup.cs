namespace NationalInstruments.Controls.Primitives
{
    /// <summary>Identifies a group of children within a stack of a relative scale panel; groups are stacked outward from the reference edge in ascending order, and children with no positive group get a group of their own.</summary>
    public enum RelativeScalePanelGroup
    {
        /// <summary>No group: the panel gives the child a group of its own.</summary>
        None = 0,
        /// <summary>The default group of a child (no group).</summary>
        Default = None,
        /// <summary>The group of the scale baseline, next to the reference edge.</summary>
        Baseline = 1,
        /// <summary>The group of the division ticks.</summary>
        DivisionTicks = 2,
        /// <summary>The group of a divisions panel.</summary>
        Divisions = 3,
        /// <summary>The group of the scale label, outermost.</summary>
        Label = 4,
        /// <summary>The group of a secondary (dependent) scale, stacked outside the primary scale's groups.</summary>
        Secondary = 5,
        /// <summary>The group of a digital axis' plot labels.</summary>
        Labels = 6,
    }
}
