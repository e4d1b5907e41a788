using System.Runtime.CompilerServices;

// The tests follow the badge's view model and the verifier's test instance, which are internal.
[assembly: InternalsVisibleTo("196_NationalInstrumentsUserAccountCl.Tests")]
