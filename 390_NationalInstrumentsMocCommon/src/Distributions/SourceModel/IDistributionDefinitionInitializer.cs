namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
   /// <summary>
   /// Implemented by a distribution output type that fills in a distribution definition with its own defaults: the
   /// distribution's initializer asks the output type for it when a definition is made or set up again, and a
   /// distribution output asks it again once its source files have loaded.
   /// </summary>
   internal interface IDistributionDefinitionInitializer
   {
      /// <summary>Initializes the distribution definition with the output type's values.</summary>
      /// <param name="distributionDefinition">The distribution definition to initialize.</param>
      /// <param name="initializeLiveDescendants">True for a definition made new (its members are set up as well);
      /// false when an existing definition is set up again after it was read.</param>
      void InitializeDefinition(DistributionDefinition distributionDefinition, bool initializeLiveDescendants);
   }
}
