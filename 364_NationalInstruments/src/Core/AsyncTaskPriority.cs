namespace NationalInstruments.Core
{
    /// <summary>
    /// Priority tiers of asynchronous work, lowest first. The worker tiers run on background threads,
    /// the dispatcher tiers on the UI thread; each dispatcher tier lies one below the WPF
    /// <see cref="System.Windows.Threading.DispatcherPriority"/> it maps to.
    /// </summary>
    public enum AsyncTaskPriority
    {
        Priority0 = 0,
        Priority1 = 1,
        Priority2 = 2,
        Priority3 = 3,
        Priority4 = 4,
        Priority5 = 5,
        Priority6 = 6,
        Priority7 = 7,
        Priority8 = 8,
        Priority9 = 9,

        WorkerLowest = Priority0,
        WorkerLow = Priority1,
        WorkerNormal = Priority2,
        WorkerHigh = Priority3,
        WorkerHighest = Priority8,
        DispatcherInput = Priority4,
        DispatcherLoaded = Priority5,
        DispatcherRender = Priority6,
        DispatcherDataBind = Priority7,
        DispatcherNormal = Priority8,
        DispatcherSend = Priority9,

        /// <summary>No priority of its own: the lowest tier, which any other priority raises.</summary>
        DoNotCare = Priority0,
        Normal = WorkerNormal,
        Low = WorkerLow,
        Medium = WorkerNormal,
        High = WorkerHigh,
        /// <summary>The highest priority: the activity runs before any other waiting one (e.g. a user's request the
        /// UI answers at once).</summary>
        RealTime = Priority9,
        /// <summary>One step above Normal (the worker tier's high priority).</summary>
        AboveNormal = WorkerHigh,
        Lowest = WorkerLowest,

        /// <summary>Work of the UI thread at the dispatcher's normal priority.</summary>
        UI = DispatcherNormal,

        /// <summary>Work whose result the user waits to see (opening an item): dispatched like input.</summary>
        UIFeedback = DispatcherInput,

        /// <summary>Work that waits for the layout of what was just shown (the dispatcher runs it once layout and render
        /// are done).</summary>
        Layout = DispatcherLoaded,

        /// <summary>Work that runs when nothing more urgent waits (a calculation off the UI thread): the worker tier's
        /// low priority.</summary>
        Background = WorkerLow,

        /// <summary>Background work that yields to other background work (a rescan of hardware): the worker tier's
        /// lowest priority.</summary>
        LowBackground = WorkerLowest,

        /// <summary>The UI's updates of data shown as it comes (a graph's plots): at the highest priority, as RealTime.</summary>
        RealtimeFast = Priority9,
        // Named by the component editor: the highest worker priority; a background update.
        VeryHigh = WorkerHighest,
        BackgroundUpdate = Background,
        // Named by the comparison: a background task of normal priority; no priority asked for.
        BackgroundNormal = WorkerNormal,
        None = DoNotCare,
        // Named by 371's processing-element proxy for its task's UI activity (number not in the tree: the next free value).
        LocalTask = 10,
    }
}
