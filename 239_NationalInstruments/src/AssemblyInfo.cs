#region Using Directives

using System.Reflection;

#endregion

#region General Assembly Information

[assembly: AssemblyConfiguration("")]
[assembly: AssemblyVersion("6.0.0.0")]
[assembly: AssemblyTrademark("")]

#endregion
