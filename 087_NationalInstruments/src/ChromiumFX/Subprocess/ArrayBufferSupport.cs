using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Chromium;
using NationalInstruments.Core;

namespace NationalInstruments.ChromiumFX.Subprocess
{
    /// <summary>
    /// This class provides support for allocation of array buffers in the V8 engine to allow fast access to shared memory.
    /// </summary>
    internal static class ArrayBufferSupport
    {
        /// <summary>
        /// Releases the allocated memory from _sharedMemoryBuffers.
        /// </summary>
        public static void DisposeBuffers()
        {
            // Only the shared memory of each entry is released here. Clearing the dictionary means
            // a later getSharedData call for the same usage id creates a new MemoryMappedBuffer.
            foreach (var buffer in _sharedMemoryBuffers)
            {
                buffer.Value.DisposeBuffers();
            }
            _sharedMemoryBuffers.Clear();
        }

        /// <summary>Return the shared memory id of the array buffer passed in
        /// <p>Called from js test route</p></summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments</param>
        public static void GetArrayDataId(object sender, Chromium.Event.CfxV8HandlerExecuteEventArgs e)
        {
            // With no argument, a non-array-buffer argument, or an array buffer not made by
            // GetArrayData, no return value is set and JS receives undefined.
            if (e.Arguments.Length < 1)
            {
                return;
            }
            if(!e.Arguments[0].IsArrayBuffer)
            {
                return;
            }
            // The cast yields null for array buffers created by other allocators, so those fall
            // through to an empty id.
            var allocatedBufferId = (e.Arguments[0].ArrayBufferAllocator as ArrayBufferAllocator)?.Buffer?.Buffer
                ?.MemoryId ?? string.Empty;
            if (!string.IsNullOrEmpty(allocatedBufferId))
            {
                // JSArrayBuffer -> ArrayBufferAllocator --> MemoryMappedBuffer
                e.SetReturnValue(CfxV8Value.CreateString(allocatedBufferId));
            }
        }

        /// <summary>Get the array data</summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments</param>
        public static unsafe void GetArrayData(object sender, Chromium.Event.CfxV8HandlerExecuteEventArgs e)
        {
            // Accepted call shapes: (id), (id, instanceId), (id, length), (id, arrayBuffer) and
            // (id, instanceId or length, arrayBuffer).
            try
            {
                int numberOfArguments = e.Arguments.Length;
                // Must be at least one argument. If there are two, the first is the identifier string, and the second is the length.
                if (numberOfArguments < 1)
                {
                    return;
                }

                var usageId = string.Empty;
                var instanceId = string.Empty;
                if (e.Arguments[0].IsString)
                {
                    usageId = e.Arguments[0].StringValue;
                }

                // If there are two strings and the first is the id parameter, then the second argument is the id-instance index.
                // If the json id is not in format "usageId-instanceId" then the instanceId is empty or null
                // Otherwise the json id has deduced the same usageId and instanceId from above.
                if (numberOfArguments > 1 && e.Arguments[1].IsString)
                {
                    instanceId = e.Arguments[1].StringValue;
                }
                else
                {
                    // Parse id into usageId and instanceId. If failure when attempting to parse, then keep original id value.
                    var originalUsageId = usageId;
                    // A failed split keeps the whole id as the usage id, and instanceId keeps
                    // whatever the split wrote to it.
                    if (!SharedMemoryBuffer.TrySplitMemoryId(originalUsageId, out usageId, out instanceId))
                    {
                        usageId = originalUsageId;
                    }
                    // If the usageId not exists in the _sharedMemoryBuffers dictionary then the instanceId takes no effect later.
                    // Keep this instanceId since later it's used in MemoryMappedBuffer.MapToInstance method.
                }

                // Get the length value if any
                int? length = null;
                // An int second argument also leads into the split branch above, because IsString
                // is false for it.
                if (numberOfArguments > 1 && e.Arguments[1].IsInt)
                {
                    length = e.Arguments[1].IntValue;
                }

                // A missing, empty or non-string first argument selects the javascript-to-editor
                // channel.
                if (string.IsNullOrEmpty(usageId))
                {
                    usageId = _javaScriptToEditorBuffer;
                }

                // If the id does not exist yet.
                if (!_sharedMemoryBuffers.TryGetValue(usageId, out var existingBuffer))
                {
                    // Try to get an existing shared memory
                    existingBuffer = new MemoryMappedBuffer(usageId, instanceId);
                    // The entry stays until its last allocator is disassociated or DisposeBuffers
                    // clears the dictionary.
                    _sharedMemoryBuffers.Add(usageId, existingBuffer);
                }

                // A length takes precedence over an instance id. With neither, the shared memory
                // is left as it is.
                if (length.HasValue)
                {
                    // Buffer to be read from JS - we allocate it and return it to JS, it is up to JS to fill it.
                    existingBuffer.Buffer.Allocate(length.Value);
                }
                else if(!string.IsNullOrEmpty(instanceId))
                {
                    // Buffer is only to be read in JS - simply set its id to match our buffer, throw away old buffer
                    existingBuffer.MapToInstance(instanceId);
                }

                // Get the buffer size
                var bufferSize = existingBuffer?.Buffer?.AllocatedSize ?? 0;

                //  Check for old array buffer to be reused or replaced
                CfxV8Value existingArrayBuffer = null;
                ArrayBufferAllocator oldArrayBufferAllocator = null;
                ArrayBufferAllocator existingArrayBufferAllocator = null;
                // An array buffer in position 1 takes precedence over one in position 2.
                if (e.Arguments.Length > 1 && e.Arguments[1].IsArrayBuffer)
                {
                    existingArrayBufferAllocator = e.Arguments[1].ArrayBufferAllocator as ArrayBufferAllocator;
                    existingArrayBuffer = e.Arguments[1];
                }
                else if (e.Arguments.Length > 2 && e.Arguments[2].IsArrayBuffer)
                {
                    existingArrayBufferAllocator = e.Arguments[2].ArrayBufferAllocator as ArrayBufferAllocator;
                    existingArrayBuffer = e.Arguments[2];
                }
                // Reuse requires the same MemoryMappedBuffer and the same size. For example, a
                // cached 512-byte array buffer is replaced after Allocate(1024).
                if (existingArrayBufferAllocator != null)
                {
                    // If mapped to a different data memory buffer or different memory length then its not suitable to reuse the existing array buffer.
                    // Replace it with new array buffer and neuter the old one.
                    if (existingArrayBufferAllocator.Buffer != existingBuffer
                        || existingArrayBufferAllocator.Length != bufferSize)
                    {
                        // The old allocator is kept so it can be neutered only after the
                        // replacement has been set as the return value.
                        oldArrayBufferAllocator = existingArrayBufferAllocator;
                        existingArrayBuffer = null;
                    }
                }
                else
                {
                    // If no array buffer was passed, or it was not created here, a new one is
                    // always made.
                    existingArrayBuffer = null;
                }

                if (existingArrayBuffer == null)
                {
                    // If there was no array buffer passed in from JS, or it was not suitable for re-use, then create a new one
                    var allocator = new ArrayBufferAllocator(existingBuffer, unchecked((uint)bufferSize));
                    // The new allocator is added before the old one is disassociated. When both
                    // share this buffer, the count stays above zero, so the buffer being returned
                    // is not disposed.
                    existingBuffer.Allocators.Add(allocator);

                    // We call into here once for each render per animation. This is the reason we can't just cache
                    // the array buffer - if we do that, the bytes on the js side will still be pointing at the same memory (this memory would be copied)
                    IntPtr ptr;
                    if (existingBuffer?.Buffer != null)
                    {
                        var basePtr = existingBuffer.Buffer.BufferPointer;
                        ptr = new IntPtr(basePtr);
                    }
                    else
                    {
                        // A pinned 8-byte array gives a fixed, non-null address for an array
                        // buffer that has no shared memory behind it.
                        ptr = _zeroIntegerPointer.Value;
                    }
                    existingArrayBuffer = CfxV8Value.CreateArrayBufferFromBuffer(ptr, unchecked((ulong)bufferSize), allocator);
                    // JSValue is stored so Neuter can later detach this array buffer from the
                    // shared memory.
                    allocator.JSValue = existingArrayBuffer;
                }

                // Set the return value
                e.SetReturnValue(existingArrayBuffer);
                if (oldArrayBufferAllocator != null)
                {
                    //Neuter the old array buffer for cleanup since it should not be left in JS.
                    oldArrayBufferAllocator.JSValue?.NeuterArrayBuffer();
                    // If this was the old buffer's last allocator, the old MemoryMappedBuffer is
                    // removed from the dictionary and disposed.
                    oldArrayBufferAllocator.Buffer?.DisassociateArrayBuffer(oldArrayBufferAllocator);
                }
            }
            catch(Exception ex)
            {
                // Exceptions are logged and swallowed, so JS sees whatever return value was set
                // before the failure, or undefined.
                Log.ReportErrorInternal(1548319514, "Error in getting array buffer data: " + ex.ToString());
            }
        }

        /// <summary>A class derived from CfxArrayBufferAllocator which is used to store array buffer meta-data</summary>
        private sealed class ArrayBufferAllocator : CfxArrayBufferAllocator
        {
            /// <summary>Constructor</summary>
            /// <param name="buffer">Buffer into which array buffer is mapped</param>
            /// <param name="length">Length of array buffer</param>
            public ArrayBufferAllocator(MemoryMappedBuffer buffer, uint length)
            {
                Buffer = buffer;
                Length = length;
                // V8 raises ReleaseBuffer when it frees the array buffer. That is the point where
                // the shared memory may be disposed.
                ReleaseBuffer += OnReleaseBuffer;
            }

            /// <summary>Neuters the array buffer</summary>
            public void Neuter()
            {
                JSValue?.NeuterArrayBuffer();
                // Clearing Buffer makes a later ReleaseBuffer event a no-op for a buffer that has
                // already dropped this allocator.
                Buffer = null;
            }

            /// <summary>Handles when the C++ side informs us that the array buffer is no longer in use</summary>
            /// <param name="sender">Sender.</param>
            /// <param name="e">Event arguments</param>
            private void OnReleaseBuffer(object sender, Chromium.Event.CfxArrayBufferAllocatorReleaseBufferEventArgs e)
            {
                Buffer?.DisassociateArrayBuffer(this);
            }

            /// <summary>The buffer this array buffer maps into</summary>
            public MemoryMappedBuffer Buffer { get; private set; }

            /// <summary>The length of the buffer</summary>
            public uint Length { get; private set; }

            /// <summary>The array buffer to which this belongs</summary>
            public CfxV8Value JSValue { get; set; }
        }

        /// <summary>A class derived from Disposable that manages shared memory meta-data</summary>
        private sealed class MemoryMappedBuffer : Disposable
        {
            /// <summary>Constructor</summary>
            /// <param name="usageId">Usage id</param>
            /// <param name="instanceId">Instance id</param>
            public MemoryMappedBuffer(string usageId, string instanceId)
            {
                // One MemoryMappedBuffer exists per usage id, while the SharedMemoryBuffer inside
                // it may be swapped by MapToInstance.
                Buffer = new SharedMemoryBuffer(usageId, instanceId);
            }

            /// <summary>The buffer this memory mapped buffer contains</summary>
            public SharedMemoryBuffer Buffer { get; private set; }

            /// <summary>The set of allocators associated with this memory mapped buffer</summary>
            public HashSet<ArrayBufferAllocator> Allocators { get; } = new HashSet<ArrayBufferAllocator>();

            /// <summary>Makes the memory mapped buffer points to the specified shared memory</summary>
            /// <param name="instanceId">The shared memory instance id</param>
            public void MapToInstance(string instanceId)
            {
                // The same instance id is a no-op, so array buffers already handed to JS stay
                // valid.
                if (Buffer.InstanceId != instanceId)
                {
                    // Array buffers are neutered before the mapping is disposed, so no JS view is
                    // left on the old memory.
                    DisassociateAllArrayBuffers();
                    // The usage id is read before Dispose so the replacement keeps the same usage
                    // id.
                    var usageId = Buffer.UsageId;
                    Buffer.Dispose();
                    Buffer = new SharedMemoryBuffer(usageId, instanceId);
                }
            }

            /// <summary>Disassociates with the given allocator and calls disposal on the memory mapped buffer if there is nothing left referencing it</summary>
            /// <param name="allocator">The array buffer allocator</param>
            public void DisassociateArrayBuffer(ArrayBufferAllocator allocator)
            {
                Allocators.Remove(allocator);
                if (Allocators.Count == 0)
                {
                    // The entry is removed only if it still refers to this object, since the same
                    // usage id may already map to a newer MemoryMappedBuffer.
                    if (_sharedMemoryBuffers.TryGetValue(Buffer.UsageId, out var buf) && buf == this)
                    {
                        _sharedMemoryBuffers.Remove(Buffer.UsageId);
                    }
                    Dispose();
                }                
            }

            /// <summary>Disassociates all array buffers associated with this memory mapped buffer</summary>
            private void DisassociateAllArrayBuffers()
            {
                // Neuter clears each allocator's Buffer, so their later release events do not come
                // back to this object.
                foreach (var allocator in Allocators)
                {
                    allocator.Neuter();
                }
                Allocators.Clear();
            }

            /// <summary>Disposes this memory mapped buffer</summary>
            protected override void DisposeManagedResources()
            {
                base.DisposeManagedResources();
                // Allocators are cleared first so the assertion in DisposeBuffers holds.
                DisassociateAllArrayBuffers();
                DisposeBuffers();
            }

            /// <summary>Disposes the buffers in this memory mapped buffer</summary>
            public void DisposeBuffers()
            {
                Log.Assert(3911364493, Allocators.Count == 0, "There better be no allocators");
                Buffer.Dispose();
            }
        }

        /// <summary>Owns buffers which are exclusive to the javascript-to-editor channel. This should never stay mapped through animation boundaries
        /// since there is a description string being continuously updated. Once the string has no more references, the older one is disposed and the
        /// next string sent down uses a new memory map. This has to happen in the javascript to make use of pooled ArrayBuffers for Json strings.</summary>
        private const string _javaScriptToEditorBuffer = "JavaScriptToEditorBuffer";

        /// <summary>A dictionary of MemoryMappedBuffers keyed by their shared memory usage ids</summary>
        private static readonly Dictionary<string, MemoryMappedBuffer> _sharedMemoryBuffers = new Dictionary<string, MemoryMappedBuffer>();

        /// <summary>A lazy int pointer that is initialized to 0. Is used as the base pointer for empty array buffers.</summary>
        private static readonly Lazy<IntPtr> _zeroIntegerPointer = new Lazy<IntPtr>(() => GCHandle.ToIntPtr(GCHandle.Alloc(new byte[8], GCHandleType.Pinned)));

        private sealed class TestBufferData
        {
            public SharedMemoryBuffer MemoryBuffer { get; }

            public static Lazy<TestBufferData> TestBuffer { get; } = new Lazy<TestBufferData>(() => new TestBufferData());
            private static int _updateIndex = 0;
        }
    }
}
