using NationalInstruments.ExecutionFramework;
using System;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// This interface exposes information about the storage that will be created for native data items. This
    /// includes things like the desired type for the data item, whether to use buffered data items, and the initial
    /// data value for the inner loop buffer.
    /// </summary>
    public interface INativeDataItemStorage : IEquatable<INativeDataItemStorage>
    {
        /// <summary>
        /// Specifies the type of data that should be created for the data item
        /// </summary>
        Type DataItemType { get; }

        /// <summary>
        /// Specifies the type that should be created for the bindable data that wraps the native data item
        /// </summary>
        Type BindableDataType { get; }

        /// <summary>
        /// Specifies the default value for the data item
        /// </summary>
        object DefaultValue { get; }

        /// <summary>
        /// Specifies whether an inner loop buffer should be created for the data item
        /// </summary>
        bool IsBuffered { get; }
    }
}
