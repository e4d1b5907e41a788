using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;

#if SL
#else
[assembly: CLSCompliant(true)]
#endif

[assembly: InternalsVisibleTo("NationalInstruments.SourceModel.Design")]
[assembly: InternalsVisibleTo("NationalInstruments.SourceModel.PropertyEditing")]
