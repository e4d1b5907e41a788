using System.Runtime.CompilerServices;

// The framework, its factories and the default broker are exported to the composition host, which catalogs only
// assemblies that carry this attribute (the activity editor imports ContextHelpFramework from the edit site's host).
[assembly: NationalInstruments.Composition.ParticipatesInComposition]

// The tests follow the framework's help lookup and the broker's fetch through their internal steps
// (GetHelpBroker, ProcessHelpContent): under Mono the broker's worker cannot reach the UI thread.
[assembly: InternalsVisibleTo("065_NationalInstrumentsContextHelp.Tests")]
