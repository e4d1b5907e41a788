using System;
using System.Collections.Generic;
using System.Text;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This object wraps a StringBuilder, and keeps a pool of the raw string builders.
    /// When the StringBuilder is disposed, it will be stored in the pool to be re-used.
    /// Be sure you are only writing code where you are confident that the string builders
    /// are going to be disposed when they are no longer needed. (For example, don't return pooled string builders as the
    /// return value of a getter.
    /// </summary>
    public class PooledStringBuilder : IDisposable
    {
        /// <summary>
        /// The pool is shared by every instance on every thread, so each push and pop happens under
        /// a lock on this stack.
        /// </summary>
        private static readonly Stack<StringBuilder> _sharedBuilders = new Stack<StringBuilder>();

        /// <summary>
        /// Gets the string builder inside this object.
        /// </summary>
        public StringBuilder Builder
        {
            get;
            private set;
        }

        /// <summary>
        /// Construct a new pooled builder.
        /// </summary>
        /// <param name="initialValue">The starting value of the builder.</param>
        public PooledStringBuilder(string initialValue)
            : this()
        {
            // The initial value is appended after the constructor chain has fetched and cleared a
            // builder, so pooled contents never leak into it.
            Builder.Append(initialValue);
        }

        /// <summary>
        /// Construct a new pooled builder.
        /// </summary>
        public PooledStringBuilder()
        {
            lock (_sharedBuilders)
            {
                if (_sharedBuilders.Count > 0)
                {
                    Builder = _sharedBuilders.Pop();
                    // Clear resets the length but keeps the grown capacity, which is what reuse
                    // saves. Without it the previous owner's text would still be there.
                    Builder.Clear();
                }
                else
                {
                    Builder = new StringBuilder();
                }
            }
        }

        /// <summary>
        /// Gets a pooled builder; dispose it to hand the builder back to the pool.
        /// </summary>
        public static PooledStringBuilder GetInstance()
        {
            return new PooledStringBuilder();
        }

        /// <summary>
        /// Gets a pooled builder that starts with a value; dispose it to hand the builder back to the pool.
        /// </summary>
        /// <param name="initialValue">The starting value of the builder.</param>
        public static PooledStringBuilder GetInstance(string initialValue)
        {
            return new PooledStringBuilder(initialValue);
        }

        /// <summary>
        /// Dispose Destructor.
        /// </summary>
        ~PooledStringBuilder()
        {
            // An instance that is never disposed still hands its builder back to the pool when it
            // is finalized.
            Dispose(false);
        }

        /// <summary>
        /// Append a string onto the string builder.
        /// </summary>
        /// <param name="toAppend">The string to append.</param>
        /// <returns>The pooled string builder.</returns>
        public PooledStringBuilder Append(string toAppend)
        {
            Builder.Append(toAppend);
            return this;
        }

        /// <summary>
        /// Append a character onto the string builder.
        /// </summary>
        /// <param name="toAppend">The character to append.</param>
        /// <returns>The pooled string builder.</returns>
        public PooledStringBuilder Append(char toAppend)
        {
            Builder.Append(toAppend);
            return this;
        }

        /// <summary>
        /// Append an integer onto the string builder.
        /// </summary>
        /// <param name="toAppend">The integer to append.</param>
        /// <returns>The pooled string builder.</returns>
        public PooledStringBuilder Append(int toAppend)
        {
            Builder.Append(toAppend);
            return this;
        }

        /// <summary>
        /// Append a long onto the string builder.
        /// </summary>
        /// <param name="toAppend">The long to append.</param>
        /// <returns>The pooled string builder.</returns>
        public PooledStringBuilder Append(long toAppend)
        {
            Builder.Append(toAppend);
            return this;
        }

        /// <summary>
        /// Append an unsigned integer onto the string builder.
        /// </summary>
        /// <param name="toAppend">The unsigned integer to append.</param>
        /// <returns>The pooled string builder.</returns>
        public PooledStringBuilder Append(uint toAppend)
        {
            Builder.Append(toAppend);
            return this;
        }

        /// <summary>
        /// Append a pooled string builder onto the string builder.
        /// </summary>
        /// <param name="toAppend">The pooled string builder to append.</param>
        /// <returns>The pooled string builder.</returns>
        public PooledStringBuilder Append(PooledStringBuilder toAppend)
        {
            Builder.Append(toAppend.Builder);
            return this;
        }

        /// <summary>
        /// Dispose the string builder, and return it to the pool.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After Dispose, Builder is null, so Append, Clear, ToString and Length on this
            // instance throw NullReferenceException.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clear the string builder.
        /// </summary>
        public void Clear()
        {
            Builder.Clear();
        }

        private void Dispose(bool disposing)
        {
            // A second Dispose finds Builder null and does nothing, so one builder is never pushed
            // twice.
            if (Builder != null)
            {
                lock (_sharedBuilders)
                {
                    // Limit the number of string builders we're going to stick
                    // in the pool. This should keep us from hoarding too much memory
                    // for builders that may not be useful later
                    if (_sharedBuilders.Count < 48)
                    {
                        _sharedBuilders.Push(Builder);
                    }
                    // Builder is dropped from this instance in both cases; when 48 builders are
                    // already pooled, this one is left for the garbage collector. A reference to
                    // Builder kept past Dispose may be handed to, and overwritten by, the next
                    // instance that pops it.
                    Builder = null;
                }
            }
        }

        /// <summary>
        /// Returns the string that is represented by this object.
        /// </summary>
        /// <returns>A string that represents this object.</returns>
        public override string ToString()
        {
            return Builder.ToString();
        }

        /// <summary>
        /// Gets the length of the pooled string builder.
        /// </summary>
        public int Length
        {
            get
            {
                return Builder.Length;
            }
        }
    }
}
