using System.ComponentModel.Composition.Hosting;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// The data-comms compile errors are translated through the program's message translator, which finds the part's
    /// exported string table by the messages' resource dictionary name.
    /// </summary>
    public class CompileErrorMessageTests
    {
        [Fact]
        public void ADataCommsCompileErrorIsTranslatedFromThePartsStringTable()
        {
            var container = new CompositionContainer(new AggregateCatalog(
                new TypeCatalog(typeof(IStringResourceProvider).Assembly.GetType("NationalInstruments.CommonModel.MessageDescriptorTranslator")),
                new TypeCatalog(typeof(DataCommsCompileErrorMessageProvider))));
            var translator = container.GetExportedValue<IMessageDescriptorTranslator>();

            Assert.Contains("too long", translator.TranslateError(DataCommsErrorMessage.StaticTagNameTooLong));
            Assert.Null(translator.TranslateError(new MessageDescriptor("NoSuchDictionary", "StaticTagNameTooLong")));
        }
    }
}
