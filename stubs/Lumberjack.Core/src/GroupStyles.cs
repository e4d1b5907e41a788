// Stand-in for the data-logging program's core: the group styles of its channel table (how a table group that
// stands for a device, slot, port, accessory or channel subsystem is drawn), written from the calls of the
// providers that describe their own groups.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack
{
    /// <summary>How a hardware group of the channel table is drawn.</summary>
    public enum HardwareStyle
    {
        None,
        PxiSlot,
        Port,
        ChannelSubsystem,
        Accessory
    }

    /// <summary>The look of one group of the channel table.</summary>
    public class GroupStyleInfo
    {
        public HardwareStyle HardwareStyle { get; set; }

        public string Label { get; set; }

        public string SubLabel { get; set; }

        public string ShortLabel { get; set; }

        public string SlotNumber { get; set; }

        public string IconPath { get; set; }

        public bool IsDisconnected { get; set; }

        public bool HasError { get; set; }

        public bool HasWarning { get; set; }

        public string DisconnectedText { get; set; }
    }

    /// <summary>Gives the style of the table groups a model stands for; null for a group it doesn't know.</summary>
    public interface IGroupStyleProvider
    {
        GroupStyleInfo GetGroupStyleInfo(GroupPathData groupPath);
    }

    /// <summary>Creates the group style provider of the models it supports (exported through MEF).</summary>
    public interface IGroupStyleProviderFactory
    {
        bool Supports(Element model);

        IGroupStyleProvider CreateGroupStyleProvider(Element model);
    }

    /// <summary>
    /// A group style provider over a model whose child models each have their own provider: it observes the
    /// model, keeps one provider per child model (from the exported factories) as children come and go.
    /// </summary>
    public abstract class CompositeGroupStyleProviderModelObserver<TModel, TChildModel> : IGroupStyleProvider, IModelObserver
        where TModel : Element
        where TChildModel : Element
    {
        private readonly Dictionary<TChildModel, IGroupStyleProvider> _providers = new Dictionary<TChildModel, IGroupStyleProvider>();

        protected CompositeGroupStyleProviderModelObserver(TModel model)
        {
            Model = model;
            model.AddObserver(this);
        }

        protected TModel Model { get; }

        /// <summary>Child models that came in since the last look, added on the next one.</summary>
        protected List<TChildModel> ChildModelsToAdd { get; } = new List<TChildModel>();

        /// <summary>Child models that went away since the last look, removed on the next one.</summary>
        protected List<TChildModel> ChildModelsToRemove { get; } = new List<TChildModel>();

        /// <summary>Gets the child models with a provider, after the pending additions and removals.</summary>
        protected IEnumerable<TChildModel> Models
        {
            get
            {
                AddModels(ChildModelsToAdd.ToList());
                ChildModelsToAdd.Clear();
                foreach (var model in ChildModelsToRemove)
                {
                    _providers.Remove(model);
                }

                ChildModelsToRemove.Clear();
                return _providers.Keys.ToList();
            }
        }

        protected void AddModels(IEnumerable<TChildModel> models)
        {
            var factories = Model.Host?.GetSharedExportedValues<IGroupStyleProviderFactory>() ?? Enumerable.Empty<IGroupStyleProviderFactory>();
            foreach (var model in models)
            {
                var factory = factories.FirstOrDefault(f => f.Supports(model));
                if (factory != null && !_providers.ContainsKey(model))
                {
                    _providers.Add(model, factory.CreateGroupStyleProvider(model));
                }
            }
        }

        protected bool TryGetProviderForModel(TChildModel model, out IGroupStyleProvider provider)
        {
            provider = null;
            return model != null && _providers.TryGetValue(model, out provider);
        }

        public abstract GroupStyleInfo GetGroupStyleInfo(GroupPathData groupPath);

        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (newComponent is TChildModel child)
            {
                ChildModelsToAdd.Add(child);
            }
        }

        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (oldComponent is TChildModel child)
            {
                ChildModelsToRemove.Add(child);
            }
        }

        public virtual bool ModelDetached(Element modelElement) => false;
    }
}
