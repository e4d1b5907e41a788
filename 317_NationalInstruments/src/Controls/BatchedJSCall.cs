using Google.FlatBuffers;
using Newtonsoft.Json;
using NationalInstruments.Core;
using NationalInstruments.Core.FlatBuffers;
using NationalInstruments.PackedData;
using NationalInstruments.Web.Interop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Support for batching updates to a browser control
    /// </summary>
    public class BatchedJSCall
    {
        /// <summary>
        /// The same lock object may be shared with other batches, so one thread at a time can build
        /// into any of them.
        /// </summary>
        readonly object _lock;

        readonly HybridControl _control;

        /// <summary>
        /// Offsets point into the current update builder, so they are only valid until that
        /// builder's buffer is handed off or returned.
        /// </summary>
        List<Offset<UpdateItem>> _calls;

        private int _updateCount;
        /// <summary>
        /// Checked out lazily on first use and either returned to the pool by Reset or handed to
        /// the dispatch, which returns it when the send finishes.
        /// </summary>
        private PooledPackedMemoryBuffer _memoryBuffer;

        /// <summary>
        /// Create an instance which sends its batched calls on completion
        /// </summary>
        /// <param name="control">Control to send calls to</param>
        /// <param name="batchLock">Object to use for locking</param>
        public BatchedJSCall(HybridControl control, object batchLock)
        {
            _control = control;
            // With no shared lock supplied, this batch gets a private one.
            _lock = batchLock ?? new object();
        }

        #region HostSharedMemory

        /// <summary>
        /// Access the shared memory buffer owned by the this batch.
        /// </summary>
        private PooledPackedMemoryBuffer Buffer => _memoryBuffer ??= PooledPackedMemoryBuffer.CheckoutBuffer();

        /// <summary>
        /// Get the allocator that can be used to create shared memory buffers
        /// </summary>
        public SharedMemoryAllocator Allocator => Buffer.Allocator;

        #endregion

        /// <summary>
        /// Access the calls to be batched
        /// </summary>
        List<Offset<UpdateItem>> Calls => _calls ??= new List<Offset<UpdateItem>>();

        /// <summary>
        /// Access the byte buffer the update builder writes into.
        /// </summary>
        private ByteBuffer UpdateBuffer => Buffer.UpdateBuffer;

        /// <summary>
        /// Get the native flatbuffer builder instance used to encode messages to send
        /// to the browser.
        /// </summary>
        /// <remarks>
        /// Do not call end buffer on this instance, batched calls will manage that step.
        /// </remarks>
        public FlatBufferBuilder UpdateBuilder => Buffer.UpdateBuilder;

        /// <summary>
        /// Add an item to this batch with our data stored in shared memory
        /// </summary>
        /// <param name="controlId">The ID of the control</param>
        /// <param name="propertyName">The name of the property to set</param>
        /// <param name="position">The position of our shared memory buffer within the host shared memory buffer</param>
        /// <param name="length">The length of our shared memory buffer within the host shared memory buffer</param>
        /// <param name="sharedMemoryId">The name of the host shared memory buffer</param>
        public void AddBatchItem(int controlId, string propertyName, int position, int length, string sharedMemoryId)
        {
            // A control ID of 0 is rejected because the browser side uses it to mean no control.
            Log.Assert(0x1CFAB539, controlId != 0, "Invalid control ID of 0");

            var builder = UpdateBuilder;

            // Create our strings for sending
            StringOffset sharedMemoryStringOffset = builder.CreateString(sharedMemoryId);
            StringOffset propertyNameStringOffset = builder.CreateString(propertyName);

            // Create our 'batch update' buffer
            Offset<BatchUpdateFromBuffer> batchOffset = BatchUpdateFromBuffer.CreateBatchUpdateFromBuffer(builder, position, length, sharedMemoryStringOffset);

            // Create our updateItem
            var updateOffset = UpdateItem.CreateUpdateItem(builder, controlId, propertyNameStringOffset, UpdateData.BatchUpdateFromBuffer, batchOffset.Value);

            // Items are only collected here; the vector of them is written when the outermost
            // batch ends.
            Calls.Add(updateOffset);
        }

        /// <summary>
        /// Add an item to this batch with our data stored in packed memory
        /// </summary>
        /// <param name="controlId">The ID of the control</param>
        /// <param name="propertyName">The name of the property to set</param>
        /// <param name="bufferOffset">The offset into the datasocket token</param>
        public void AddBatchItem(int controlId, string propertyName, PackedDataOffset bufferOffset)
        {
            // Same rule as the shared-memory overload: ID 0 is not a valid target.
            Log.Assert(0xFFF1C464, controlId != 0, "Invalid control ID of 0");

            var builder = UpdateBuilder;

            // Create the string offset for the property name
            StringOffset propertyNameStringOffset = builder.CreateString(propertyName);

            // Add the offset within the packed memory buffer
            var batchOffset = BatchUpdateFromOffset.CreateBatchUpdateFromOffset(builder, AnyType.UnknownTable, bufferOffset.Value);

            // Create our updateItem
            var updateOffset = UpdateItem.CreateUpdateItem(builder, controlId, propertyNameStringOffset, UpdateData.BatchUpdateFromOffset, batchOffset.Value);

            // The offset refers into the packed buffer owned by this batch, so it must be sent
            // with that same buffer.
            Calls.Add(updateOffset);
        }

        /// <summary>
        /// Add an item to this batch
        /// </summary>
        /// <param name="controlId">The ID of the control</param>
        /// <param name="propertyName">The name of the property to set</param>
        /// <param name="parameters">The parameters to the proerty setter, packagesd into a json array.</param>
        public void AddBatchItemAsJson(int controlId, string propertyName, params object[] parameters)
        {
            // The parameters go over as one JSON array, so a single value is sent as [value].
            Log.Assert(0x84619B8D, controlId != 0, "Invalid control ID of 0");

            var builder = UpdateBuilder;

            // Create our strings for sending
            StringOffset jsonStringOffset = builder.CreateString(JsonConvert.SerializeObject(parameters));
            StringOffset propertyNameStringOffset = builder.CreateString(propertyName);

            // Create our 'batch update' buffer
            Offset<BatchUpdateFromJson> batchOffset = BatchUpdateFromJson.CreateBatchUpdateFromJson(builder, jsonStringOffset);

            // Create our updateItem
            var updateOffset = UpdateItem.CreateUpdateItem(builder, controlId, propertyNameStringOffset, UpdateData.BatchUpdateFromJson, batchOffset.Value);

            Calls.Add(updateOffset);
        }

        /// <summary>
        /// Trigger beginning a batch update from this thread
        /// </summary>
        /// <remarks>
        /// A batch is still sent even if no calls are added to it
        /// </remarks>
        public void BeginUpdates()
        {
            // Acquire the lock in continuous batches.
            // In other words, if BeginUpdate is called consecutive times on the
            // same thread, let the thread acquire the lock every time. Just manage
            // correct lexical scoping.
            Monitor.Enter(_lock);

            // Each BeginUpdates must be matched by EndUpdates or EndBatchAndPostUpdateAsync,
            // because the Monitor is re-entrant and counts entries too.
            _updateCount++;
        }

        /// <summary>
        /// End the batch started with <see cref="BeginUpdates"/>
        /// </summary>
        public void EndUpdates()
        {
            // Contract - lock must be held at entry
            Log.Assert(0xE1CB6C1A, Monitor.IsEntered(_lock), "Must have lock to end batch");
            Log.Assert(0xA210D9A7, _updateCount > 0, "Not in batch update");

            // Ends one nesting level without sending; only EndBatchAndPostUpdateAsync dispatches
            // when the count reaches zero.
            _updateCount--;
            Monitor.Exit(_lock);
        }

        /// <summary>
        /// Check if we're in a batch update
        /// </summary>
        public bool InBatchUpdate => _updateCount != 0;

        /// <summary>
        /// End the batch started with <see cref="BeginUpdates"/> and schedule a dispatch
        /// </summary>
        public async Task EndBatchAndPostUpdateAsync(bool waitForFrameUpdates)
        {
            // Contract - lock must be held at entry
            Log.Assert(0x3A5C0C88, Monitor.IsEntered(_lock), "Must have lock to end batch");
            // Must run on the control's dispatcher thread, because dispatch and the later await
            // continue there.
            _control.Dispatcher.VerifyAccess();

            // Nested ends only drop the count and release one Monitor level; the send happens only
            // when the outermost batch closes. A count of 0 on entry just releases the lock.
            if (_updateCount == 0 || --_updateCount != 0)
            {
                Monitor.Exit(_lock);
                return;
            }

            // An empty batch sends nothing and returns the buffer to the pool at once.
            if (_calls?.Any() ?? false)
            {
                var builder = UpdateBuilder;
                var documentName = builder.CreateString(_control.BatchDocumentName);
                var callsOffset = builder.CreateVectorOfTables(Calls.ToArray());

                var batchOffset = Batch.CreateBatch(builder, documentName, waitForFrameUpdates, callsOffset);

                // Finishing the buffer seals it, which is why callers must not call end buffer on
                // UpdateBuilder themselves.
                Batch.FinishBatchBuffer(builder, batchOffset);

                // Record the range of data to copy, then reset the
                // call list before releasing the lock.
                var updateOffset = UpdateBuffer.Position;
                var updateLength = UpdateBuffer.Length;
                // The call list is cleared and the buffer detached before unlocking, so the next
                // batch starts on a fresh buffer while this one is still being sent.
                _calls?.Clear();

                var packedMemoryBuffer = _memoryBuffer;
                _memoryBuffer = null;

                // The lock is released before awaiting so other threads can start new batches
                // during the send.
                Monitor.Exit(_lock);

                try
                {
                    // Dispatch to the browser
                    await _control.DispatchBatchUpdateAsync(packedMemoryBuffer!.Allocator, updateOffset, updateLength);
                }
                finally
                {
                    if (packedMemoryBuffer != null)
                    {
                        // The buffer goes back to the pool even if dispatch throws, otherwise it
                        // would leak out of the pool.
                        PooledPackedMemoryBuffer.ReturnBuffer(packedMemoryBuffer);
                    }
                }
            }
            else
            {
                Reset();
                Monitor.Exit(_lock);
            }
        }

        /// <summary>
        /// Drops all pending calls and returns any checked-out buffer; a later add checks out a new
        /// one.
        /// </summary>
        private void Reset()
        {
            _calls?.Clear();

            if (_memoryBuffer != null)
            {
                PooledPackedMemoryBuffer.ReturnBuffer(_memoryBuffer);
                _memoryBuffer = null;
            }
        }
    }
}
