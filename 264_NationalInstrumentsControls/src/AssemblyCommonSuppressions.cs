using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("Microsoft.Naming", "CA2204:Literals must be spelled correctly", MessageId = "LVColorBox", Scope = "namespace", Target = "NationalInstruments.Controls")]
