/*
 * Loads the message library's assembly into a MEF catalog and gathers the Conversions entries of
 * every exported ILvConversion into one list keyed by message name. It checks those keys against
 * the names declared by MessageAttribute on the library's types. Each entry is then run through
 * ToLv and FromLv on a minimal generic message.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.SaltMessages;
using Xunit;

namespace NationalInstruments.MessageLibrary.Tests
{
    /// <summary>
    /// The LabVIEW conversions as their host finds them: the library's exported ILvConversion tables, composed by MEF.
    /// </summary>
    public class LvConversionTests
    {
        [Fact]
        public void ExportedConversionsNameEachMessageOnceAndRunBothWays()
        {
            var library = typeof(SaltCreateJobRequest).Assembly;
            var conversions = new CompositionContainer(new AssemblyCatalog(library)).GetExportedValues<ILvConversion>()
                .SelectMany(c => c.Conversions).ToList();
            var messageNames = library.GetTypes()
                .Select(t => (t.GetCustomAttributes(typeof(MessageAttribute), false).FirstOrDefault() as MessageAttribute)?.Name)
                .Where(n => n != null).ToList();

            // Equal counts before and after Distinct mean no message name is registered twice,
            // even across separate ILvConversion tables.
            Assert.Equal(conversions.Count, conversions.Select(c => c.Key).Distinct().Count());
            Assert.All(conversions, c => Assert.Contains(c.Key, messageNames));
            Assert.Contains(conversions, c => c.Key == SaltCreateJobRequest.Name);
            Assert.Contains(conversions, c => c.Key == "FileReceiveRequest");

            foreach (var conversion in conversions)
            {
                // Every converter gets the same empty JSON object as its body; the test only
                // requires that both directions run without throwing and leave a body behind.
                var generic = new GenericMessage(new MessageHeader(conversion.Key, "application/json", null), Encoding.UTF8.GetBytes("{}"));
                conversion.Value.ToLv(generic);
                conversion.Value.FromLv(generic);
                Assert.NotNull(generic.BodyBytes);
            }
        }
    }
}
