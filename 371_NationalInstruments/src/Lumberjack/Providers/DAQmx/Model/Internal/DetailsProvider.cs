/*
 * Bridges the untyped IDetailsProvider interface to typed providers: the Element overloads cast
 * the model to T and forward it to the abstract typed overloads that subclasses implement. A model
 * that is not a T makes the cast throw InvalidCastException.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.SourceModel;
using IDetailsProvider = NationalInstruments.Lumberjack.Core.ChannelSpecification.IDetailsProvider;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal abstract class  DetailsProvider<T>: IDetailsProvider where T : Element
    {
        public abstract string GetDetails(T model);
        public abstract IReadOnlyCollection<string> GetPropertiesAffectingDetails(T model);

        public string GetDetails(Element model)
        {
            return GetDetails((T)model);
        }

        public IReadOnlyCollection<string> GetPropertiesAffectingDetails(Element model)
        {
            return GetPropertiesAffectingDetails((T) model);
        }
    }
}
