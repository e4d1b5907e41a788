using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MocCommon.Components.Design
{
   /// <summary>Defines a service for constructing a PaletteElementLeaf from a Envoy which can be cast to a component item.</summary>
   public interface IComponentItemPaletteElementLeafFactory
   {
      /// <summary>Creates a PaletteElementLeaf from a Envoy which can be cast to a component item to configure the addition of a component in the distribution builder palette.</summary>
      /// <remarks>The envoy provided to this method will not have services registered for it, meaning that querying for services will produce an error message.
      /// It is safe to cast the return value of GetScopedObject to the component item interface of interest.
      /// The design time display name of the component is used as the palette element leaf name.
      /// </remarks>
      /// <param name="componentItemEnvoy">An Envoy which can be cast to a component item to create a palette element leaf.</param>
      /// <returns>A PaletteElementItem for configuring a component to add to a distribution.</returns>
      PaletteElementLeaf CreatePaletteElementLeaf(Envoy componentItemEnvoy);

      /// <summary>Returns the palette element category used for software for the specified palette.</summary>
      /// <param name="palette">Palette in which the software category is expected to reside.</param>
      /// <returns>PaletteElementCategory for software collections.</returns>
      PaletteElementCategory GetSoftwareCategory(Palette palette);
   }
}
