using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The content of a tree by its identifiers; it also hands out the identifiers of new content, counting up from
    /// <see cref="MaxUniqueObjectId"/>.
    /// </summary>
    public sealed class IdentifierDictionary
    {
        private readonly Dictionary<ContentId, Content> _items = new Dictionary<ContentId, Content>();
        private readonly List<IIdentifierDictionaryObserver> _observers = new List<IIdentifierDictionaryObserver>();
        private readonly Dictionary<Content, List<IObserveContent>> _contentObservers = new Dictionary<Content, List<IObserveContent>>();
        private int _movingDepth;

        /// <summary>Begins the move of an element from one owner to another within the model: the contents it detaches on the
        /// way are not reported as removed.</summary>
        internal void BeginMove()
        {
            _movingDepth++;
        }

        /// <summary>Ends a move begun by <see cref="BeginMove"/>.</summary>
        internal void EndMove()
        {
            _movingDepth--;
        }

        /// <summary>Gets or sets the largest numeric identifier handed out or registered so far.</summary>
        public uint MaxUniqueObjectId { get; set; }

        /// <summary>Gets the registered content.</summary>
        public IEnumerable<KeyValuePair<ContentId, Content>> Items => _items.ToList();

        /// <summary>Gets a text that lists the registered content, for diagnostics.</summary>
        public string AsFormattedString
        {
            get
            {
                var builder = new StringBuilder();
                builder.AppendLine(FormattableString.Invariant($"MaxUniqueObjectId: {MaxUniqueObjectId}"));
                foreach (var pair in _items.OrderBy(p => p.Key))
                {
                    builder.AppendLine(FormattableString.Invariant($"{pair.Key}: {pair.Value.GetType().Name}"));
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// Hands out a new identifier, one above the largest so far.
        /// </summary>
        /// <returns>The identifier.</returns>
        public ContentId CreateUniqueIdentifier()
        {
            MaxUniqueObjectId++;
            return ContentId.Parse(MaxUniqueObjectId.ToString("x", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Finds content by its identifier (while a parse runs, also the contents it made, not yet in their tree).
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="content">The content, or null.</param>
        /// <returns>Whether it was found.</returns>
        public bool TryGetValue(ContentId identifier, out Content content)
        {
            return _items.TryGetValue(identifier, out content) || Persistence.ParsedElementServices.TryGetContent(identifier, out content);
        }

        /// <summary>
        /// Registers content under its identifier; the largest identifier so far grows to cover it.
        /// </summary>
        /// <param name="content">The content.</param>
        public void Register(Content content)
        {
            var identifier = content.Identifier;
            if (identifier.IsDefault())
            {
                return;
            }
            _items[identifier] = content;
            var value = identifier.IdValue;
            if (value > MaxUniqueObjectId && value != uint.MaxValue)
            {
                MaxUniqueObjectId = value;
            }
            foreach (var observer in _observers.ToList())
            {
                observer.IdentifierRegistered(identifier, content);
            }
        }

        /// <summary>Gets the other content registered under a content's identifier, or null.</summary>
        /// <param name="content">The content.</param>
        /// <returns>The other content.</returns>
        internal Content GetOther(Content content) => _items.TryGetValue(content.Identifier, out var registered) && registered != content ? registered : null;

        /// <summary>
        /// Removes content from the dictionary.
        /// </summary>
        /// <param name="content">The content.</param>
        public void Unregister(Content content)
        {
            Content registered;
            if (_items.TryGetValue(content.Identifier, out registered) && registered == content)
            {
                _items.Remove(content.Identifier);
            }
        }

        /// <summary>
        /// Removes all content.
        /// </summary>
        public void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// Adds an observer told of the content registered from now on.
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void RegisterObserver(IIdentifierDictionaryObserver observer)
        {
            _observers.Add(observer);
        }

        /// <summary>
        /// Removes an observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void UnregisterObserver(IIdentifierDictionaryObserver observer)
        {
            _observers.Remove(observer);
        }

        /// <summary>
        /// Adds an observer told when one content is removed from the model (see <see cref="ContentRemoved"/>).
        /// </summary>
        /// <param name="target">The content observed.</param>
        /// <param name="observer">The observer.</param>
        public void RegisterObserver(Content target, IObserveContent observer)
        {
            List<IObserveContent> observers;
            if (!_contentObservers.TryGetValue(target, out observers))
            {
                observers = new List<IObserveContent>();
                _contentObservers.Add(target, observers);
            }
            if (!observers.Contains(observer))
            {
                observers.Add(observer);
            }
        }

        /// <summary>
        /// Removes an observer of one content.
        /// </summary>
        /// <param name="target">The content observed.</param>
        /// <param name="observer">The observer.</param>
        public void UnregisterObserver(Content target, IObserveContent observer)
        {
            List<IObserveContent> observers;
            if (_contentObservers.TryGetValue(target, out observers) && observers.Remove(observer) && observers.Count == 0)
            {
                _contentObservers.Remove(target);
            }
        }

        /// <summary>
        /// Tells the observers of a content that it was removed from the model (it is detaching from the tree); they
        /// observe it no longer.
        /// </summary>
        /// <param name="content">The content.</param>
        public void ContentRemoved(Content content)
        {
            if (_movingDepth > 0)
            {
                return;
            }
            List<IObserveContent> observers;
            if (_contentObservers.TryGetValue(content, out observers))
            {
                _contentObservers.Remove(content);
                foreach (var observer in observers)
                {
                    observer.ContentRemoved(content);
                }
            }
        }
    }

    /// <summary>
    /// An observer of the content registered in an <see cref="IdentifierDictionary"/>.
    /// </summary>
    public interface IIdentifierDictionaryObserver
    {
        /// <summary>
        /// Called when content is registered.
        /// </summary>
        /// <param name="identifier">Its identifier.</param>
        /// <param name="content">The content.</param>
        void IdentifierRegistered(ContentId identifier, Content content);
    }
}
