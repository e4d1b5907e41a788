namespace NationalInstruments.Net.Internal.Design
{
    /// <summary>
    /// Gives a newly sited DataSocketServer the defaults for automatic start and shutdown.
    /// </summary>
    internal class DataSocketServerDesigner : DataSocketComponentDesigner
    {
        /// <summary>
        /// Indicates whether the connection strings for the data providers should be configured automatically when the 
        /// server starts.
        /// </summary>
        private const bool DefaultAutoStartValue = true;
        /// <summary>
        /// Indicates whether the DataSocket Server should be automatically shut down when no data providers are registered.
        /// </summary>
        private const bool DefaultAutoShutdownValue = true;
        /// <summary>
        /// Indicates whether the connection strings for the data providers should be configured automatically when
        /// the server starts.
        /// </summary>
        private const string PropertyAutoStart = "AutoStart";
        /// <summary>
        /// Indicates whether the DataSocket server should shut down automatically when no data providers are registered.
        /// </summary>
        private const string PropertyAutoShutdown = "AutoShutdown";
        
        /// <summary>
        /// Initializes the designer with the specified component.
        /// </summary>
        /// <param name="component">The component to design.</param>
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            // The base must run first so that Component and the verbs are set up before the server
            // is touched.
            base.Initialize(component);

            // The designer may be attached to another component type; only a DataSocketServer
            // receives the defaults.
            if (component is DataSocketServer)
            {
                DataSocketServer server = (DataSocketServer)component;
                // These are set on every Initialize, which also runs when a saved form is
                // reopened, so values set in the designer are overwritten here as well.
                server.AutoStart = DefaultAutoStartValue;
                server.AutoShutdown = DefaultAutoShutdownValue;
            }
        }
    }
}
