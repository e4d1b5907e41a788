/*
 * Exposes a system facade typed as a reference type, covariantly.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
  internal interface ISystemModelFacadeProvider<out T> where T : class, ISystemFacade
  {
    T SystemModelFacade { get; }
  }
}
