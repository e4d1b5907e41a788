namespace NationalInstruments.Restricted.Native
{

  /// <summary>
  /// Used on a function call to specify the epoch used for absolute times.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public enum Epoch
  {
    /// <summary>
    /// Returns Time since 1/1/1904
    /// </summary>
    Epoch1904 = 1904,

    /// <summary>
    /// Returns time since 1/1/0001.  .NET DateTime.Ticks uses this value.
    /// </summary>
    Epoch0001 = 1,

    /// <summary>
    /// Returns time since 1/1/1601.  Windows FILETIME uses this value
    /// </summary>
    Epoch1601 = 1601,

    /// <summary>
    /// Returns time since 1/1/1970.
    /// </summary>
    Epoch1970 = 1970
  }

  /// <summary>
  /// Used to specify the method to use when rounding.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public enum RoundMethod
  {
    /// <summary>
    /// Down
    /// </summary>
    Down = 4,
    
    /// <summary>
    /// Up
    /// </summary>
    Up = 3,
    
    /// <summary>
    /// Truncate
    /// </summary>
    Truncate = 2,
    
    /// <summary>
    /// Near
    /// </summary>
    Near = 1
  }

  /// <summary>
  /// Indicates the time unit to return, where the units indicate the precision desired.
  /// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public enum TimeUnit
  {
    /// <summary>
    /// Invalid
    /// </summary>
    Invalid = 919263187,
    /// <summary>
    /// Days
    /// </summary>
    Days = 919263183,
    /// <summary>
    /// Hours
    /// </summary>
    Hours = 919263181,
    /// <summary>
    /// Minutes
    /// </summary>
    Minutes = 919263179,
    /// <summary>
    /// Seconds
    /// </summary>
    Seconds = 919263177,
    /// <summary>
    /// Milliseconds
    /// </summary>
    Milliseconds = 919263174,
    /// <summary>
    /// Microseconds
    /// </summary>
    Microseconds = 919263171,
    /// <summary>
    /// Nanoseconds100
    /// </summary>
    Nanoseconds100 = 919263170,
    /// <summary>
    /// Nanoseconds
    /// </summary>
    Nanoseconds = 919263168,
    /// <summary>
    /// Picoseconds
    /// </summary>
    Picoseconds = 919263165,
    /// <summary>
    /// Femtoseconds
    /// </summary>
    Femtoseconds = 919263162,
    /// <summary>
    /// Attoseconds
    /// </summary>
    Attoseconds = 919263159,
    /// <summary>
    /// Base
    /// </summary>
    Base = 919263129
  }

	/// <summary>
	/// We have made this a class and not a struct so that it will behave the same for both x86 and x64 apps
	/// </summary>
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public partial class TimeAbsolute : System.IDisposable
  {
    /// <summary>
    /// Points to a 16-byte native block owned by this instance. It is null after Dispose, and never
    /// set if the allocation fails.
    /// </summary>
    private unsafe tSSTimeAbsolute* _timeAbsolute;

    /// <summary>
    /// Construct
    /// </summary>
    public unsafe TimeAbsolute()
    {
			unsafe
			{
				tSSTimeAbsolute* result;

				// The 16 bytes are zeroed as two longs below, so a new instance starts with every
				// field of the native value at zero.
				result = (tSSTimeAbsolute*)global::Module1.@new(16u);
				bool success = false;
				// If anything before success is set throws, the finally block frees the
				// allocation, so no native memory leaks.
				try
				{
					if (result != null)
					{
						*(long*)result = 0L;
						*((long*)result + 1) = 0L;
						_timeAbsolute = result;
					}
					success = true;
				}
				finally
				{
					if (!success)
					{
						global::Module1.delete(result);
					}
				}

				// The null check comes after the cleanup, so a failed allocation leaves the field
				// null and raises OutOfMemoryException.
				if (result == null)
				{
					throw new System.OutOfMemoryException();
				}
			}
    }

    /// <summary>
    /// Finalizer
    /// </summary>
    ~TimeAbsolute()
    {
      // Frees the native block when the owner never called Dispose. Passing false still releases
      // it, because the memory is unmanaged.
      Dispose(false);
    }

    /// <summary>
    /// Returns the time as a 32 bit value, rounded to the nearest unit.
    /// </summary>
    public int GetI32(TimeUnit timeUnit)
    {
      return GetI32(timeUnit, RoundMethod.Near);
    }

    /// <summary>
    /// Returns the time as a 64 bit value since 1/1/0001.
    /// </summary>
    public long GetI64(TimeUnit timeUnit, RoundMethod roundMethod)
    {
      return GetI64(timeUnit, roundMethod, Epoch.Epoch0001);
    }

    /// <summary>
    /// Returns the time as a 64 bit value since 1/1/0001, rounded to the nearest unit.
    /// </summary>
    public long GetI64(TimeUnit timeUnit)
    {
      return GetI64(timeUnit, RoundMethod.Near, Epoch.Epoch0001);
    }

    /// <summary>
    /// "Manual" destructor.  Note that we cannot call this from the real Destructor because we may not have a valid this pointer if our
    /// constructor throws.
    /// </summary>
    private unsafe void Destruct()
    {
			unsafe
			{
				if (_timeAbsolute != null)
				{
					global::Module1.delete(_timeAbsolute);
				}
			}
    }

    /// <summary>
    /// Releases the native time value.
    /// </summary>
    protected virtual unsafe void Dispose(bool disposing)
    {
      // The pointer is copied and the field cleared before the block is freed, so a second
      // Dispose, or the finalizer running after Dispose, finds null and never frees the same block
      // twice.
      tSSTimeAbsolute* timeAbsolute = _timeAbsolute;
      if (timeAbsolute != null)
      {
        _timeAbsolute = null;
        global::Module1.delete(timeAbsolute);
      }
    }

    /// <summary>
    /// Releases the native time value.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      // The block is already freed, so the finalizer has nothing left to do.
      System.GC.SuppressFinalize(this);
    }
  }
}
