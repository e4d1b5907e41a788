namespace NationalInstruments.NativeTarget.Runtime
{
}
