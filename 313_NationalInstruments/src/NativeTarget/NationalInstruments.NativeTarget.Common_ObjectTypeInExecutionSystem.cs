namespace NationalInstruments.NativeTarget
{
}
