using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A string builder that creates content in utf-8 format rather than as a .Net string. This
    /// can avoid an unnecessary conversion - generating strings only to write them to file could
    /// waste a lot of memory.
    /// </summary>
    public sealed class Utf8StringBuilder : System.IDisposable
    {
        /// <summary>
        /// The pool is capped; builders released beyond this count are dropped instead of kept.
        /// </summary>
        private const int MaxSharedBuilders = 48;

        /// <summary>
        /// The pool is shared across threads, and every access is done under a lock on this stack.
        /// </summary>
        private static readonly Stack<BuilderInstance> _sharedBuilders = new Stack<BuilderInstance>();

        private BuilderInstance _builder;

        private static readonly Core.PlatformPerformanceCounter _counters = RegisterCounters();
        private static int _utf8BuilderAllocatedCounter;
        private static int _utf8BuilderUsedCounter;

        private static Core.PlatformPerformanceCounter RegisterCounters()
        {
            var retVal = new Core.PlatformPerformanceCounter("UTF8 String Builder");
            _utf8BuilderAllocatedCounter = retVal.AddCounter(
                "Allocated UTF8 Builders",
                "Number of allocated pooled string builders");
            _utf8BuilderUsedCounter = retVal.AddCounter(
                "UTF8 Builder Usages",
                "Total usages of a string builder");
            retVal.Register();
            return retVal;
        }

        /// <summary>
        /// Initializes a new instance of
        /// <see cref="Utf8StringBuilder" /> with the specified initial value.
        /// </summary>
        /// <param name="initialValue">The initial value.</param>
        public Utf8StringBuilder(string initialValue)
            : this()
        {
            AppendString(initialValue);
        }

        /// <summary>
        /// Initializes a new instance of <see cref="Utf8StringBuilder" />.
        /// </summary>
        public Utf8StringBuilder()
        {
            // A reused builder's stream is emptied, but its Buffer keeps whatever size it has
            // grown to.
            lock (_sharedBuilders)
            {
                _counters.IncrementCounter(_utf8BuilderUsedCounter);
                if (_sharedBuilders.Count != 0)
                {
                    _builder = _sharedBuilders.Pop();
                    _builder.Stream.SetLength(0);
                }
                else
                {
                    _builder = new BuilderInstance();
                    _counters.IncrementCounter(_utf8BuilderAllocatedCounter);
                }
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="Utf8StringBuilder"/> class.
        /// </summary>
        ~Utf8StringBuilder()
        {
            // The finalizer still returns the builder to the pool. The stream is only disposed on
            // an explicit Dispose.
            Dispose(false);
        }

        /// <summary>
        /// Converts the value of this instance to a <see cref="System.String" />.
        /// </summary>
        /// <returns>Converted instance to <see cref="System.String" />.</returns>
        /// <remarks>
        /// This just exists to help visualizers be simpler than if it was returning a string.
        /// </remarks>
        public override string ToString()
        {
            // This always returns an empty string; use DebugString or GetUtf8Bytes for the
            // content.
            return string.Empty;
        }

        /// <summary>
        /// Returns the string represented by this builder which can be used for debugging. Use
        /// the DebuggerDisplay or DebuggerVisualizer attributes instead to get it to automatically
        /// appear in Visual Studio.
        /// </summary>
        public string DebugString
        {
            get
            {
                // GetBuffer can be longer than the content, so it is read only up to
                // Stream.Length.
                return Encoding.UTF8.GetString(_builder.Stream.GetBuffer(), 0, (int)_builder.Stream.Length);
            }
        }

        /// <summary>
        /// Appends a string to this instance.
        /// </summary>
        /// <param name="toAppend">String to append.</param>
        /// <returns>
        /// Returns the current instance, to allow for chaining.
        /// </returns>
        public Utf8StringBuilder Append(string toAppend)
        {
            AppendString(toAppend);
            return this;
        }

        /// <summary>
        /// Appends an integer of a number to this instance.
        /// </summary>
        /// <param name="toAppend">Number to append.</param>
        /// <returns>Returns the current instance, to allow for chaining.</returns>
        public Utf8StringBuilder Append(int toAppend)
        {
            // This is entirely to try and avoid garbage collection - conversion would generate a
            // lot of garbage strings.
            var singleBuffer = _builder.Buffer;
            // Digits are written right to left, ending at index 11. This assumes Buffer holds at
            // least 12 bytes, and the 1024-byte initial buffer does.
            var currentIndex = 11;

            if (toAppend == 0)
            {
                // 48 is the UTF-8 byte for '0'.
                singleBuffer[currentIndex] = 48;
                currentIndex--;
            }
            else
            {
                var negative = toAppend < 0;

                while (toAppend != 0)
                {
                    var current = System.Math.Abs(toAppend % 10);
                    toAppend = toAppend / 10;
                    singleBuffer[currentIndex] = (byte)(current + 48);
                    currentIndex--;
                }

                if (negative)
                {
                    // 45 is the UTF-8 byte for '-'.
                    singleBuffer[currentIndex] = 45;
                    currentIndex--;
                }
            }

            // This writes from the last filled slot through index 11. For example, -42 fills
            // indexes 9 to 11 with "-42" and writes 3 bytes.
            _builder.Stream.Write(singleBuffer, currentIndex + 1, 11 - currentIndex);
            return this;
        }

        /// <summary>
        /// Appends a long to this instance.
        /// </summary>
        /// <param name="toAppend">Number to append.</param>
        /// <returns>Returns the current instance, to allow for chaining.</returns>
        /// <remarks>
        /// On a 64-bit system this isn't optimized properly.
        /// </remarks>
        public Utf8StringBuilder Append(long toAppend)
        {
            // Values within the int range use the int path; larger values are converted to a
            // string first.
            if (toAppend >= int.MinValue && toAppend <= int.MaxValue)
            {
                Append((int)toAppend);
            }
            else
            {
                AppendString(toAppend.ToString(CultureInfo.InvariantCulture));
            }

            return this;
        }

        /// <summary>
        /// Appends an unsigned integer of a number to this instance.
        /// </summary>
        /// <param name="toAppend">Number to append.</param>
        /// <returns>Returns the current instance, to allow for chaining.</returns>
        [CLSCompliant(false)]
        public Utf8StringBuilder Append(uint toAppend)
        {
            var singleBuffer = _builder.Buffer;
            var currentIndex = 11;

            if (toAppend == 0)
            {
                singleBuffer[currentIndex] = 48;
                currentIndex--;
            }

            while (toAppend != 0)
            {
                // The first character is the least significant digit - this is from
                // the least significant first.
                var current = toAppend % 10;
                toAppend = toAppend / 10;
                singleBuffer[currentIndex] = (byte)(current + 48);
                currentIndex--;
            }

            _builder.Stream.Write(singleBuffer, currentIndex + 1, 11 - currentIndex);

            return this;
        }

        /// <summary>
        /// Appends a Utf8StringBuilder to this instance.
        /// </summary>
        /// <param name="toAppend">Builder to append.</param>
        /// <returns>Returns the current instance, to allow for chaining.</returns>
        public Utf8StringBuilder Append(Utf8StringBuilder toAppend)
        {
            // Only the used length is copied, not the whole underlying buffer.
            _builder.Stream.Write(toAppend._builder.Stream.GetBuffer(), 0, (int)toAppend._builder.Stream.Length);
            return this;
        }

        /// <summary>
        /// Does the actual appending of the string to the internal stream. Supports characters not in the current buffer.
        /// </summary>
        /// <param name="toAppend">String to append.</param>
        private void AppendString(string toAppend)
        {
            // This is a bit brute-force, it just repeatedly tries with a larger
            // buffer until it can put the entire string in. Ideally there would be
            // a way to calculate the conversion, but the GetMaxByteCount is a worst
            // case calc which is way too short.
            var fitsInString = false;
            while (!fitsInString)
            {
                try
                {
                    // GetBytes throws ArgumentException when Buffer is too small. The loop then
                    // grows Buffer and tries again, and the larger buffer stays with the pooled
                    // instance.
                    var realLength = Encoding.UTF8.GetBytes(toAppend, 0, toAppend.Length, _builder.Buffer, 0);
                    _builder.Stream.Write(_builder.Buffer, 0, realLength);
                    fitsInString = true;
                }
                catch (System.ArgumentException)
                {
                    // The only other option is to do a size calc; GetByteCount is used here
                    // to avoid conversion to UTF-8 format multiple times.
                    var bufferSize = Encoding.UTF8.GetByteCount(toAppend);

                    // Using twice as much more than the required space to avoid repetitively converting by the
                    // same string length.
                    _builder.Buffer = new byte[bufferSize * 2];
                }
            }
        }

        /// <summary>
        /// Clears all contents from this instance to create a new string.
        /// </summary>
        public void Clear()
        {
            _builder.Stream.SetLength(0);
        }

        /// <summary>
        /// Gets the length of the contents of this builder. Since its building a UTF-8 stream,
        /// this can be quite a lot less than the number of characters.
        /// </summary>
        public long Length
        {
            get
            {
                return _builder.Stream.Length;
            }
        }

        /// <summary>
        /// Gets the actual byte array that this instance is storing the string in.
        /// </summary>
        /// <returns>Byte array containing the string converted to UTF-8 format.</returns>
        public byte[] GetUtf8Bytes()
        {
            // The returned array is the raw buffer and may be longer than Length, so only the
            // first Length bytes are content.
            return _builder.Stream.GetBuffer();
        }

        /// <summary>
        /// Disposes of this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            lock (_sharedBuilders)
            {
                // A null _builder makes a second Dispose do nothing, so a builder is never pushed
                // to the pool twice.
                if (_builder != null)
                {
                    if (_sharedBuilders.Count < MaxSharedBuilders)
                    {
                        _sharedBuilders.Push(_builder);
                    }
                    else
                    {
                        if (disposing)
                        {
                            _builder.Stream.Dispose();
                        }
                    }

                    // This instance must not be used after disposal, because _builder is null and
                    // any later call would throw.
                    _builder = null;
                }
            }
        }

        private sealed class BuilderInstance
        {
            public BuilderInstance()
            {
                Stream = new System.IO.MemoryStream();
                // The scratch buffer is 1024 bytes to start with; AppendString replaces it with a
                // larger one when a string does not fit.
                Buffer = new byte[1024];
            }

            public System.IO.MemoryStream Stream { get; set; }

            public byte[] Buffer { get; set; }
        }
    }
}
