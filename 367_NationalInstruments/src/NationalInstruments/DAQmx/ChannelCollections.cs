using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.DAQmx
{
    // The halves of the channel collections that their files leave out: the task they list, the
    // count and the lookups (through Module1's channel helpers, which read the task's channel list and
    // make the channel objects; like the task's members they refuse a disposed task), copying, and
    // the enumerators the task invalidates when its channels change.

    public partial class AIChannelCollection
    {
        private readonly Task m_task;
        private readonly List<AIChannelEnumerator> m_enumerators = new List<AIChannelEnumerator>();

        internal AIChannelCollection(Task task)
        {
            m_task = task;
        }

        /// <summary>
        /// The number of AI channels in the task: all of the task's channels when they are AI channels, else 0.
        /// </summary>
        public int Count
        {
            get { m_task.ThrowIfDisposed(); return (int)Module1.GetChannelCount(m_task, ChannelType.AI); }
        }

        public AIChannel this[long index]
        {
            get { m_task.ThrowIfDisposed(); return (AIChannel)Module1.GetChannelByIndex(m_task, index); }
        }

        /// <summary>
        /// The channels named (a list or range of the task's channel names); an empty string names them all.
        /// </summary>
        public AIChannel this[string channelName]
        {
            get { m_task.ThrowIfDisposed(); return (AIChannel)Module1.GetChannel(m_task, channelName, ChannelType.AI); }
        }

        public void CopyTo(AIChannel[] array, int index)
        {
            ((ICollection)this).CopyTo(array, index);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            if (array == null)
                throw Internal.ExceptionBuilder.ArgumentNull("array");
            int count = Count;
            for (int i = 0; i < count; i++)
                array.SetValue(this[i], index + i);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        public IEnumerator GetEnumerator()
        {
            AIChannelEnumerator enumerator = new AIChannelEnumerator(this);
            lock (m_enumerators)
                m_enumerators.Add(enumerator);
            return enumerator;
        }

        internal void InvalidateEnumerators()
        {
            lock (m_enumerators)
            {
                foreach (AIChannelEnumerator enumerator in m_enumerators)
                    enumerator.IsInvalid = true;
                m_enumerators.Clear();
            }
        }
    }

    public partial class AOChannelCollection
    {
        private readonly Task m_task;
        private readonly List<AOChannelEnumerator> m_enumerators = new List<AOChannelEnumerator>();

        internal AOChannelCollection(Task task)
        {
            m_task = task;
        }

        /// <summary>
        /// The number of AO channels in the task: all of the task's channels when they are AO channels, else 0.
        /// </summary>
        public int Count
        {
            get { m_task.ThrowIfDisposed(); return (int)Module1.GetChannelCount(m_task, ChannelType.AO); }
        }

        public AOChannel this[long index]
        {
            get { m_task.ThrowIfDisposed(); return (AOChannel)Module1.GetChannelByIndex(m_task, index); }
        }

        /// <summary>
        /// The channels named (a list or range of the task's channel names); an empty string names them all.
        /// </summary>
        public AOChannel this[string channelName]
        {
            get { m_task.ThrowIfDisposed(); return (AOChannel)Module1.GetChannel(m_task, channelName, ChannelType.AO); }
        }

        public void CopyTo(AOChannel[] array, int index)
        {
            ((ICollection)this).CopyTo(array, index);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            if (array == null)
                throw Internal.ExceptionBuilder.ArgumentNull("array");
            int count = Count;
            for (int i = 0; i < count; i++)
                array.SetValue(this[i], index + i);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        public IEnumerator GetEnumerator()
        {
            AOChannelEnumerator enumerator = new AOChannelEnumerator(this);
            lock (m_enumerators)
                m_enumerators.Add(enumerator);
            return enumerator;
        }

        internal void InvalidateEnumerators()
        {
            lock (m_enumerators)
            {
                foreach (AOChannelEnumerator enumerator in m_enumerators)
                    enumerator.IsInvalid = true;
                m_enumerators.Clear();
            }
        }
    }

    public partial class CIChannelCollection
    {
        private readonly Task m_task;
        private readonly List<CIChannelEnumerator> m_enumerators = new List<CIChannelEnumerator>();

        internal CIChannelCollection(Task task)
        {
            m_task = task;
        }

        /// <summary>
        /// The number of CI channels in the task: all of the task's channels when they are CI channels, else 0.
        /// </summary>
        public int Count
        {
            get { m_task.ThrowIfDisposed(); return (int)Module1.GetChannelCount(m_task, ChannelType.CI); }
        }

        public CIChannel this[long index]
        {
            get { m_task.ThrowIfDisposed(); return (CIChannel)Module1.GetChannelByIndex(m_task, index); }
        }

        /// <summary>
        /// The channels named (a list or range of the task's channel names); an empty string names them all.
        /// </summary>
        public CIChannel this[string channelName]
        {
            get { m_task.ThrowIfDisposed(); return (CIChannel)Module1.GetChannel(m_task, channelName, ChannelType.CI); }
        }

        public void CopyTo(CIChannel[] array, int index)
        {
            ((ICollection)this).CopyTo(array, index);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            if (array == null)
                throw Internal.ExceptionBuilder.ArgumentNull("array");
            int count = Count;
            for (int i = 0; i < count; i++)
                array.SetValue(this[i], index + i);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        public IEnumerator GetEnumerator()
        {
            CIChannelEnumerator enumerator = new CIChannelEnumerator(this);
            lock (m_enumerators)
                m_enumerators.Add(enumerator);
            return enumerator;
        }

        internal void InvalidateEnumerators()
        {
            lock (m_enumerators)
            {
                foreach (CIChannelEnumerator enumerator in m_enumerators)
                    enumerator.IsInvalid = true;
                m_enumerators.Clear();
            }
        }
    }

    public partial class COChannelCollection
    {
        private readonly Task m_task;
        private readonly List<COChannelEnumerator> m_enumerators = new List<COChannelEnumerator>();

        internal COChannelCollection(Task task)
        {
            m_task = task;
        }

        /// <summary>
        /// The number of CO channels in the task: all of the task's channels when they are CO channels, else 0.
        /// </summary>
        public int Count
        {
            get { m_task.ThrowIfDisposed(); return (int)Module1.GetChannelCount(m_task, ChannelType.CO); }
        }

        public COChannel this[long index]
        {
            get { m_task.ThrowIfDisposed(); return (COChannel)Module1.GetChannelByIndex(m_task, index); }
        }

        /// <summary>
        /// The channels named (a list or range of the task's channel names); an empty string names them all.
        /// </summary>
        public COChannel this[string channelName]
        {
            get { m_task.ThrowIfDisposed(); return (COChannel)Module1.GetChannel(m_task, channelName, ChannelType.CO); }
        }

        public void CopyTo(COChannel[] array, int index)
        {
            ((ICollection)this).CopyTo(array, index);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            if (array == null)
                throw Internal.ExceptionBuilder.ArgumentNull("array");
            int count = Count;
            for (int i = 0; i < count; i++)
                array.SetValue(this[i], index + i);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        public IEnumerator GetEnumerator()
        {
            COChannelEnumerator enumerator = new COChannelEnumerator(this);
            lock (m_enumerators)
                m_enumerators.Add(enumerator);
            return enumerator;
        }

        internal void InvalidateEnumerators()
        {
            lock (m_enumerators)
            {
                foreach (COChannelEnumerator enumerator in m_enumerators)
                    enumerator.IsInvalid = true;
                m_enumerators.Clear();
            }
        }
    }

    public partial class DIChannelCollection
    {
        private readonly Task m_task;
        private readonly List<DIChannelEnumerator> m_enumerators = new List<DIChannelEnumerator>();

        internal DIChannelCollection(Task task)
        {
            m_task = task;
        }

        /// <summary>
        /// The number of DI channels in the task: all of the task's channels when they are DI channels, else 0.
        /// </summary>
        public int Count
        {
            get { m_task.ThrowIfDisposed(); return (int)Module1.GetChannelCount(m_task, ChannelType.DI); }
        }

        public DIChannel this[long index]
        {
            get { m_task.ThrowIfDisposed(); return (DIChannel)Module1.GetChannelByIndex(m_task, index); }
        }

        /// <summary>
        /// The channels named (a list or range of the task's channel names); an empty string names them all.
        /// </summary>
        public DIChannel this[string channelName]
        {
            get { m_task.ThrowIfDisposed(); return (DIChannel)Module1.GetChannel(m_task, channelName, ChannelType.DI); }
        }

        public void CopyTo(DIChannel[] array, int index)
        {
            ((ICollection)this).CopyTo(array, index);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            if (array == null)
                throw Internal.ExceptionBuilder.ArgumentNull("array");
            int count = Count;
            for (int i = 0; i < count; i++)
                array.SetValue(this[i], index + i);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        public IEnumerator GetEnumerator()
        {
            DIChannelEnumerator enumerator = new DIChannelEnumerator(this);
            lock (m_enumerators)
                m_enumerators.Add(enumerator);
            return enumerator;
        }

        internal void InvalidateEnumerators()
        {
            lock (m_enumerators)
            {
                foreach (DIChannelEnumerator enumerator in m_enumerators)
                    enumerator.IsInvalid = true;
                m_enumerators.Clear();
            }
        }
    }

    public partial class DOChannelCollection
    {
        private readonly Task m_task;
        private readonly List<DOChannelEnumerator> m_enumerators = new List<DOChannelEnumerator>();

        internal DOChannelCollection(Task task)
        {
            m_task = task;
        }

        /// <summary>
        /// The number of DO channels in the task: all of the task's channels when they are DO channels, else 0.
        /// </summary>
        public int Count
        {
            get { m_task.ThrowIfDisposed(); return (int)Module1.GetChannelCount(m_task, ChannelType.DO); }
        }

        public DOChannel this[long index]
        {
            get { m_task.ThrowIfDisposed(); return (DOChannel)Module1.GetChannelByIndex(m_task, index); }
        }

        /// <summary>
        /// The channels named (a list or range of the task's channel names); an empty string names them all.
        /// </summary>
        public DOChannel this[string channelName]
        {
            get { m_task.ThrowIfDisposed(); return (DOChannel)Module1.GetChannel(m_task, channelName, ChannelType.DO); }
        }

        public void CopyTo(DOChannel[] array, int index)
        {
            ((ICollection)this).CopyTo(array, index);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            if (array == null)
                throw Internal.ExceptionBuilder.ArgumentNull("array");
            int count = Count;
            for (int i = 0; i < count; i++)
                array.SetValue(this[i], index + i);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        public IEnumerator GetEnumerator()
        {
            DOChannelEnumerator enumerator = new DOChannelEnumerator(this);
            lock (m_enumerators)
                m_enumerators.Add(enumerator);
            return enumerator;
        }

        internal void InvalidateEnumerators()
        {
            lock (m_enumerators)
            {
                foreach (DOChannelEnumerator enumerator in m_enumerators)
                    enumerator.IsInvalid = true;
                m_enumerators.Clear();
            }
        }
    }
}
