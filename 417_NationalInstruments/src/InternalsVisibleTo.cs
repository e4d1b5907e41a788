using System.Runtime.CompilerServices;

// The Windows Forms controls (419) and the Web Forms controls (149) build on the internals of the elements and
// managers (the scale elements' data domains, the plot collections' color generators, the managers' 3D style flag,
// the axes' edit ranges and the interaction history), as their code names them.
[assembly: InternalsVisibleTo("NationalInstruments.UI.WindowsForms")]
[assembly: InternalsVisibleTo("NationalInstruments.UI.WebForms")]
// The design-time support (125: designers, editors and converters of the controls) builds on the color scale element,
// the annotation quadrants and the data domains.
[assembly: InternalsVisibleTo("NationalInstruments.UI.Design")]
// The older design-time assembly (369: NationalInstruments.Design) compiles 125's format string dialog, which reads the
// elapsed-time helper.
[assembly: InternalsVisibleTo("NationalInstruments.Design")]
