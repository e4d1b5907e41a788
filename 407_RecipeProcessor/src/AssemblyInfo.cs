using System.Reflection;

[assembly: AssemblyVersion("8.0.11.101")]
