/*
 * Empty body type that defines no JSON properties.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages
{
    public class WorkflowDecisionMadeResponseBody
    {}
}
