using System.Runtime.CompilerServices;

// The tests drive the buttons' mechanical actions through the internal interactor.
[assembly: InternalsVisibleTo("220_NationalInstrumentsControls.Tests")]
