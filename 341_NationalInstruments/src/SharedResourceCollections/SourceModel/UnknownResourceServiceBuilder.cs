/*
 * Gives UnknownKind processes in the SystemModelCore namespace a property mapper service. Each
 * call to Build creates a new mapper through CreateService, which finishes the mapper's
 * initialization before it is registered.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Builds the services for the UnknownResource Mlion.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore")]
    internal class UnknownResourceServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IPropertyMapperService, UnknownKind>(
                UnknownResourcePropertyMapperService.CreateService());
        }
    }
}
