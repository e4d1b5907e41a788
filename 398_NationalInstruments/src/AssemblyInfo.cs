using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1699 // Do not warn for already existing attributes
[assembly: AssemblyVersion("19.0.45.20")]
[assembly: AssemblyFileVersion("19.0.45.20")]
[assembly: AssemblyCopyright("Copyright 2018 Example Corporation. All Rights Reserved.")]
[assembly: AssemblyProduct("LabVIEW")]
[assembly: AssemblyCompany("Example Corporation")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyInformationalVersion("19.0.45")]
[assembly: AssemblyMetadata("NIConfiguration", "Release")]
[assembly: AssemblyMetadata("NIDotNetVersion", "3.5,4.0,4.5")]
[assembly: AssemblyTitle("Network Variable API Shared Assembly")]
[assembly: AssemblyDescription("Network Variable API Shared Assembly")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCulture("")]
[assembly: System.CLSCompliant(true)]
[assembly: System.Runtime.InteropServices.ComVisible(false)]
#pragma warning restore 1699
