/*
 * Registers, for FIFO content, a hardware group service built from the FIFO group constant, so
 * FIFO items are classified under that system hardware group; the class is exported as a shared
 * process service builder.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Process service builder to register system hardware classification information for FIFO.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class FifoProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The service is registered against FifoKind, so only content of that kind resolves to
            // this group.
            helper.RegisterService<ISystemHardwareGroupService, FifoKind>(new SystemHardwareGroupService(SharedResourceCollectionConstants.FifoSystemHardwareGroup));
        }
    }
}
