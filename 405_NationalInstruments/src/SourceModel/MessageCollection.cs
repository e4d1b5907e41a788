using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The messages of a message scope (a source file's), each placed on an element of the scope.
    /// </summary>
    public interface IMessageCollection : IEnumerable<MessageInfo>, INotifyCollectionChanged
    {
        /// <summary>Gets the messages placed on <paramref name="element"/>.</summary>
        /// <param name="element">The element.</param>
        /// <returns>The messages.</returns>
        IEnumerable<IMessage> GetMessages(Element element);

        /// <summary>Places <paramref name="message"/> on <paramref name="element"/>.</summary>
        /// <param name="element">The element.</param>
        /// <param name="message">The message.</param>
        void Add(Element element, IMessage message);

        /// <summary>Removes <paramref name="message"/> from <paramref name="element"/>.</summary>
        /// <param name="element">The element.</param>
        /// <param name="message">The message.</param>
        /// <returns>Whether it was there.</returns>
        bool Remove(Element element, IMessage message);

        /// <summary>Removes every message <paramref name="match"/> picks, given the element it is placed on.</summary>
        /// <param name="match">Picks the messages to remove.</param>
        /// <returns>The number removed.</returns>
        int RemoveAll(Func<Element, IMessage, bool> match);
    }

    /// <summary>
    /// The messages of a message scope. Enumerating it gives a snapshot, so the compiler may clear and add messages
    /// while a reader goes through them.
    /// </summary>
    public sealed class MessageCollection : IMessageCollection
    {
        /// <summary>The property name a change of an element's messages goes by beside the model's properties (this collection
        /// reports its own changes through <see cref="CollectionChanged"/>).</summary>
        public const string MessagesName = "Messages";

        private readonly object _lock = new object();
        private readonly List<KeyValuePair<Element, MessageInfo>> _entries = new List<KeyValuePair<Element, MessageInfo>>();

        /// <inheritdoc />
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <inheritdoc />
        public IEnumerable<IMessage> GetMessages(Element element)
        {
            lock (_lock)
            {
                return _entries.Where(entry => entry.Key == element).Select(entry => entry.Value.Message).ToList();
            }
        }

        /// <inheritdoc />
        public void Add(Element element, IMessage message)
        {
            var info = new MessageInfo(message, null);
            lock (_lock)
            {
                _entries.Add(new KeyValuePair<Element, MessageInfo>(element, info));
            }
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, info));
        }

        /// <inheritdoc />
        public bool Remove(Element element, IMessage message)
        {
            return RemoveAll((placedOn, placed) => placedOn == element && ReferenceEquals(placed, message)) > 0;
        }

        /// <inheritdoc />
        public int RemoveAll(Func<Element, IMessage, bool> match)
        {
            int removed;
            lock (_lock)
            {
                removed = _entries.RemoveAll(entry => match(entry.Key, entry.Value.Message));
            }
            if (removed > 0)
            {
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            return removed;
        }

        /// <inheritdoc />
        public IEnumerator<MessageInfo> GetEnumerator()
        {
            lock (_lock)
            {
                return _entries.Select(entry => entry.Value).ToList().GetEnumerator();
            }
        }

        /// <inheritdoc />
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Clears the messages of a message collection by what reported them.
    /// </summary>
    public static class MessageCollectionExtensions
    {
        /// <summary>Removes the messages <paramref name="match"/> picks.</summary>
        /// <param name="messages">The collection.</param>
        /// <param name="match">Picks the messages to remove.</param>
        public static void ClearBy(this IMessageCollection messages, Func<IMessage, bool> match)
        {
            messages.RemoveAll((element, message) => match(message));
        }

        /// <summary>Removes the messages of <paramref name="category"/> placed on <paramref name="element"/> (on any element when it is null).</summary>
        /// <param name="messages">The collection.</param>
        /// <param name="category">The category.</param>
        /// <param name="element">The element, or null.</param>
        public static void ClearByCategory(this IMessageCollection messages, string category, Element element = null)
        {
            messages.RemoveAll((placedOn, message) => message.Category == category && (element == null || placedOn == element));
        }

        /// <summary>Removes the messages that the compile of <paramref name="originatingSource"/> reported.</summary>
        /// <param name="messages">The collection.</param>
        /// <param name="originatingSource">The build's source.</param>
        public static void ClearByOriginatingSource(this IMessageCollection messages, Element originatingSource)
        {
            messages.RemoveAll((element, message) => message.OriginatingSource == originatingSource);
        }

        /// <summary>
        /// Removes the messages reported on the element an identifier names: those placed on a content of that id and
        /// those that name it (<see cref="Message.ModelReferenceIdentifier"/>, the messages of an element not loaded).
        /// </summary>
        /// <param name="messages">The messages.</param>
        /// <param name="reportingElement">The identifier of the element (<see cref="Content.CreateModelReferenceIdentifier"/>).</param>
        public static void ClearByReportingElement(this IMessageCollection messages, ModelReferenceIdentifier reportingElement)
        {
            messages.RemoveAll((element, message) => Equals((message as Message)?.ModelReferenceIdentifier, reportingElement)
                || (element is Content content && Equals(content.CreateModelReferenceIdentifier(), reportingElement)));
        }
    }
}
