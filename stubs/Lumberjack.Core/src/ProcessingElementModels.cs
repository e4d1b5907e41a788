// Stand-in for the data-logging program's core: the processing-element framework's model side (the base of a
// provider's processing-element model, the document element that holds those models, the locked view of a model's
// component subsets) and the synchronization models,
// written from the DAQmx provider's (371) calls only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.PefSupervisor;
using NationalInstruments.PefSupervisor.IOPEFEngineMessages;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// A list over a model's component subset whose reads take the model's read lock (the writes run in the model's
    /// transactions, which lock it themselves).
    /// </summary>
    public sealed class LockingSourceModelCollection<T> : IList<T>
    {
        private readonly IList<T> _items;
        private readonly Func<IDisposable> _acquireReadLock;

        public LockingSourceModelCollection(IList<T> items, Func<IDisposable> acquireReadLock)
        {
            _items = items;
            _acquireReadLock = acquireReadLock;
        }

        public T this[int index]
        {
            get
            {
                using (_acquireReadLock())
                {
                    return _items[index];
                }
            }
            set { _items[index] = value; }
        }

        public int Count
        {
            get
            {
                using (_acquireReadLock())
                {
                    return _items.Count;
                }
            }
        }

        public bool IsReadOnly => _items.IsReadOnly;

        public void Add(T item) => _items.Add(item);

        public void Clear() => _items.Clear();

        public void Insert(int index, T item) => _items.Insert(index, item);

        public bool Remove(T item) => _items.Remove(item);

        public void RemoveAt(int index) => _items.RemoveAt(index);

        public bool Contains(T item)
        {
            using (_acquireReadLock())
            {
                return _items.Contains(item);
            }
        }

        public int IndexOf(T item)
        {
            using (_acquireReadLock())
            {
                return _items.IndexOf(item);
            }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            using (_acquireReadLock())
            {
                _items.CopyTo(array, arrayIndex);
            }
        }

        /// <summary>Enumerates a copy taken under the read lock, so the caller may change the model meanwhile.</summary>
        public IEnumerator<T> GetEnumerator()
        {
            T[] copy;
            using (_acquireReadLock())
            {
                copy = new T[_items.Count];
                _items.CopyTo(copy, 0);
            }
            return ((IEnumerable<T>)copy).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// The model of a provider's processing element in the system document: the channels it produces and consumes.
    /// </summary>
    public abstract partial class ProcessingElementModel : UIModel, ISubsystem
    {
        public abstract IList<ProducerSubsystemChannel> Producers { get; }

        public abstract IList<ConsumerSubsystemChannel> Consumers { get; }

        /// <summary>The elements whose messages are shown for this processing element: the element itself.</summary>
        public virtual IEnumerable<UIModel> PossibleMessageSources => new UIModel[] { this };

        /// <summary>Brings the model's derived state up to date when it joins the system; nothing at this level.</summary>
        public virtual void UpdateModel()
        {
        }
    }

    /// <summary>
    /// The element of the channel-specification document that holds the system's processing-element models (its
    /// components); the providers' edits of the system run in its transactions.
    /// </summary>
    public class SourceModelSubsystemOwner : UIModel
    {
        private const string LocalName = "SourceModelSubsystemOwner";

        protected SourceModelSubsystemOwner()
        {
        }

        [XmlParserFactoryMethod(LocalName, Sync.SynchronizationModel.CoreNamespace)]
        public static SourceModelSubsystemOwner Create(IElementCreateInfo info)
        {
            var owner = new SourceModelSubsystemOwner();
            owner.Initialize(info);
            return owner;
        }

        public override XName XmlElementName => XName.Get(LocalName, Sync.SynchronizationModel.CoreNamespace);

        private OwnerComponentCollection _components;

        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Adds <paramref name="model"/> to the document, unless it is already in one.</summary>
        public void AddProcessingElementModel(ProcessingElementModel model)
        {
            if (model.Owner == null)
            {
                AddComponent(model);
            }
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.Sync
{
    /// <summary>
    /// How the processing elements of a chassis or module start together: the signal they subscribe to.
    /// </summary>
    public abstract class SynchronizationModel : UIModel
    {
        internal const string CoreNamespace = "http://www.ni.com/Lumberjack.Core";

        public static readonly PropertySymbol IsSynchronizedSymbol = ExposePropertySymbol<SynchronizationModel>(nameof(IsSynchronized), false);

        public bool IsSynchronized
        {
            get { return ImmediateValueOrDefault<bool>(IsSynchronizedSymbol); }
            set { SetOrReplaceImmediateValue(IsSynchronizedSymbol, value); }
        }

        public virtual bool SupportsMultiDeviceSync => false;

        /// <summary>The signal the elements subscribe to; the null signal when they are not synchronized.</summary>
        public virtual ProcessingElementSynchronizationSignal SynchronizationSignal => ProcessingElementSynchronizationSignal.NullSynchronizationSignal;
    }

    /// <summary>
    /// No synchronization.
    /// </summary>
    public sealed class NullSynchronizationModel : SynchronizationModel
    {
        public static NullSynchronizationModel Instance { get; } = new NullSynchronizationModel();

        private NullSynchronizationModel()
        {
        }

        public override XName XmlElementName => XName.Get(nameof(NullSynchronizationModel), CoreNamespace);
    }

    /// <summary>
    /// Synchronization through a hardware signal that every element of the chassis subscribes to.
    /// </summary>
    public class SignalBasedSynchronizationModel : SynchronizationModel
    {
        private const string LocalName = "SignalBasedSynchronizationModel";
        private static int _lastSignalNumber;
        private ProcessingElementSynchronizationSignal _signal;

        protected SignalBasedSynchronizationModel()
        {
        }

        public override XName XmlElementName => XName.Get(LocalName, CoreNamespace);

        public static SignalBasedSynchronizationModel Create(IElementCreateInfo info, ChassisModel chassisModel)
        {
            var model = new SignalBasedSynchronizationModel();
            model.Initialize(info);
            model.IsSynchronized = true;
            return model;
        }

        [XmlParserFactoryMethod(LocalName, CoreNamespace)]
        public static SignalBasedSynchronizationModel Create(IElementCreateInfo info) => Create(info, null);

        public override ProcessingElementSynchronizationSignal SynchronizationSignal =>
            IsSynchronized ? _signal ?? (_signal = CreateNewHardwareSyncSignal(Host)) : ProcessingElementSynchronizationSignal.NullSynchronizationSignal;

        /// <summary>A new signal, named uniquely among the signals of this session.</summary>
        public static ProcessingElementSynchronizationSignal CreateNewHardwareSyncSignal(ICompositionHost host)
        {
            int number = Interlocked.Increment(ref _lastSignalNumber);
            return new ProcessingElementSynchronizationSignal("HardwareSync" + number, SignalType.LabelName);
        }
    }

    /// <summary>
    /// Chooses the synchronization model for a chassis.
    /// </summary>
    public interface ISynchronizationModelProvider
    {
        bool IsSupported(HardwareInformation hardwareInformation);

        SynchronizationModel CreateModel(IElementCreateInfo info, ChassisModel chassisModel);

        double Weight { get; }
    }
}
