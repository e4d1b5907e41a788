// The tests drive the wizard's model, view models and helpers as the wizard window does, through their internal types.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("385_NationalInstrumentsLicenseManage.Tests")]
