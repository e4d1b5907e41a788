using System.Runtime.CompilerServices;

// The tests drive the sign-in model and the endpoints through their internal members (IsTesting, ConfigurationFile, ...).
[assembly: InternalsVisibleTo("210_NationalInstruments.Tests")]
