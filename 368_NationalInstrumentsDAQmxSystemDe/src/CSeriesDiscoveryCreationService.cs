/*
 * For each discovered resource carrying one of the tags crioparent, ni-rio or nisyscfg, reads the
 * resource's property bag from the back end. Content is created only when the resource connects on
 * the CompactRIO bus and its model number is a key in
 * ProductIdMappings.CompactRioProductIdsToCatalogItems. In that case the context creates content
 * under the mapped catalog item, using the resource's unique discovery address name. Resources
 * without a bag, on another bus or with an unmapped model number get no content.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
   /// <summary>
   /// Creates discovery content for CSeries modules not exposed by <see cref="DaqmxDiscoveryCreationService"/>
   /// </summary>
   [Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
   [ExportMetadata(nameof(IDiscoveryCreationService<ISystemApiBackEnd>.SupportedTags), new[] { "crioparent", "ni-rio", "nisyscfg" })]
   internal sealed class CSeriesDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
   {
      /// <inheritdoc/>
      public IEnumerable<string> SupportedTags
      {
         get
         {
            // These three tags are the same values listed in the ExportMetadata attribute on the
            // class.
            yield return "crioparent";
            yield return "ni-rio";
            yield return "nisyscfg";
         }
      }

      /// <inheritdoc/>
      public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context)
      {
         var propertyBag = backEnd.GetBagForResource(resource);
         // With no bag there is nothing to read a bus type or model number from, so no content is
         // created.
         if (propertyBag == null)
         {
            return;
         }

         // A missing model number becomes 0, and that only finds a catalog item if the mapping has
         // a key of 0.
         int modelNumber = (int) propertyBag.GetPropertyOrDefault(AttributeTag.ModelNumber, 0);
         XName catalogItemName;
         // The bus type is checked first, so the model number is looked up in the mapping only for
         // CompactRIO resources.
         if (propertyBag.GetConnectsToBusType() == AttrBusType.CompactRIO &&
             ProductIdMappings.CompactRioProductIdsToCatalogItems.TryGetValue(modelNumber, out catalogItemName))
         {
            string uniqueName = propertyBag.GetDiscoveryAddressItemUniqueName();
            context.CreateContentForResource(resource, catalogItemName, uniqueName);
         }
      }
   }
}
