namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Specific issues the user may encounter when selecting code and choosing to create this code into its
    /// own sub VI.
    /// </summary>
    public enum CreateSubVIFromSelectionValidationIssue
    {
        /// <summary>
        /// This warning is generated if the target selection contains a loop and input tunnels that access data
        /// from memory along only one side of the loop.
        /// </summary>
        LoopContainsDataAccessor,

        /// <summary>
        /// This warning is generated if the selected area contains a case structure with an accessor tunnel on one of
        /// the indicator sides.  This can break data flow.
        /// </summary>
        CaseStructureContainsIndicator,

        /// <summary>
        /// This error is generated if the code in the user selection will cause a cycle.
        /// </summary>
        CycleWouldBeCreated,
    }
}
