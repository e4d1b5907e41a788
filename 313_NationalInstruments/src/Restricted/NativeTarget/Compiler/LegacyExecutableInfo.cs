namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
}
