using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("NationalInstruments.TextCode.Editor")]
[assembly: AssemblyDescription("National Instruments TextCode Editor")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("National Instruments")]
[assembly: AssemblyProduct("LabVIEW Communications")]
[assembly: AssemblyCopyright("Copyright (c) 2025 National Instruments")]
[assembly: AssemblyTrademark("National Instruments, LabVIEW")]
[assembly: AssemblyFileVersion("6.0.0.49165")]
[assembly: AssemblyVersion("6.0.0.0")]

// InternalsVisibleTo
[assembly: InternalsVisibleTo("NationalInstruments.TextCode.Editor.Tests, PublicKey=00240000048000009400000006020000002400005253413100080000010001004193E18E97A40014F78BA91916C51437F32B4167A9A976833359012D74EE036F8AC9D7BAC24DC7C0DA046EFFD3501979387F69C31E59B0B3D8D535F9179D7066C63882008A2709B5EDC678292507BB9B294EBA086356B4AFA806CFFACD8D580FDF6CDCAE1DBE080D49BBE02AB95BD630C9001336CA99519A0AA2956B895C0C21")]

[assembly: Guid("52cd07a9-7b37-4152-8de7-acebfaf026c4")]

[assembly: AssemblyMetadata("NationalInstruments.Release.BuildContext", "Dev")]
[assembly: AssemblyMetadata("NationalInstruments.Release.BuildBranch", "full/release/2025q3@main.2966")]
[assembly: AssemblyMetadata("NationalInstruments.Release.BuildDate", "2025-06-09T12:57:15+0000")]
[assembly: AssemblyMetadata("PublishTo", "TestStand2L")]
[assembly: AssemblyMetadata("NationalInstruments.Release.BuildCommitHash", "1509f3d2284299c99472e55e3201100ccda87e2da0b47749e4a1e64e678eeab2")]

// The part's tests (tests/267_NationalInstruments.Tests) reach its internal lexer, token reader and service provider.
[assembly: InternalsVisibleTo("267_NationalInstruments.Tests")]
// Its text-code MEF cache (202) names the internal PlaintextNode (typeof) in two export lists.
[assembly: InternalsVisibleTo("202_part")]
// 223's tests lex C through the language service provider, syntax language and token reader, as a text node joins them.
[assembly: InternalsVisibleTo("223_NationalInstrumentsRestrictedCCo.Tests")]
