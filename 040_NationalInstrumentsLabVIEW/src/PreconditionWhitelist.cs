// This file exists to allow us to continue using a certain amount of informal style contracts.
using System.Diagnostics.CodeAnalysis;

[module: System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "TODO", Scope = "module", Target = "NationalInstruments.LabVIEW.Editor.Interfaces.dll")]

[module: SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes", Scope="namespace", Target="NationalInstruments.LabVIEW.Editor.Interfaces", Justification="TODO")]
[module: SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Scope="namespace", Target="NationalInstruments.LabVIEW.Editor.Interfaces", Justification="TODO")]
[module: SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Scope="member", Target="NationalInstruments.LabVIEW.Editor.Interfaces.PropertyBindingBehavior.#.ctor(System.Type,System.Boolean,System.Int32)", Justification="TODO")]

[module: SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Scope="type", Target="NationalInstruments.LabVIEW.Editor.Interfaces.IRegisterAdaptableControls", Justification="TODO")]
