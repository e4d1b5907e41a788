using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Service interface for handling first component added initialization logic.  This service is only called on personalized distributions and is
   /// only called once per distribution, immediately after the first component is added to the distribution.  This is used to provide some initialization
   /// if a distribution was created but the originating palette for the distribution couldn't provide all of the configuration info to us prior to adding
   /// the component to the distribution.</summary>
   internal interface IFirstComponentAddedInitializer
   {
      /// <summary>Callback for handling additional initialization of the distribution based on the associated component item.</summary>
      /// <param name="distributionDefinition">The distribution definition that was just created</param>
      /// <param name="componentEnvoy">The envoy for the component which was just added to the distribution</param>
      void FirstComponentAdded(DistributionDefinition distributionDefinition, Envoy componentEnvoy);
   }
}
