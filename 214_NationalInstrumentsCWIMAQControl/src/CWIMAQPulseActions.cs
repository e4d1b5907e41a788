/*
 * Values for CWIMAQPulse.Action and the Action parameter of Initialize; Train is 0, so an unset
 * field holds Train.
 */
namespace NationalInstruments.CWIMAQControls
{
    public enum CWIMAQPulseActions
    {
        cwimaqTrain = 0,
        cwimaqSingle = 1,
        cwimaqSingleRearm = 2
    }
}
