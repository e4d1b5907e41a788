using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Security.AccessControl;
using System.Threading;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies
{
	/// <summary>
	/// Represents a handle to the shared memory region.
	/// Note that all exceptions thrown at the boundary of this class must be
	/// LabVIEW-friendly. This means setting the error code onto a thread static.
	/// </summary>
	public class SimpleSharedMemory : IDisposable
	{
		// This name is used when creating a synchronization mutex the first time we open this shared memory.  Creating an Abandoned
		// mutex can break all other valid shared memory names on OSX. Do not use this Mutex for any other purpose.
		static readonly string _dummyMutexName = Functions.GlobalPrefix("SimpleSharedMemoryDummyMutex");

		/// <summary>
		/// Mutex to make operations on this shared memory region atomic
		/// </summary>
		Mutex _mutex;

		/// <summary>
		/// Dedicated mutex just to prevent collisions when multiple callers attempt to create the same shared memory files simultaneously
		/// This must be held while 1) reading the shared file to see if it's new or not, and 2) creating the file if it's new.
		/// </summary>
		Mutex _sharedFileCreationMutex;

		/// <summary>
		/// The MemoryMappedFile we're using to access shared memory
		/// </summary>
		MemoryMappedFile _sharedMemory;

		/// <summary>
		/// Needed by various functions after the constructor is called
		/// </summary>
		readonly uint _size;

		/// <summary>
		/// Opens a new SimpleSharedMemory object with the given name, and makes sure that the size of the
		/// shared memory region matches the given value.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="size"></param>
		public SimpleSharedMemory(string name, uint size)
		{
			DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(name, "name");
			_size = size;
			try
			{
				//Dummy out this mutex so we don't create the actual mutex with a possibly different security descriptor
				//Creating Abandoned mutexes can break all other valid shared memory regions on OSX.
				using (var dummyMutex = Functions.CreateAllAccessNamedMutex(false, _dummyMutexName))
				{
					// The dummy mutex serializes only the open. _mutex stays null, so reads and
					// writes through this instance take no lock.
					OpenSharedMemoryRegionCore(name, dummyMutex);
				}
			}
			catch (Exception)
			{
				// The caller never receives the object, so handles opened before the failure are
				// released here.
				InternalDispose(true);
				throw;
			}
		}

		/// <summary>
		/// Opens a new SimpleSharedMemory object with the given name, checks that the size of the
		/// shared memory region matches the given value, and also uses the given mutex to guard read
		/// and write operations.  Operations are guarded using the standard C# using autorelease setup,
		/// so you cannot explicitly lock the bus to monitor for updates.  If your program needs access
		/// to that functionality, an additional function is needed in this class.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="size"></param>
		/// <param name="mutex"></param>
		public SimpleSharedMemory(string name, uint size, Mutex mutex)
		{
			DSCArgumentValidation.DSCVerifyArgumentIsNotNullOrEmpty(name, "name");
			DSCArgumentValidation.DSCVerifyArgumentIsNotNull(mutex, "mutex");
			_size = size;
			_mutex = mutex;
			try
			{
				OpenSharedMemoryRegionCore(name, _mutex);
			}
			catch (Exception)
			{
				// The caller never receives the object, so handles opened before the failure are
				// released here.
				InternalDispose(true);
				throw;
			}
		}

		/// <summary>
		/// IDisposable implementation
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Standard dispose pattern
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			InternalDispose(disposing);
		}

		/// <summary>
		/// Gets called from both IDisposable as well as exception handling
		/// from the constructor.  Put things here that need to satisfy
		/// .Net Framework's standard dispose pattern.
		/// </summary>
		/// <param name="disposing"></param>
		void InternalDispose(bool disposing)
		{
			if (disposing)
			{
				if (_sharedMemory != null)
				{
					_sharedMemory.Dispose();
				}
				if (_sharedFileCreationMutex != null)
				{
					_sharedFileCreationMutex.Dispose();
				}
			}
			// The fields are cleared even when not disposing, so SanityCheck reports the object as
			// disposed. The caller's mutex is not disposed here because the caller owns it.
			_sharedMemory = null;
			_sharedFileCreationMutex = null;
			_mutex = null;
		}

		/// <summary>
		/// Perform a read of the shared memory
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		public byte[] ReadRaw(int offset, int length)
		{
			SanityCheck(offset, length);
			byte[] buf = null;
			DeserializeFromOffset(offset, r => buf = r.ReadBytes(length));
			return buf;
		}

		/// <summary>
		/// Write directly to the shared memory
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="data"></param>
		public void WriteRaw(int offset, byte[] data)
		{
			DSCArgumentValidation.DSCVerifyArgumentIsNotNull(data, "data");
			SanityCheck(offset, data.Length);
			SerializeToOffset(offset, w => w.Write(data));
		}

		/// <summary>
		/// Read from the shared memory.  Uses BinaryReader because it's easier to use than raw .Net streams.
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="deserializationAction"></param>
		public void DeserializeFromOffset(int offset, Action<BinaryReader> deserializationAction)
		{
			DSCArgumentValidation.DSCVerifyArgumentIsNotNull(deserializationAction, "deserializationAction");
			// A length of 0 checks only the offset. The view's length bounds what the action can
			// read.
			SanityCheck(offset, 0);
			if (_mutex != null)
			{
				_mutex.WaitOne();
			}
			try
			{
				using (BinaryReader r = new BinaryReader(GetDataStream(offset)))
				{
					deserializationAction.Invoke(r);
				}
			}
			finally
			{
				if (_mutex != null)
				{
					_mutex.ReleaseMutex();
				}
			}
		}

		/// <summary>
		/// Write to the shared memory.  Uses BinaryReader because it's easier to use than raw .Net streams.
		/// </summary>
		/// <param name="offset"></param>
		/// <param name="serializationAction"></param>
		public void SerializeToOffset(int offset, Action<BinaryWriter> serializationAction)
		{
			DSCArgumentValidation.DSCVerifyArgumentIsNotNull(serializationAction, "serializationAction");
			// A length of 0 checks only the offset. Overflowing writes are caught below.
			SanityCheck(offset, 0);
			if (_mutex != null)
			{
				_mutex.WaitOne();
			}
			try
			{
				using (BinaryWriter r = new BinaryWriter(GetDataStream(offset)))
				{
					serializationAction.Invoke(r);
				}
			}
			catch (NotSupportedException)
			{
				throw ExceptionHelpers.SetLabVIEWErrorCode(
					new ArgumentOutOfRangeException("serializationAction", "serialization would overflow the shared memory buffer"), -1967362025);
			}
			finally
			{
				if (_mutex != null)
				{
					_mutex.ReleaseMutex();
				}
			}
		}

		void SanityCheck(int offset, int length)
		{
			if (_sharedMemory == null)
			{
				throw new ObjectDisposedException("SimpleSharedMemory");
			}
			if (offset < 0)
			{
				throw ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentOutOfRangeException("offset", "offset was less than 0"), -1967362041);
			}
			if (offset >= _size)
			{
				throw ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentOutOfRangeException("offset", "offset was past the end of the shared memory region"), -1967362041);
			}
			if (length < 0)
			{
				throw ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentOutOfRangeException("length", "length was less than 0"), -1967362041);
			}
			if (offset + length > _size)
			{
				throw ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentOutOfRangeException("length", "requested operation would exceed the bounds of the shared memory region"), -1967362041);
			}
		}

		protected MemoryMappedViewStream GetDataStream(int offset)
		{
			// Must check the overflow condition separately since we're calling core code below and it won't check the inegers.
			if (offset > int.MaxValue - 4)
			{
				throw ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentOutOfRangeException("offset", "requested offset would overflow Int32"), -1967362041);
			}
			// The first 4 bytes of the mapping hold the stored size, so data offsets are shifted
			// by 4. With _size 100 and offset 10, the view starts at byte 14 and is 90 bytes long,
			// ending exactly at the mapping's capacity of 104.
			return _sharedMemory.CreateViewStream(offset + 4, _size - offset);
		}

		static string GetOrCreateSubDirectory(string baseDir, string subDirName)
		{
			string ret = Path.Combine(baseDir, subDirName);
			if (!Directory.Exists(ret))
			{
				DirectorySecurity subDirectorySecurity = new DirectorySecurity();
				// Processes of other users must be able to create files here. The rule applies
				// only when this code creates the directory.
				subDirectorySecurity.AddAccessRule(new FileSystemAccessRule("Everyone", FileSystemRights.FullControl, AccessControlType.Allow));
				Directory.CreateDirectory(ret, subDirectorySecurity);
			}

			return ret;
		}

		/// <summary>
		/// Allocates or opens a file backed by the application data folder
		/// </summary>
		/// <param name="name"></param>
		/// <param name="createdNew"></param>
		/// <returns></returns>
		FileStream GetOrCreateSharedMemoryFile(string name, out bool createdNew)
		{
			string commonAppDataDirectory = Functions.CommonAppDataDirectory;
			string sharedMemorySubfolder = GetOrCreateSubDirectory(commonAppDataDirectory, "Shared Memory");
			sharedMemorySubfolder = GetOrCreateSubDirectory(sharedMemorySubfolder, "DSC");

			string filePath = Path.Combine(sharedMemorySubfolder, name + ".tmp");

			// createdNew comes from the named mutex, not from the file. The mutex handle stays in
			// a field until dispose, so the mutex keeps existing and every later open sees
			// createdNew as false while this object is alive.
			_sharedFileCreationMutex = Functions.CreateAllAccessNamedMutex(false, name + ".mutex", out createdNew);

			// Create replaces a file left behind by earlier users, so only the process that created the
			// mutex ever creates or resets the file.
			FileMode mode = createdNew ? FileMode.Create : FileMode.Open;
			FileStream fStream = File.Open(filePath, mode, FileAccess.ReadWrite, FileShare.ReadWrite);

			if (createdNew)
			{
				try
				{
					// Only the creating process sets the file's access rule.
					FileSecurity fs = new FileSecurity();
					fs.AddAccessRule(new FileSystemAccessRule("Everyone", FileSystemRights.FullControl, AccessControlType.Allow));
					File.SetAccessControl(filePath, fs);
				}
				catch (Exception)
				{
					fStream.Dispose();
					throw;
				}
			}
			return fStream;
		}

		[SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "size is the name of the public parameter, so I'm keeping it here")]
		void OpenSharedMemoryRegionCore(string name, Mutex regionCreationMutex)
		{
			FileStream sharedMemoryFile = null;
			try
			{
				using (var guard = new MutexGuard(regionCreationMutex))
				{
					bool createdNew;
					sharedMemoryFile = GetOrCreateSharedMemoryFile(name, out createdNew);

					var mmfSecurity = new MemoryMappedFileSecurity();
					var plat = Environment.OSVersion.Platform;
					// On Mac and Unix the mapping is created with an empty security object.
					if (plat != PlatformID.MacOSX && plat != PlatformID.Unix)
					{
						mmfSecurity.AddAccessRule(new AccessRule<MemoryMappedFileRights>("Everyone", MemoryMappedFileRights.FullControl, AccessControlType.Allow));
					}
					string backingFileMapName = name + "-" + Guid.NewGuid();
					// The capacity is _size plus the 4-byte size header. The map name gets a new
					// Guid on every open, so no two opens share a map name; processes share data
					// through the backing file.
					_sharedMemory = MemoryMappedFile.CreateFromFile(sharedMemoryFile, backingFileMapName, _size + 4, MemoryMappedFileAccess.ReadWrite, mmfSecurity, HandleInheritability.Inheritable, false);
					// The mapping now owns the file stream, since leaveOpen is false. Clearing the
					// local keeps the catch block from disposing it a second time.
					sharedMemoryFile = null;

					using (var accessor = _sharedMemory.CreateViewAccessor())
					{
						if (createdNew)
						{
							// Writes the size header that later opens compare against their own
							// size.
							accessor.Write(0, _size);
							for (long i = 4; i < _size; i++)
							{
								accessor.Write(i, (byte) 0);
							}
						}
						else if (accessor.ReadUInt32(0) != _size)
						{
							throw ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentOutOfRangeException("size", "size did not match value stored in shared memory region"), -1967362033);
						}
					}
				}
			}
			catch (Exception)
			{
				if (sharedMemoryFile != null)
				{
					sharedMemoryFile.Dispose();
				}
				throw;
			}
		}
	}
}
