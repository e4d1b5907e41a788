using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A block of memory shared with other processes (such as the embedded browser's renderer), which open it by its
    /// memory id, "usageId-instanceId". The usage id names what the memory is for; each allocation gets a new
    /// instance id, so a reader never sees a block change size under it. The block starts with its size, so an
    /// opener knows how much it may read.
    /// </summary>
    /// <remarks>
    /// Named shared memory is used where the runtime supports it (Windows). Elsewhere (Mono on Linux has no named
    /// maps) the memory is a file under the temporary folder named by the memory id, mapped by each process.
    /// </remarks>
    public sealed unsafe class SharedMemoryBuffer : IDisposable
    {
        private const char MemoryIdSeparator = '-';
        private const int HeaderSize = sizeof(long);

        private MemoryMappedFile _memory;
        private MemoryMappedViewAccessor _view;
        private byte* _view0;
        private string _backingFilePath;

        /// <summary>
        /// Opens the existing shared memory of the usage and instance ids. With no instance id, or when no such memory
        /// exists, nothing is mapped until <see cref="Allocate"/>.
        /// </summary>
        public SharedMemoryBuffer(string usageId, string instanceId)
        {
            UsageId = usageId ?? string.Empty;
            InstanceId = instanceId ?? string.Empty;
            if (InstanceId.Length != 0)
            {
                Open();
            }
        }

        /// <summary>Opens the shared memory of a memory id that another buffer gave (<see cref="MemoryId"/>).</summary>
        public static SharedMemoryBuffer FromMemoryId(string memoryId)
        {
            return TrySplitMemoryId(memoryId, out var usageId, out var instanceId)
                ? new SharedMemoryBuffer(usageId, instanceId)
                : new SharedMemoryBuffer(memoryId, string.Empty);
        }

        /// <summary>Splits "usageId-instanceId" at its last separator; false when either part would be empty.</summary>
        public static bool TrySplitMemoryId(string memoryId, out string usageId, out string instanceId)
        {
            int separator = memoryId?.LastIndexOf(MemoryIdSeparator) ?? -1;
            if (separator <= 0 || separator == memoryId.Length - 1)
            {
                usageId = memoryId;
                instanceId = string.Empty;
                return false;
            }
            usageId = memoryId.Substring(0, separator);
            instanceId = memoryId.Substring(separator + 1);
            return true;
        }

        /// <summary>What the memory is for.</summary>
        public string UsageId { get; }

        /// <summary>Which allocation of the usage this is; empty while nothing is allocated.</summary>
        public string InstanceId { get; private set; }

        /// <summary>The id other processes open the memory by; empty while nothing is allocated.</summary>
        public string MemoryId => InstanceId.Length == 0 ? string.Empty : UsageId + MemoryIdSeparator + InstanceId;

        /// <summary>The size of the mapped memory in bytes; 0 when nothing is mapped.</summary>
        public int AllocatedSize { get; private set; }

        /// <summary>The start of the mapped memory; null when nothing is mapped.</summary>
        public byte* BufferPointer => _view0 == null ? null : _view0 + HeaderSize;

        /// <summary>The mapped memory.</summary>
        public Span<byte> Buffer => new Span<byte>(BufferPointer, AllocatedSize);

        /// <summary>The mapped memory.</summary>
        public Span<byte> GetSpan() => Buffer;

        /// <summary>Replaces the memory with a new, zeroed block of <paramref name="size"/> bytes under a new instance id.</summary>
        public void Allocate(int size)
        {
            if (size < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(size));
            }
            Release();
            InstanceId = Guid.NewGuid().ToString("N");
            long capacity = HeaderSize + Math.Max(size, 1);
            if (UsesNamedMemory)
            {
                _memory = MemoryMappedFile.CreateNew(MemoryId, capacity);
            }
            else
            {
                _backingFilePath = GetBackingFilePath(MemoryId);
                using (var file = new FileStream(_backingFilePath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete))
                {
                    file.SetLength(capacity);
                    _memory = MemoryMappedFile.CreateFromFile(file, null, capacity, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, true);
                }
            }
            MapView();
            *(long*)_view0 = size;
            AllocatedSize = size;
        }

        private void Open()
        {
            try
            {
                if (UsesNamedMemory)
                {
                    _memory = MemoryMappedFile.OpenExisting(MemoryId);
                }
                else
                {
                    using (var file = new FileStream(GetBackingFilePath(MemoryId), FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete))
                    {
                        _memory = MemoryMappedFile.CreateFromFile(file, null, 0, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, true);
                    }
                }
            }
            catch (FileNotFoundException)
            {
                return;
            }
            MapView();
            AllocatedSize = (int)Math.Min(*(long*)_view0, _view.Capacity - HeaderSize);
        }

        private void MapView()
        {
            _view = _memory.CreateViewAccessor();
            byte* pointer = null;
            _view.SafeMemoryMappedViewHandle.AcquirePointer(ref pointer);
            _view0 = pointer + _view.PointerOffset;
        }

        private void Release()
        {
            if (_view != null)
            {
                _view.SafeMemoryMappedViewHandle.ReleasePointer();
                _view.Dispose();
                _view = null;
            }
            _view0 = null;
            _memory?.Dispose();
            _memory = null;
            // The allocating side removes the file; processes that still map it keep their view.
            if (_backingFilePath != null)
            {
                File.Delete(_backingFilePath);
                _backingFilePath = null;
            }
            AllocatedSize = 0;
        }

        /// <summary>Unmaps the memory; memory this buffer allocated goes away once no other process maps it.</summary>
        public void Dispose()
        {
            Release();
        }

        private static bool UsesNamedMemory => Environment.OSVersion.Platform == PlatformID.Win32NT;

        private static string GetBackingFilePath(string memoryId)
        {
            var folder = Path.Combine(Path.GetTempPath(), "NationalInstruments.SharedMemory");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, memoryId);
        }
    }
}
