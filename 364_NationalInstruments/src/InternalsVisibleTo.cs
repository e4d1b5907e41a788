using System.Runtime.CompilerServices;

// The core test utilities (046) reset the logs and stub the modifier keys between tests.
[assembly: InternalsVisibleTo("NationalInstrumentsCoreTestUtili")]
