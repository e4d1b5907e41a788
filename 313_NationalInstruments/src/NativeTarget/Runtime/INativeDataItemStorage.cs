using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Runtime
{
}
