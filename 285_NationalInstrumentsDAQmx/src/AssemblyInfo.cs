using System.Reflection;
[assembly: AssemblyVersion("19.1.0.49152")]
