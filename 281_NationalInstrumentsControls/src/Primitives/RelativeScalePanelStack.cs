namespace NationalInstruments.Controls.Primitives
{
    /// <summary>Identifies a stack of groups within a relative scale panel; custom division stacks are numbered from 300.</summary>
    public enum RelativeScalePanelStack
    {
        /// <summary>The default stack.</summary>
        Default = 0,
        /// <summary>The stack of the major divisions.</summary>
        MajorDivisions = 100,
        /// <summary>The stack of the minor divisions.</summary>
        MinorDivisions = 200,
        /// <summary>The stack of a digital axis' divisions and plot labels.</summary>
        Digital = 50,
    }
}
