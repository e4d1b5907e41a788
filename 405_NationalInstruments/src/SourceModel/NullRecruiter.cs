using System;
using System.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The recruiter of elements that belong to no model with a transaction manager: nothing is recorded, the changes
    /// simply stand. Each thread has its own identifier dictionary for such elements.
    /// </summary>
    public sealed class NullRecruiter : ITransactionRecruiter
    {
        private static readonly ThreadLocal<NullRecruiter> _current = new ThreadLocal<NullRecruiter>(() => new NullRecruiter());

        private NullRecruiter()
        {
        }

        /// <summary>Gets the recruiter of this thread.</summary>
        public static NullRecruiter Current => _current.Value;

        /// <inheritdoc />
        public IdentifierDictionary IdentifierDictionary { get; private set; } = new IdentifierDictionary();

        /// <inheritdoc />
        public bool IsRecording => false;

        /// <inheritdoc />
        public void EnlistPropertyItem<T>(Element element, string propertyName, T oldValue, T newValue, PropertySetter<T> setter, TransactionHints hints = TransactionHints.Semantic)
        {
            element?.RaisePropertyChanged(propertyName);
        }

        /// <inheritdoc />
        public void EnlistPropertyChanged(Element element, string propertyName)
        {
            element?.RaisePropertyChanged(propertyName);
        }

        /// <inheritdoc />
        public void EnlistTransactionItem(TransactionItem item)
        {
            item.Notify();
        }

        /// <summary>
        /// Gives the recruiter a fresh identifier dictionary until the result is disposed (content made meanwhile, as a
        /// model read in a detached place, registers there and not in the thread's shared dictionary).
        /// </summary>
        /// <returns>Puts the previous dictionary back when disposed.</returns>
        public IDisposable SwitchToScratchIdentifierDictionary()
        {
            var previous = IdentifierDictionary;
            IdentifierDictionary = new IdentifierDictionary();
            return new DisposeAction(() => IdentifierDictionary = previous);
        }

        /// <inheritdoc />
        public IDisposable DisableTransactionRecording()
        {
            return new DisposeAction(() => { });
        }

        /// <inheritdoc />
        public bool CheckReadAccess()
        {
            // Elements of no model have no lock to hold.
            return true;
        }
    }
}
