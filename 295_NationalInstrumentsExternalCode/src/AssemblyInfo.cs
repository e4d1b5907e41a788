using System;
using System.Runtime.InteropServices;

[assembly: CLSCompliant(true)]
[assembly: ComVisible(false)]
[assembly: Guid("9CBF8528-C1CE-43cd-AC25-6DA8FCFEE589")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("295_NationalInstrumentsExternalCode.Tests")]
