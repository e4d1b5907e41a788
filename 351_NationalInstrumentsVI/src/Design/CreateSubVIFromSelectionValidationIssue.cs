using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Possible validation issues associated with creating a SubVI from the diagram selection.
    /// Since we lazily resolve the contents of a OFDT from pre-flattened execsys, we cannot
    /// do the validation while creating the SubVI. So the validation is done post creation and the
    /// SubVI is deleted if validation fails. This error is stored to launch a different status
    /// box in case the issue is discovered and a different message has to be shown to the user
    /// </summary>
    public enum CreateSubVIFromSelectionValidationIssue
    {
        /// <summary>
        /// The loop being created contains a data accessor that has to anchored
        /// outside the loop
        /// </summary>
        LoopContainsDataAccessor = 0,

        /// <summary>
        /// The selection being dropped into the case structure contains an indicator
        /// </summary>
        CaseStructureContainsIndicator = 1,

        /// <summary>
        /// The selection being dropped causes a cycle to be created in the anchor graph
        /// </summary>
        CycleWouldBeCreated = 2
    }
}
