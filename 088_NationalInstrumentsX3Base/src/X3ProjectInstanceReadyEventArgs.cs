namespace NationalInstruments.X3.Base
{
    using System;

    /// <summary>
    /// Encapsulates the event args that are sent out when a new project
    /// instance has been fully initialized with all services added.
    /// </summary>
    public class X3ProjectInstanceReadyEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="X3ProjectInstanceReadyEventArgs"/> class.
        /// </summary>
        /// <param name="x3ProjectInstance">The x3 project instance.</param>
        public X3ProjectInstanceReadyEventArgs(X3ProjectInstance x3ProjectInstance)
        {
            // The instance is stored as given; null is not rejected.
            this.X3ProjectInstance = x3ProjectInstance;
        }

        /// <summary>
        /// Gets the X3 project instance.
        /// </summary>
        /// <value>The X3 project instance.</value>
        public X3ProjectInstance X3ProjectInstance { get; private set; }
    }
}
