using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Registers the <see cref="SlotFactoryService"/>
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(SystemModelNamespaceSchema.XmlNamespaceString)]
    internal sealed class SlotFactoryServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Registers various services against various kinds.
        /// </summary>
        /// <param name="helper">The IProcessServiceBuilderHelper that provides methods to register the services.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One service instance is registered per slot kind, each with its own filter, so
            // accessory and chassis slots differ only in which filter screens the candidates.
            helper.RegisterService<IProcessFactoryService, AccessorySlotKind>(new SlotFactoryService(new AccessorySlotFactoryFilter()));
            helper.RegisterService<IProcessFactoryService, ChassisSlotKind>(new SlotFactoryService(new ChassisSlotFactoryFilter()));
        }
    }
}
