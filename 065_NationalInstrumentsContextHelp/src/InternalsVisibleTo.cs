using System.Runtime.CompilerServices;

// The tests follow the framework's help lookup and the broker's fetch through their internal steps
// (GetHelpBroker, ProcessHelpContent): under Mono the broker's worker cannot reach the UI thread.
[assembly: InternalsVisibleTo("065_NationalInstrumentsContextHelp.Tests")]
