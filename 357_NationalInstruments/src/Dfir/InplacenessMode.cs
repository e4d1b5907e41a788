/*
 * Three choices about inplaceness: required, forbidden, or left to be determined.
 */
namespace NationalInstruments.Dfir
{
    public enum InplacenessMode
    {
        MustInplace = 0,
        MustNotInplace = 1,
        MustDetermineInplaceness = 2,
    }
}
