/*
 * Numbers languages from 0 upward, with Raw set apart at -1 before Eng.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum Language : int
{
Raw = -1,
Eng = 0,
Fra = 1,
Deu = 2,
Jpn = 3,
Kor = 4,
Chs = 5,
}
}
