/*
 * Shows that a block written on one side reads back through its memory id. A writer allocates,
 * fills and reallocates a block, and a reader opens it by id. The tests also cover how ids split
 * into usage and instance parts, and show that a SharedMemoryAllocator's bytes appear in the block
 * its MemoryId names.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// Shared memory as the host and the browser's renderer use it: one side allocates and writes, the other opens
    /// the block by its memory id (on Linux a file under the temp folder, which another process maps the same way).
    /// </summary>
    public class SharedMemoryBufferTests
    {
        [Fact]
        public void ABlockIsOpenedByItsMemoryIdWithItsSizeAndBytesUntilItsAllocatorLetsItGo()
        {
            string memoryId;
            using (var writer = new SharedMemoryBuffer("TestUsage", string.Empty))
            {
                writer.Allocate(5);
                new byte[] { 1, 2, 3, 4, 5 }.CopyTo(writer.Buffer);
                memoryId = writer.MemoryId;
                // The id is the usage id followed by a dash and an instance part.
                Assert.StartsWith("TestUsage-", memoryId);

                using (var reader = SharedMemoryBuffer.FromMemoryId(memoryId))
                {
                    Assert.Equal("TestUsage", reader.UsageId);
                    Assert.Equal(5, reader.AllocatedSize);
                    Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, reader.GetSpan().ToArray());
                }

                // Reallocating creates a new block under a new id rather than resizing the old
                // one.
                writer.Allocate(2);
                Assert.NotEqual(memoryId, writer.MemoryId);
            }

            // Once the writer is disposed, opening its last id still succeeds but finds an
            // allocated size of 0.
            using (var gone = SharedMemoryBuffer.FromMemoryId(memoryId))
            {
                Assert.Equal(0, gone.AllocatedSize);
            }
        }

        [Fact]
        public void AMemoryIdSplitsAtItsLastSeparatorOrNotAtAll()
        {
            // The split happens at the last dash, so a usage id that contains dashes stays whole.
            Assert.True(SharedMemoryBuffer.TrySplitMemoryId("Batch-Update-0a1b", out var usageId, out var instanceId));
            Assert.Equal("Batch-Update", usageId);
            Assert.Equal("0a1b", instanceId);

            // With no dash, the call returns false and the whole text comes back as the usage id.
            Assert.False(SharedMemoryBuffer.TrySplitMemoryId("JavaScriptToEditorBuffer", out usageId, out instanceId));
            Assert.Equal("JavaScriptToEditorBuffer", usageId);
            // A trailing dash would leave an empty instance part, so this split is rejected.
            Assert.False(SharedMemoryBuffer.TrySplitMemoryId("Trailing-", out _, out _));
        }

        [Fact]
        public void WhatAnAllocatorBuiltIsReadFromTheSharedMemoryItNames()
        {
            var allocator = new SharedMemoryAllocator();
            allocator.Buffer[0] = 7;
            allocator.Buffer[allocator.Length - 1] = 9;

            // Writing the first and last byte checks that the whole length of the allocator's
            // buffer is shared.
            using (var shared = SharedMemoryBuffer.FromMemoryId(allocator.MemoryId))
            {
                Assert.Equal(allocator.Length, shared.AllocatedSize);
                Assert.Equal(7, shared.Buffer[0]);
                Assert.Equal(9, shared.Buffer[allocator.Length - 1]);
            }
        }
    }
}
