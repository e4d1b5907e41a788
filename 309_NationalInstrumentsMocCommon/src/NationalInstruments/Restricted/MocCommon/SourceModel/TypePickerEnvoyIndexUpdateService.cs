/*
 * Indexes type-definition envoys under the type picker's default kind and key. GetEnvoyIndexes
 * yields that single key only for TypeDefinition envoys. AddEnvoyIndex and RemoveEnvoyIndex apply
 * the same key explicitly when the notification service adds or removes a type.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
  internal sealed class TypePickerEnvoyIndexUpdateService : EnvoyIndexUpdateService
  {
    protected override IEnumerable<KindAndKey> GetEnvoyIndexes(Envoy envoy)
    {
      // This checks ModelDefinitionType, not the overriding type that the notification service's
      // scan compares.
      if (envoy.ModelDefinitionType != (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition")
      {
        return Enumerable.Empty<KindAndKey>();
      }

      KindAndKey kindAndKey = TypePickerQualifiedNameHelper.DefaultKindAndKey;
      return new KindAndKey(kindAndKey.Kind, kindAndKey.Key).ToEnumerable();
    }

    public void AddEnvoyIndex(Envoy envoy)
    {
      AddEnvoyIndex(envoy, TypePickerQualifiedNameHelper.DefaultKindAndKey.Kind, TypePickerQualifiedNameHelper.DefaultKindAndKey.Key);
    }

    public void RemoveEnvoyIndex(Envoy envoy)
    {
      RemoveEnvoyIndex(envoy, TypePickerQualifiedNameHelper.DefaultKindAndKey.Kind, TypePickerQualifiedNameHelper.DefaultKindAndKey.Key);
    }
  }
}
