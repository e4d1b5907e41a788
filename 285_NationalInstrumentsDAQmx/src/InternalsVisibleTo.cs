using System.Runtime.CompilerServices;

// 371's data-logging providers call the plug-in's internal system-model extensions (GetUserAlias, GetProductIdentifier, ...).
[assembly: InternalsVisibleTo("371_NationalInstruments")]
