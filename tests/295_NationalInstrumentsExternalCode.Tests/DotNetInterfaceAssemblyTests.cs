using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.ExternalCode.Tests
{
    // A .NET interface knows whether the assembly it names can be loaded (editing is allowed only while it can): naming
    // one that loads marks it present, and naming one that doesn't afterwards marks it missing again.
    public sealed class DotNetInterfaceAssemblyTests
    {
        [Fact]
        public void NamingAnAssemblyThatDoesNotLoadMarksItMissing()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));
            var definition = DotNetInterfaceDefinition.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, definition);

            file.TransactionManager.TransactTopLevel("Loads", TransactionPurpose.User,
                () => definition.FullyQualifiedAssemblyName = typeof(DotNetInterfaceAssemblyTests).Assembly.FullName);
            Assert.True(definition.IsSelectedAssemblyPresent);

            file.TransactionManager.TransactTopLevel("Missing", TransactionPurpose.User,
                () => definition.FullyQualifiedAssemblyName = "Missing, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null");
            Assert.False(definition.IsSelectedAssemblyPresent);
        }
    }
}
