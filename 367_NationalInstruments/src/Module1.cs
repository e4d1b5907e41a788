internal partial class Module1 {
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address for the life of the domain,
    /// so native code can hold pointers to them. Together they record how far module startup got;
    /// the Reset methods below put each one back to its default. OnDomainUnload sets uninitialized
    /// to 1 through Interlocked.Exchange, so only the first unload call gets past that check.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int uninitialized;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static f.Progress vtablesProgress;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static f.Progress perProcessProgress;
    /// <summary>
    /// OnDomainUnload does nothing while this is 0; ResetInitialized sets it back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int initialized;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool initializedNativeFromConstructor;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static f.Progress nativeProgress;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static f.Progress perAppDomainProgress;

    /// <summary>
    /// Raw pointer form of a GCHandle. Null means there is no handle; GetLockHandle turns a
    /// non-null value back into a boxed GCHandle.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* lockHandle;
    /// <summary>
    /// Reference count kept by AddLockReference and ReleaseLockReference. It restarts at 0 whenever
    /// a new lock object is created, and reaching 0 on release calls ef.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int lockCount;

    /// <summary>
    /// Begin pointer, end pointer and capacity of the app-domain exit list that
    /// _initatexit_app_domain allocates. The begin pointer is stored in EncodePointer form, so it
    /// must go through DecodePointer before it is dereferenced. End starts equal to begin, which
    /// marks an empty list.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Windows pointer-encoding pair: a value passed through EncodePointer must go back through
    /// DecodePointer before use. The reliability contract declares that these calls don't corrupt
    /// state, so they may be called inside constrained execution regions.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* DecodePointer([System.Runtime.InteropServices.In] void* _Ptr);

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer([System.Runtime.InteropServices.In] void* _Ptr);

    /// <summary>
    /// Entry points exported by msvcr90.dll, called with the cdecl convention. SetLastError makes
    /// the marshaller capture the thread's last Win32 error after each call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("msvcr90.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("msvcr90.dll", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("msvcr90.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("msvcr90.dll", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.InteropServices.DllImport("msvcr90.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Declared without DllImport. MethodImplOptions.Unmanaged marks the body as native code, and
    /// PreserveSig keeps the signature exactly as written.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern unsafe void* _getFiberPtrId();

    [System.Runtime.InteropServices.DllImport("msvcr90.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern void _cexit();

    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern void Sleep(uint p0);

    [System.Runtime.InteropServices.DllImport("msvcr90.dll", EntryPoint = "abort", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern void abort();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal static extern void __security_init_cookie();

    [System.Runtime.InteropServices.DllImport("msvcr90.dll", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Narrows the 64-bit index with Convert.ToUInt32, which throws OverflowException for negative
    /// values or values above uint.MaxValue. For example, both -1 and 4294967296 become DAQ error
    /// -200612 tagged with the task name. Indexes inside the uint range go to GetChannelAt
    /// unchanged, and failures there are not translated here.
    /// </summary>
    internal static NationalInstruments.DAQmx.Channel GetChannelByIndex(NationalInstruments.DAQmx.Task task, long index)
    {
        NationalInstruments.DAQmx.Channel channel;
        try
        {
          channel = Module1.GetChannelAt(task, System.Convert.ToUInt32(index));
        }
        catch (System.OverflowException)
        {
          throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200612, task.Name);
        }
        return channel;
    }

    /// <summary>
    /// Plain cast between two enums. The numeric value passes through with no range check, so both
    /// enum declarations must keep matching values. Every To/From converter below that has a single
    /// cast works the same way.
    /// </summary>
    internal static NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteMeasurementType ToRosetteMeasurementType(NationalInstruments.DAQmx.AIRosetteMeasurementType input)
    {
        return (NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteMeasurementType) input;
    }

    /// <summary>
    /// Builds the driver's save flags bit by bit: OverwriteExisting gives 1,
    /// AllowInteractiveEditing gives 2 and AllowInteractiveDeletion gives 4. For example,
    /// OverwriteExisting with AllowInteractiveDeletion yields 1 | 4 = 5; any other bits in options
    /// are ignored.
    /// </summary>
    internal static uint ToSaveOptionsFlags(NationalInstruments.DAQmx.SaveOptions options)
    {
        uint flags = 0;
        if ((options & NationalInstruments.DAQmx.SaveOptions.OverwriteExisting) > NationalInstruments.DAQmx.SaveOptions.NoOptions)
          flags = 1U;
        if ((options & NationalInstruments.DAQmx.SaveOptions.AllowInteractiveEditing) > NationalInstruments.DAQmx.SaveOptions.NoOptions)
          flags |= 2U;
        if ((options & NationalInstruments.DAQmx.SaveOptions.AllowInteractiveDeletion) > NationalInstruments.DAQmx.SaveOptions.NoOptions)
          flags |= 4U;
        return flags;
    }

    /// <summary>
    /// MarshalAs U1 makes the bool cross to native callers as a single byte; the same attribute on
    /// the other bool methods here does the same. A null string and an empty string both return
    /// false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsNotEmpty(string value)
    {
        return !string.IsNullOrEmpty(value);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsVoltageBehavior(NationalInstruments.DAQmx.AOPowerUpOutputBehavior mode)
    {
        return mode == NationalInstruments.DAQmx.AOPowerUpOutputBehavior.Voltage;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsCurrentBehavior(NationalInstruments.DAQmx.AOPowerUpOutputBehavior mode)
    {
        return mode == NationalInstruments.DAQmx.AOPowerUpOutputBehavior.Current;
    }

    /// <summary>
    /// The handle points at a 64-bit slot holding a GCHandle as an integer. The slot is read,
    /// turned back into a GCHandle, and its Target is cast to TaskHandle. This is valid only while
    /// the slot holds a handle that has not yet been freed.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe NationalInstruments.DAQmx.Api.Internal.TaskHandle GetTaskHandle(i* handle)
    {
        System.IntPtr handlePointer = new System.IntPtr(*(long*) handle);
        return (NationalInstruments.DAQmx.Api.Internal.TaskHandle) ((System.Runtime.InteropServices.GCHandle) handlePointer).Target;
    }

    /// <summary>
    /// Replaces the target of the existing GCHandle in place. The slot value and the returned
    /// pointer stay the same, and no new handle is allocated.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe i* SetTaskHandle(i* handle, NationalInstruments.DAQmx.Api.Internal.TaskHandle t)
    {
        System.IntPtr handlePointer = new System.IntPtr(*(long*) handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle) handlePointer;
        gcHandle.Target = t;
        return handle;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeTaskHandle(i* handle)
    {
        // Frees the GCHandle and then zeroes the slot, so a later read sees 0 instead of the value
        // of a freed handle.
        System.IntPtr handlePointer = new System.IntPtr(*(long*) handle);
        ((System.Runtime.InteropServices.GCHandle) handlePointer).Free();
        *(long*) handle = 0L;
    }

    /// <summary>
    /// Widening from uint never loses data; every input maps into the range 0 through 4294967295.
    /// </summary>
    internal static long ToInt64(uint input)
    {
        return (long) input;
    }

    internal static NationalInstruments.DAQmx.SwitchRelayPosition ToRelayPosition(uint input)
    {
        return (NationalInstruments.DAQmx.SwitchRelayPosition) input;
    }

    internal static NationalInstruments.DAQmx.Api.Internal.PowerUpStates ToPowerUpStates(NationalInstruments.DAQmx.DigitalPowerUpState input)
    {
        return (NationalInstruments.DAQmx.Api.Internal.PowerUpStates) input;
    }

    internal static NationalInstruments.DAQmx.DigitalPowerUpState ToDigitalPowerUpState(NationalInstruments.DAQmx.Api.Internal.PowerUpStates input)
    {
        return (NationalInstruments.DAQmx.DigitalPowerUpState) input;
    }

    internal static NationalInstruments.DAQmx.Api.Internal.PullUpPullDownStates ToPullUpPullDownStates(NationalInstruments.DAQmx.DigitalPullUpPullDownResistorState input)
    {
        return (NationalInstruments.DAQmx.Api.Internal.PullUpPullDownStates) input;
    }

    internal static NationalInstruments.DAQmx.DigitalPullUpPullDownResistorState ToResistorState(NationalInstruments.DAQmx.Api.Internal.PullUpPullDownStates input)
    {
        return (NationalInstruments.DAQmx.DigitalPullUpPullDownResistorState) input;
    }

    /// <summary>
    /// Returns one Channel object that covers the whole name string. An empty string selects every
    /// channel of the task. Otherwise the names are verified first, then expanded only to confirm
    /// that at least one name exists and to pick the channel type. The string must not be null,
    /// because Length is read first.
    /// </summary>
    internal static NationalInstruments.DAQmx.Channel GetChannel(NationalInstruments.DAQmx.Task task, string @string, NationalInstruments.DAQmx.ChannelType expectedType)
    {
        if (@string.Length == 0)
          return Module1.GetAllChannels(task);
        // Digital channel names are checked through a driver attribute lookup; all other types are
        // checked by comparing against the task's channel list.
        switch (expectedType)
        {
          case NationalInstruments.DAQmx.ChannelType.DI:
          case NationalInstruments.DAQmx.ChannelType.DO:
            Module1.VerifyDigitalChannelNames(task, @string);
            break;
          default:
            Module1.VerifyChannelNames(task, @string);
            break;
        }
        // The expanded list only feeds the empty check and the type lookup in
        // CreateChannelFromList. The Channel itself still receives the original, unexpanded
        // string.
        System.Collections.Generic.List<string> list = NationalInstruments.DAQmx.Internal.ParseUtilities.ParseColonSyntaxStringToList(@string);
        return Module1.CreateChannelFromList(task, @string, (System.Collections.Generic.IList<string>) list);
    }

    /// <summary>
    /// Fetches the task's channel list from the driver on every call and picks one name by
    /// position. The uint index is cast to int for the array access, so any index not below the
    /// channel count ends in an IndexOutOfRangeException.
    /// </summary>
    internal static NationalInstruments.DAQmx.Channel GetChannelAt(NationalInstruments.DAQmx.Task task, uint index)
    {
        string taskChannels = (string) null;
        task.m_pTask.GetTaskChannels(out taskChannels);
        string[] channelNames = NationalInstruments.DAQmx.Internal.ParseUtilities.SplitCommaSeparatedList(taskChannels);
        string identifier = channelNames[(int) index];
        // The indexed name sets the task's cached channel type only when no valid type is cached
        // yet. Otherwise the earlier cached type is used, even if it came from another channel.
        if (!task.IsCachedChannelTypeValid())
          task.SetCachedChannelType(identifier);
        NationalInstruments.DAQmx.ChannelType cachedChannelType = task.GetCachedChannelType();
        return Module1.CreateChannel(task, cachedChannelType, channelNames[(int) index]);
    }

    /// <summary>
    /// Passes the raw comma-separated list as the channel string, so the returned object spans
    /// every task channel. If splitting yields no names, CreateChannelFromList throws error
    /// -200087.
    /// </summary>
    internal static NationalInstruments.DAQmx.Channel GetAllChannels(NationalInstruments.DAQmx.Task task)
    {
        string taskChannels = (string) null;
        task.m_pTask.GetTaskChannels(out taskChannels);
        System.Collections.Generic.IList<string> chanList = (System.Collections.Generic.IList<string>) NationalInstruments.DAQmx.Internal.ParseUtilities.SplitCommaSeparatedList(taskChannels);
        return Module1.CreateChannelFromList(task, taskChannels, chanList);
    }

    /// <summary>
    /// The channelName argument is consulted only when the task has no valid cached type. Once a
    /// type is cached, the same type is returned for any name.
    /// </summary>
    internal static NationalInstruments.DAQmx.ChannelType GetChannelType(NationalInstruments.DAQmx.Task task, string channelName)
    {
        if (!task.IsCachedChannelTypeValid())
          task.SetCachedChannelType(channelName);
        return task.GetCachedChannelType();
    }

    /// <summary>
    /// Returns either 0 or the full channel count, because the cached type, set from the first
    /// channel when none is cached, stands for the whole task. For example, a task with three
    /// channels and cached type AI returns 3 for AI and 0 for CI or DO.
    /// </summary>
    internal static uint GetChannelCount(NationalInstruments.DAQmx.Task task, NationalInstruments.DAQmx.ChannelType type)
    {
        string taskChannels = (string) null;
        task.m_pTask.GetTaskChannels(out taskChannels);
        string[] channelNames = NationalInstruments.DAQmx.Internal.ParseUtilities.SplitCommaSeparatedList(taskChannels);
        // An empty list returns here, before element 0 is read.
        if (channelNames.Length == 0)
          return 0;
        string identifier = channelNames[0];
        if (!task.IsCachedChannelTypeValid())
          task.SetCachedChannelType(identifier);
        return type != task.GetCachedChannelType() ? 0U : (uint) channelNames.Length;
    }

    /// <summary>
    /// Rejects an empty list with error -200087. Otherwise the first name fixes the cached type if
    /// needed, and the Channel is built from the original string rather than from the list items.
    /// </summary>
    internal static NationalInstruments.DAQmx.Channel CreateChannelFromList(NationalInstruments.DAQmx.Task task, string @string, System.Collections.Generic.IList<string> chanList)
    {
        if (chanList.Count <= 0)
          throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200087, task.Name);
        string identifier = chanList[0];
        if (!task.IsCachedChannelTypeValid())
          task.SetCachedChannelType(identifier);
        NationalInstruments.DAQmx.ChannelType cachedChannelType = task.GetCachedChannelType();
        return Module1.CreateChannel(task, cachedChannelType, @string);
    }

    /// <summary>
    /// Chooses the Channel subclass from the type. Any type other than the six listed produces a
    /// plain Channel base object.
    /// </summary>
    internal static NationalInstruments.DAQmx.Channel CreateChannel(NationalInstruments.DAQmx.Task task, NationalInstruments.DAQmx.ChannelType type, string @string)
    {
        switch (type)
        {
          case NationalInstruments.DAQmx.ChannelType.AI:
            return (NationalInstruments.DAQmx.Channel) new NationalInstruments.DAQmx.AIChannel(@string, task);
          case NationalInstruments.DAQmx.ChannelType.AO:
            return (NationalInstruments.DAQmx.Channel) new NationalInstruments.DAQmx.AOChannel(@string, task);
          case NationalInstruments.DAQmx.ChannelType.CI:
            return (NationalInstruments.DAQmx.Channel) new NationalInstruments.DAQmx.CIChannel(@string, task);
          case NationalInstruments.DAQmx.ChannelType.CO:
            return (NationalInstruments.DAQmx.Channel) new NationalInstruments.DAQmx.COChannel(@string, task);
          case NationalInstruments.DAQmx.ChannelType.DI:
            return (NationalInstruments.DAQmx.Channel) new NationalInstruments.DAQmx.DIChannel(@string, task);
          case NationalInstruments.DAQmx.ChannelType.DO:
            return (NationalInstruments.DAQmx.Channel) new NationalInstruments.DAQmx.DOChannel(@string, task);
          default:
            return new NationalInstruments.DAQmx.Channel(@string, task);
        }
    }

    /// <summary>
    /// Every expanded name must match a task channel, ignoring case independent of culture. The
    /// first missing name is reported in the error and stops the check.
    /// </summary>
    internal static void VerifyChannelNames(NationalInstruments.DAQmx.Task task, string namesToVerify)
    {
        string taskChannels = (string) null;
        task.m_pTask.GetTaskChannels(out taskChannels);
        // The task list is fetched and split once, then reused for every name, so the check costs
        // the number of names times the number of channels in comparisons.
        string[] channelNames = NationalInstruments.DAQmx.Internal.ParseUtilities.SplitCommaSeparatedList(taskChannels);
        foreach (string name in NationalInstruments.DAQmx.Internal.ParseUtilities.ParseColonSyntaxStringToList(namesToVerify))
        {
            bool found = false;
            for (int index = 0; index < channelNames.Length; ++index)
            {
              if (channelNames[index].Equals(name, System.StringComparison.OrdinalIgnoreCase))
              {
                found = true;
                break;
              }
            }
            if (!found)
              throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200486, task.Name, NationalInstruments.DAQmx.Internal.StatusDescription.Create().AddUsage(NationalInstruments.DAQmx.Resources.UsageTypes.ChannelName, name));
        }
    }

    /// <summary>
    /// Asks the driver for one channel attribute per expanded name and discards the value, so the
    /// call serves only as an existence test. Only a DaqException with error -200486 is rethrown.
    /// Any other DaqException leaves that name accepted, and exceptions of other types propagate
    /// unchanged.
    /// </summary>
    internal static void VerifyDigitalChannelNames(NationalInstruments.DAQmx.Task task, string namesToVerify)
    {
        using (System.Collections.Generic.List<string>.Enumerator enumerator = NationalInstruments.DAQmx.Internal.ParseUtilities.ParseColonSyntaxStringToList(namesToVerify).GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            string name = enumerator.Current;
            try
            {
              int val;
              task.m_pTask.InternalGetChanAttributeDesiredI32(name, 6271, out val);
            }
            catch (NationalInstruments.DAQmx.DaqException ex)
            {
              if (ex.Error == -200486)
                throw;
            }
          }
        }
    }

    /// <summary>
    /// Starts from DisplayFilterNone and ORs in one DisplayFilter bit per source flag, so several
    /// flags combine. For example, AI together with DO yields ChannelIOTypeAI | ChannelIOTypeDO,
    /// and no flags yields DisplayFilterNone.
    /// </summary>
    internal static NationalInstruments.DAQmx.Api.Internal.DisplayFilter ToDisplayFilter(NationalInstruments.DAQmx.Internal.VirtualChannelFilters filters)
    {
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter noFilter = NationalInstruments.DAQmx.Api.Internal.DisplayFilter.DisplayFilterNone;
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter firstFilter;
        // The first test is written as a conditional rather than an |=, but it adds the AI bit the
        // same way the later tests add theirs.
        if ((filters & NationalInstruments.DAQmx.Internal.VirtualChannelFilters.AI) <= NationalInstruments.DAQmx.Internal.VirtualChannelFilters.None)
          firstFilter = noFilter;
        else
          firstFilter = noFilter | NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeAI;
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter result = firstFilter;
        if ((filters & NationalInstruments.DAQmx.Internal.VirtualChannelFilters.AO) > NationalInstruments.DAQmx.Internal.VirtualChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeAO;
        if ((filters & NationalInstruments.DAQmx.Internal.VirtualChannelFilters.DI) > NationalInstruments.DAQmx.Internal.VirtualChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeDI;
        if ((filters & NationalInstruments.DAQmx.Internal.VirtualChannelFilters.DO) > NationalInstruments.DAQmx.Internal.VirtualChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeDO;
        if ((filters & NationalInstruments.DAQmx.Internal.VirtualChannelFilters.CI) > NationalInstruments.DAQmx.Internal.VirtualChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeCI;
        if ((filters & NationalInstruments.DAQmx.Internal.VirtualChannelFilters.CO) > NationalInstruments.DAQmx.Internal.VirtualChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeCO;
        return result;
    }

    /// <summary>
    /// Same pattern as the virtual-channel overload, over a larger set of flags. Each
    /// PhysicalChannelFilters bit is tested on its own and adds exactly one DisplayFilter bit,
    /// including the three physical-channel category bits at the end.
    /// </summary>
    internal static NationalInstruments.DAQmx.Api.Internal.DisplayFilter ToDisplayFilter(NationalInstruments.DAQmx.Internal.PhysicalChannelFilters filters)
    {
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter noFilter = NationalInstruments.DAQmx.Api.Internal.DisplayFilter.DisplayFilterNone;
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter firstFilter;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.AI) <= NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          firstFilter = noFilter;
        else
          firstFilter = noFilter | NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeAI;
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter result = firstFilter;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.AO) > NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeAO;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.DILine) > NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeDI;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.DIPort) > NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeDO;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.DOLine) > NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeCI;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.DOPort) > NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeCO;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.CI) > NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeInvalid;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.CO) > NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeNav;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.Switch) > NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypePwr;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.ExtCommon) > NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.PhysChanCategoryExtCommon;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.IntCommon) > NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.PhysChanCategoryIntCommon;
        if ((filters & NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.IntBizarre) > NationalInstruments.DAQmx.Internal.PhysicalChannelFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.PhysChanCategoryIntBizarre;
        return result;
    }

    /// <summary>
    /// Terminal filters reuse the first three channel IO bits of DisplayFilter: Basic sets the AI
    /// bit, Advanced sets the AO bit and Private sets the DI bit.
    /// </summary>
    internal static NationalInstruments.DAQmx.Api.Internal.DisplayFilter ToDisplayFilter(NationalInstruments.DAQmx.Internal.TerminalFilters filters)
    {
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter noFilter = NationalInstruments.DAQmx.Api.Internal.DisplayFilter.DisplayFilterNone;
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter firstFilter;
        if ((filters & NationalInstruments.DAQmx.Internal.TerminalFilters.Basic) <= NationalInstruments.DAQmx.Internal.TerminalFilters.None)
          firstFilter = noFilter;
        else
          firstFilter = noFilter | NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeAI;
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter result = firstFilter;
        if ((filters & NationalInstruments.DAQmx.Internal.TerminalFilters.Advanced) > NationalInstruments.DAQmx.Internal.TerminalFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeAO;
        if ((filters & NationalInstruments.DAQmx.Internal.TerminalFilters.Private) > NationalInstruments.DAQmx.Internal.TerminalFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeDI;
        return result;
    }

    /// <summary>
    /// Channel, Relay and Topology map onto the AI, AO and DI bits in that order, the same three
    /// bits that the terminal overload sets.
    /// </summary>
    internal static NationalInstruments.DAQmx.Api.Internal.DisplayFilter ToDisplayFilter(NationalInstruments.DAQmx.Internal.SwitchFilters filters)
    {
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter noFilter = NationalInstruments.DAQmx.Api.Internal.DisplayFilter.DisplayFilterNone;
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter firstFilter;
        if ((filters & NationalInstruments.DAQmx.Internal.SwitchFilters.Channel) <= NationalInstruments.DAQmx.Internal.SwitchFilters.None)
          firstFilter = noFilter;
        else
          firstFilter = noFilter | NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeAI;
        NationalInstruments.DAQmx.Api.Internal.DisplayFilter result = firstFilter;
        if ((filters & NationalInstruments.DAQmx.Internal.SwitchFilters.Relay) > NationalInstruments.DAQmx.Internal.SwitchFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeAO;
        if ((filters & NationalInstruments.DAQmx.Internal.SwitchFilters.Topology) > NationalInstruments.DAQmx.Internal.SwitchFilters.None)
          result |= NationalInstruments.DAQmx.Api.Internal.DisplayFilter.ChannelIOTypeDI;
        return result;
    }

    internal static NationalInstruments.DAQmx.AIMeasurementType ToAIMeasurementType(NationalInstruments.DAQmx.Api.Internal.AIMeasurementType input)
    {
        return (NationalInstruments.DAQmx.AIMeasurementType) input;
    }

    internal static NationalInstruments.DAQmx.SampleQuantityMode ToSampleQuantityMode(NationalInstruments.DAQmx.Api.Internal.AcquisitionType input)
    {
        return (NationalInstruments.DAQmx.SampleQuantityMode) input;
    }

    internal static NationalInstruments.DAQmx.AOOutputType ToAOOutputType(NationalInstruments.DAQmx.Api.Internal.AOOutputChannelType input)
    {
        return (NationalInstruments.DAQmx.AOOutputType) input;
    }

    internal static NationalInstruments.DAQmx.CIMeasurementType ToCIMeasurementType(NationalInstruments.DAQmx.Api.Internal.CIMeasurementType input)
    {
        return (NationalInstruments.DAQmx.CIMeasurementType) input;
    }

    internal static NationalInstruments.DAQmx.COOutputType ToCOOutputType(NationalInstruments.DAQmx.Api.Internal.COOutputType input)
    {
        return (NationalInstruments.DAQmx.COOutputType) input;
    }

    internal static NationalInstruments.DAQmx.IDPinStatus ToIDPinStatus(NationalInstruments.DAQmx.Api.Internal.IDPinStatus input)
    {
        return (NationalInstruments.DAQmx.IDPinStatus) input;
    }

    internal static NationalInstruments.DAQmx.AIDigitalFilterType ToAIDigitalFilterType(NationalInstruments.DAQmx.Api.Internal.FilterType2 input)
    {
        return (NationalInstruments.DAQmx.AIDigitalFilterType) input;
    }

    internal static NationalInstruments.DAQmx.PhysicalChannelAISensorPowerType ToSensorPowerType(NationalInstruments.DAQmx.Api.Internal.SensorPowerType input)
    {
        return (NationalInstruments.DAQmx.PhysicalChannelAISensorPowerType) input;
    }

    /// <summary>
    /// The slope and coupling converters come in To/From pairs over the same internal enum. Both
    /// directions are plain casts, so a round trip returns the input value.
    /// </summary>
    internal static NationalInstruments.DAQmx.AnalogMultiEdgeReferenceTriggerSlope ToReferenceTriggerSlope(NationalInstruments.DAQmx.Api.Internal.Slope1 input)
    {
        return (NationalInstruments.DAQmx.AnalogMultiEdgeReferenceTriggerSlope) input;
    }

    internal static NationalInstruments.DAQmx.Api.Internal.Slope1 FromReferenceTriggerSlope(NationalInstruments.DAQmx.AnalogMultiEdgeReferenceTriggerSlope input)
    {
        return (NationalInstruments.DAQmx.Api.Internal.Slope1) input;
    }

    internal static NationalInstruments.DAQmx.AnalogMultiEdgeReferenceTriggerCoupling ToReferenceTriggerCoupling(NationalInstruments.DAQmx.Api.Internal.Coupling2 input)
    {
        return (NationalInstruments.DAQmx.AnalogMultiEdgeReferenceTriggerCoupling) input;
    }

    internal static NationalInstruments.DAQmx.Api.Internal.Coupling2 FromReferenceTriggerCoupling(NationalInstruments.DAQmx.AnalogMultiEdgeReferenceTriggerCoupling input)
    {
        return (NationalInstruments.DAQmx.Api.Internal.Coupling2) input;
    }

    internal static NationalInstruments.DAQmx.AnalogMultiEdgeStartTriggerSlope ToStartTriggerSlope(NationalInstruments.DAQmx.Api.Internal.Slope1 input)
    {
        return (NationalInstruments.DAQmx.AnalogMultiEdgeStartTriggerSlope) input;
    }

    internal static NationalInstruments.DAQmx.Api.Internal.Slope1 FromStartTriggerSlope(NationalInstruments.DAQmx.AnalogMultiEdgeStartTriggerSlope input)
    {
        return (NationalInstruments.DAQmx.Api.Internal.Slope1) input;
    }

    internal static NationalInstruments.DAQmx.AnalogMultiEdgeStartTriggerCoupling ToStartTriggerCoupling(NationalInstruments.DAQmx.Api.Internal.Coupling2 input)
    {
        return (NationalInstruments.DAQmx.AnalogMultiEdgeStartTriggerCoupling) input;
    }

    internal static NationalInstruments.DAQmx.Api.Internal.Coupling2 FromStartTriggerCoupling(NationalInstruments.DAQmx.AnalogMultiEdgeStartTriggerCoupling input)
    {
        return (NationalInstruments.DAQmx.Api.Internal.Coupling2) input;
    }

    /// <summary>
    /// Always throws. It is declared void, so call sites inside catch blocks read like ordinary
    /// statements. The primary failure and the one raised during cleanup both travel inside the new
    /// exception.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        throw new f.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Always throws a ModuleLoadException with the given text. Initialize passes the message that
    /// SetMessage stored last.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new f.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        throw new f.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler to the f.ModuleUninitializer list; RegisterDomainUnload registers
    /// OnDomainUnload through this method.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler)
    {
        f.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// True only when the stored __scrt_native_dllmain_reason value is above 1, so the values 0 and
    /// 1 report false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        return Module1.__scrt_native_dllmain_reason > 1U;
    }

    /// <summary>
    /// The cookie is never read, and the result is always 0.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int KeepAliveCallback(void* cookie)
    {
        System.GC.KeepAlive((object) int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, this reads as (cu() and not y) or (cv() and not ae
    /// and a native startup state of uninitialized_value). For example, with cu() true and y false
    /// it returns true without evaluating the second half.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInitializationNeeded()
    {
        if (Module1.cu() && !Module1.y || Module1.cv() && !Module1.ae && Module1.__scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized_value)
          return true;
        return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInitialized()
    {
        return Module1.w;
    }

    /// <summary>
    /// Each Reset method returns one startup field to zero or its default value, so a later
    /// initialization pass starts from the default state.
    /// </summary>
    internal static void ResetInitialized()
    {
        Module1.initialized = 0;
    }

    internal static void ResetUninitialized()
    {
        Module1.uninitialized = 0;
    }

    internal static void ResetInitializedNativeFromConstructor()
    {
        Module1.initializedNativeFromConstructor = false;
    }

    internal static void ResetNativeProgress()
    {
        Module1.nativeProgress = default(f.Progress);
    }

    internal static void ResetVtablesProgress()
    {
        Module1.vtablesProgress = default(f.Progress);
    }

    internal static void ResetPerAppDomainProgress()
    {
        Module1.perAppDomainProgress = default(f.Progress);
    }

    internal static void ResetPerProcessProgress()
    {
        Module1.perProcessProgress = default(f.Progress);
    }

    /// <summary>
    /// Stores the stage text before calling cy, so any ModuleLoadException built from GetMessage
    /// after a failure in cy carries this text.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe void InitializeDefaultDomain(f.LanguageSupport* languageSupport)
    {
        Module1.SetMessage((j*) languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        Module1.cy();
    }

    /// <summary>
    /// Sets the stage text first, then registers OnDomainUnload, so unloading the domain runs the
    /// app-domain teardown.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterDomainUnload(f.LanguageSupport* languageSupport)
    {
        Module1.SetMessage((j*) languageSupport, "The C++ module failed to load during registration for the unload events.\n");
        Module1.RegisterModuleUninitializer(new System.EventHandler(Module1.OnDomainUnload));
    }

    [System.Security.SecurityCritical]
    internal static void UninitializeAppDomain()
    {
        Module1._app_exit_callback();
    }

    /// <summary>
    /// Process-level teardown: it runs _exit_callback and clears y and ae. Only when ab is set does
    /// it call the C runtime's _cexit and return the native startup state to uninitialized_value,
    /// which lets the second half of IsInitializationNeeded report true again. The cookie is not
    /// read, and 0 is always returned.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int UninitializeProcess(void* cookie)
    {
        Module1._exit_callback();
        Module1.y = false;
        if (Module1.ab)
        {
          Module1._cexit();
          Module1.__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized_value;
          Module1.ab = false;
        }
        Module1.ae = false;
        return 0;
    }

    /// <summary>
    /// Proceeds at most once until uninitialized is reset: it returns while initialized is 0, and
    /// Interlocked.Exchange lets only the caller that finds uninitialized still at 0 continue. The
    /// decrement of z is taken before UninitializeAppDomain, and dq runs only when that decrement
    /// reached 0. For example, with z at 2 the unload brings it to 1 and skips dq.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    internal static void OnDomainUnload(object A_0, System.EventArgs A_1)
    {
        if (Module1.initialized == 0 || System.Threading.Interlocked.Exchange(ref Module1.uninitialized, 1) != 0)
          return;
        bool flag = System.Threading.Interlocked.Decrement(ref Module1.z) == 0;
        Module1.UninitializeAppDomain();
        if (!flag)
          return;
        Module1.dq();
    }

    /// <summary>
    /// Undoes the z increment made by Initialize and runs the same teardown as OnDomainUnload,
    /// without the initialized and uninitialized checks. Any exception during teardown is rethrown
    /// as a nested module-load exception that carries innerException, so the original cause is
    /// kept.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void CleanupAfterFailure(f.LanguageSupport* languageSupport, System.Exception innerException)
    {
        try
        {
          bool flag = System.Threading.Interlocked.Decrement(ref Module1.z) == 0;
          Module1.UninitializeAppDomain();
          if (!flag)
            return;
          Module1.dq();
        }
        catch (System.Exception ex)
        {
          Module1.ThrowNestedModuleLoadException(innerException, ex);
        }
        catch
        {
          // Catches anything not already caught as System.Exception. With no exception object
          // available, null is passed as the nested cause.
          Module1.ThrowNestedModuleLoadException(innerException, (System.Exception) null);
        }
    }

    /// <summary>
    /// Gives languageSupport its message handle. This must run before Initialize, whose first step
    /// is SetMessage on that slot.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe f.LanguageSupport* CreateLanguageSupport(f.LanguageSupport* languageSupport)
    {
        Module1.AllocateHandle((j*) languageSupport);
        return languageSupport;
    }

    [System.Security.SecurityCritical]
    internal static unsafe void DestroyLanguageSupport(f.LanguageSupport* languageSupport)
    {
        // Frees the message handle made by CreateLanguageSupport and zeroes its slot, so
        // GetMessage and SetMessage must not be called on it afterwards.
        Module1.FreeHandle((j*) languageSupport);
    }

    /// <summary>
    /// Sets the generic failure text, increments z, then runs dm. The increment sits in the finally
    /// of an empty try inside a constrained region, so a thread abort can't land between the
    /// increment and setting flag. The handlers then check flag to decide whether
    /// CleanupAfterFailure must undo the increment.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Initialize(f.LanguageSupport* languageSupport)
    {
        bool flag = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
          Module1.SetMessage((j*) languageSupport, "The C++ module failed to load.\n");
          System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
          try
          {
          }
          finally
          {
            System.Threading.Interlocked.Increment(ref Module1.z);
            flag = true;
          }
          Module1.dm(languageSupport);
        }
        catch (System.Exception ex)
        {
          if (flag)
            Module1.CleanupAfterFailure(languageSupport, ex);
          // The reported text is whatever SetMessage stored last, which may be a later stage's
          // text rather than the one set above. ThrowModuleLoadException always throws, so
          // Initialize never returns normally after a failure.
          Module1.ThrowModuleLoadException(Module1.GetMessage((j*) languageSupport), ex);
        }
        catch
        {
          if (flag)
            Module1.CleanupAfterFailure(languageSupport, (System.Exception) null);
          Module1.ThrowModuleLoadException(Module1.GetMessage((j*) languageSupport), (System.Exception) null);
        }
    }

    /// <summary>
    /// Uses the same 64-bit slot layout as the task-handle helpers, but here the GCHandle target is
    /// a message string.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe string GetMessage(j* handle)
    {
        System.IntPtr handlePointer = new System.IntPtr(*(long*) handle);
        return (string) ((System.Runtime.InteropServices.GCHandle) handlePointer).Target;
    }

    /// <summary>
    /// Changes only the target; the handle from AllocateHandle must already be in the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe j* SetMessage(j* handle, string t)
    {
        System.IntPtr handlePointer = new System.IntPtr(*(long*) handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle) handlePointer;
        gcHandle.Target = (object) t;
        return handle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeHandle(j* handle)
    {
        System.IntPtr handlePointer = new System.IntPtr(*(long*) handle);
        ((System.Runtime.InteropServices.GCHandle) handlePointer).Free();
        *(long*) handle = 0L;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and writes its integer value into the 64-bit
    /// slot. GetMessage returns null until SetMessage stores text, and the handle stays allocated
    /// until FreeHandle runs.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe j* AllocateHandle(j* handle)
    {
        System.IntPtr handlePointer = (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc((object) null);
        *(long*) handle = handlePointer.ToInt64();
        return handle;
    }

    /// <summary>
    /// Returns the GCHandle boxed as ValueType, or null when lockHandle is null, so callers can
    /// test for absence without a separate flag.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe System.ValueType GetLockHandle()
    {
        if (Module1.lockHandle == null)
          return (System.ValueType) null;
        System.IntPtr pWrapper = new System.IntPtr(Module1.lockHandle);
        return (System.ValueType) System.Runtime.InteropServices.GCHandle.FromIntPtr(pWrapper);
    }

    /// <summary>
    /// Clears lockHandle before ed receives the new object, so the earlier handle value is not left
    /// in lockHandle when ed runs.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void SetLockObject(object value)
    {
        Module1.lockHandle = null;
        Module1.ed(value);
    }

    /// <summary>
    /// Whether a lock exists is judged by ee(), not by reading lockHandle directly.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasLock()
    {
        return Module1.ee() != null;
    }

    /// <summary>
    /// The first reference creates the lock object and restarts the count, so lockCount is 1 after
    /// it; each later call only adds 1. For example, three calls on a fresh state leave lockCount
    /// at 3.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void AddLockReference()
    {
        if (!Module1.HasLock())
        {
          Module1.SetLockObject(new object());
          Module1.lockCount = 0;
        }
        Module1.lockCount = Module1.lockCount + 1;
    }

    /// <summary>
    /// Each release subtracts 1, and ef runs only when the count lands exactly on 0, for example
    /// after two adds and two releases.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLockReference()
    {
        Module1.lockCount = Module1.lockCount + -1;
        if (Module1.lockCount != 0)
          return;
        Module1.ef();
    }

    /// <summary>
    /// Adds a reference and reports whether a lock object exists afterwards. Each call raises
    /// lockCount whatever it returns, and ReleaseLock takes one reference back.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool AcquireLock()
    {
        Module1.AddLockReference();
        return Module1.HasLock();
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        Module1.ReleaseLockReference();
    }

    /// <summary>
    /// Sets up an empty exit list: the 256 bytes from AllocHGlobal hold 32 entries of 8-byte
    /// function pointers. The begin pointer is stored encoded, end starts equal to begin, and 1 is
    /// returned. If AcquireLock reports no lock, nothing is allocated and 0 is returned.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (Module1.AcquireLock())
        {
          Module1.aq = (delegate*<void>*) Module1.EncodePointer(System.Runtime.InteropServices.Marshal.AllocHGlobal(256).ToPointer());
          Module1.av = Module1.aq;
          Module1.ar = 32UL;
          result = 1;
        }
        return result;
    }

    /// <summary>
    /// Performs the same empty-list setup as _initatexit_m, but on the app-domain begin, end and
    /// size fields declared above.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        if (Module1.AcquireLock())
        {
          Module1.__onexitbegin_app_domain = (delegate*<void>*) Module1.EncodePointer(System.Runtime.InteropServices.Marshal.AllocHGlobal(256).ToPointer());
          Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
          Module1.__exit_list_size_app_domain = 32UL;
        }
        return 1;
    }

    /// <summary>
    /// Returns the handle of the module that defines f.ThisModule; ResolveMethod looks up its
    /// tokens in this module.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetModuleHandle()
    {
        return typeof (f.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The incoming pointer is never called. Its low 32 bits are taken as a method metadata token,
    /// resolved in this module, and the method's native entry point is returned. A value that isn't
    /// a valid method token in this module makes ResolveMethodHandle throw.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
    {
        System.ModuleHandle moduleHandle = Module1.GetModuleHandle();
        System.RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int) (nint) (void*) methodToken);
        return (delegate*<void*>) methodHandle.GetFunctionPointer().ToPointer();
    }
}
