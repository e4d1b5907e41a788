/*
 * Holds the wrapper maps built for one definition, split into diagram, icon and connector pane
 * items, together with the definition and its own wrapper. The constructor creates empty maps, so
 * lookups on a fresh instance return empty results instead of failing. GetContentWrappersInOwner
 * picks one of these maps based on the owner's type.
 */
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.Restricted.Comparison.MrdCompare
{
    /// <summary>
    /// Define the content special for Definition which need to be compared.
    /// </summary>
    public class DspFullContentInformation : IDefinitionContentInformation
    {
        public IDictionary<Content, ContentWrapper> DspDiagramItems { get; internal set; }
        public IDictionary<Content, ContentWrapper> IconItems { get; internal set; }
        public IDictionary<Content, ContentWrapper> ConnectorPaneItems { get; internal set; }
        public ContentWrapper DefinitionItem { get; internal set; }
        public Definition Definition { get; internal set; }

        public DspFullContentInformation()
        {
            DspDiagramItems = new Dictionary<Content, ContentWrapper>();
            IconItems = new Dictionary<Content, ContentWrapper>();
            ConnectorPaneItems = new Dictionary<Content, ContentWrapper>();
        }

        public IEnumerable<ContentWrapper> GetContentWrappersInOwner(Content owner)
        {
            // RootDiagram and its subclasses are checked first. An owner of any other unlisted
            // type gets an empty collection, and a null owner throws here at GetType.
            if(owner.GetType().IsAssignableTo(typeof(RootDiagram)))
            {
                return DspDiagramItems.Values;
            }
            if (owner is Icon)
            {
                return IconItems.Values;
            }
            else if(owner is ConnectorPane)
            {
                return ConnectorPaneItems.Values;
            }
            return new Collection<ContentWrapper>();
        }
    }
}
