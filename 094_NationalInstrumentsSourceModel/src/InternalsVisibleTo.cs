using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;

#if SL
#else
[assembly: CLSCompliant(true)]
#endif

// The assembly's parts (model parsers, definitions, envoys, services) are exported to the composition
// host, which catalogs only assemblies that carry this attribute.
[assembly: NationalInstruments.Composition.ParticipatesInComposition]

[assembly: InternalsVisibleTo("NationalInstruments.SourceModel.Design")]
[assembly: InternalsVisibleTo("NationalInstruments.SourceModel.PropertyEditing")]
