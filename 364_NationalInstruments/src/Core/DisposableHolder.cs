using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Static helper class for creating <see cref="DisposableHolder{T}"/> from types supporting a default constructor.
    /// </summary>
    public static class DisposableHolder
    {
        /// <summary>
        /// Creates a <see cref="DisposableHolder{T}"/> containing a new instance of <typeparamref name="T"/>
        /// </summary>
        /// <typeparam name="T">The type of disposable to create.</typeparam>
        /// <param name="disposableCreator">The creator used to make the instance.</param>
        public static DisposableHolder<T> Create<T>(Func<T> disposableCreator) where T : class, IDisposable
        {
            return new DisposableHolder<T>(disposableCreator);
        }

        /// <summary>
        /// Creates a <see cref="DisposableHolder{T}"/> containing a default-constructed instance of <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">The type of disposable to create.</typeparam>
        public static DisposableHolder<T> Create<T>() where T : class, IDisposable, new()
        {
            // The cached creator delegate is reused, so no new closure is allocated on each call.
            return new DisposableHolder<T>(DisposableHolderCreators<T>.MakeDisposable);
        }

        private static class DisposableHolderCreators<T> where T : class, IDisposable, new()
        {
            public static Func<T> MakeDisposable { get { return _makeDisposable; } }
            /// <summary>
            /// A static field in a generic class gives one delegate for each closed T, created
            /// once.
            /// </summary>
            private static readonly Func<T> _makeDisposable = () => { return new T(); };
        }
    }

    /// <summary>
    /// Holds an instance of <typeparamref name="T"/> that will be disposed upon invocation of <see cref="DisposableHolder{T}.Dispose"/>.
    /// Also provides the ability to <em>Release</em> the enclosed value, so that when the <see cref="DisposableHolder{T}"/> is disposed,
    /// the enclosed value will not be disposed.
    /// 
    /// Useful for scenarios where you want explicit control over the lifetime of an object, where you want to associate an object with another object's lifetime,
    /// or when you have an object whose effect on program behavior needs to be undone after it's lifetime is ended.
    /// </summary>
    /// <typeparam name="T">The type of enclosed disposable.</typeparam>
    public sealed class DisposableHolder<T> : IDisposable where T : class, IDisposable
    {
        /// <summary>
        /// Gets the contained instance.
        /// </summary>
        public T Value { get; private set;}

        /// <summary>
        /// Creates a DisposableHolder.
        /// </summary>
        /// <param name="disposableCreator">The creator used to make the contained instance.</param>
        public DisposableHolder(Func<T> disposableCreator)
        {
            // The creator runs right away. If it throws, no holder is created and nothing is
            // disposed.
            Value = disposableCreator();
        }

        /// <summary>
        /// Releases the contained instance from this DisposableHolder.
        /// </summary>
        /// <returns>The previously contained instance.</returns>
        public T Release()
        {
            var temp = Value;
            // After Release, Dispose does nothing, and the caller becomes responsible for
            // disposing the returned value.
            Value = default(T);
            return temp;
        }

        /// <summary>
        /// Clears the reference to the enclosed object and calls <see cref="IDisposable.Dispose"/> on it if it is not null.
        /// </summary>
        public void Dispose()
        {
            if(Value != null)
            {
                // Value is cleared only after Dispose returns. If Dispose throws, Value stays set
                // and a later Dispose call will try again.
                Value.Dispose();
                Value = default(T);
            }
        }
    }
}
