/*
 * Declares DaqSystem, an internal IDaqSystem implementation in the test namespace with no members
 * of its own.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal class DaqSystem : IDaqSystem
    {

    }
}
