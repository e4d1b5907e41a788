using System.Runtime.CompilerServices;

// The Windows Forms controls (419) build on the internals of the elements and managers (the scale elements' data
// domains, the plot collections' color generators, the managers' 3D style flag), as their code names them.
[assembly: InternalsVisibleTo("NationalInstruments.UI.WindowsForms")]
