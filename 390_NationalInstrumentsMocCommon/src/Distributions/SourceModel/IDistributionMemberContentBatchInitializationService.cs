namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>Service interface for batch initialization. When the IDistributionMemberContentInitializationServicesProvider needs to return a service as part of
   /// batch initialization, it will query for this service before querying for the requested service type. The implementation of this interface is returned from its
   /// GetService, and then is provided to the caller of QueryService when finish initialization is called. This allows distribution member content types to finish any batch
   /// process they performed in GetService, which is definitely strongly encouraged, and ensure that the operation will be complete before any queried services are
   /// used by the caller.</summary>
   public interface IDistributionMemberContentBatchInitializationService
   {
      /// <summary>Called when the batch initialization is completed. The member contents content type should complete any logic which must be performed before
      /// then querying service of the requested type can be used.</summary>
      /// <param name="member">The member needing initialization.</param>
      void FinishInitialization(IDistributionMemberContent member);
   }

   /// <summary>Versioned interface for batching IDistributionMemberContentInitializationServicesProvider.GetMemberContentInitializationServices</summary>
   public interface IDistributionMemberContentInitializationServicesProvider
   {
      /// <summary>Retrieves services of a specific type that a specific member content type may need for initialization logic during a call to InitializeDistributionMemberContent.</summary>
      /// <typeparam name="T">The service type requested.</typeparam>
      /// <param name="distribution">The distribution definition for which member contents needs initialization.</param>
      /// <param name="member">The member content for which a service is requested.</param>
      /// <returns>The requested service, if possible.</returns>
      NationalInstruments.Core.QueryResult<T> QueryService<T>(DistributionDefinition distribution, IDistributionMemberContent member) where T : class;
   }
}
