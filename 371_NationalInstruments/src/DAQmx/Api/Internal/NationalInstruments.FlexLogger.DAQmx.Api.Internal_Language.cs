/*
 * Lists languages numbered 0 to 5, with Raw set apart as -1.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum Language
    {
        Raw = -1,
        Eng = 0,
        Fra = 1,
        Deu = 2,
        Jpn = 3,
        Kor = 4,
        Chs = 5
    }
}
