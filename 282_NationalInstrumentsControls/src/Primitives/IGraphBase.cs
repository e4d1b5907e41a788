using System;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// <para>Provides access to the properties and events related to the graph layers, and other properties
    /// signal processing of the graph layers.</para>
    /// </summary>
    public interface IGraphBase
    {
        /// <summary>
        /// <para>Gets the <see cref="T:NationalInstruments.Controls.DataCollection"/>.</para>
        /// </summary>
        DataCollection Data { get; }

        /// <summary>
        /// <para>Gets or sets the data source object.</para>
        /// </summary>
        object DataSource { get; set; }

        /// <summary>
        /// <para>Occurs when the data in <see cref="T:NationalInstruments.Controls.DataCollection"/> has been processed.</para>
        /// </summary>
        event EventHandler<DataProcessedEventArgs> DataProcessed;
    }
}
