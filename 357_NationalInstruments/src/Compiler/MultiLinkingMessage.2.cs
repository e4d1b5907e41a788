namespace NationalInstruments.Compiler
{
}
