using System;
using System.ComponentModel.Design;

using Microsoft.VisualStudio.Shell;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    /// <summary>
    /// Provides access to the Visual Studio package.
    /// </summary>
    public abstract class MenuCommand : OleMenuCommand, IServiceProvider
    {
        /// <summary>
        /// Holds the host provider separately, because the base command is built with no handler
        /// and no provider.
        /// </summary>
        private ServiceProvider _serviceProvider = new ServiceProvider();

        /// <summary>
        /// Initializes a new instance of the MenuCommand class.
        /// </summary>
        /// <param name="serviceProvider">
        /// Provides access to the Visual Studio package.
        /// </param>
        /// <param name="commandId">
        /// The unique ID for the command.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// serviceProvider is a null reference (Nothing in Visual Basic).
        /// </exception>
        protected MenuCommand(IServiceProvider serviceProvider, CommandID commandId) : base(null, commandId)
        {
            // Checked after the base constructor, which only received the command id.
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");

            // Services are resolved through this wrapper from now on.
            _serviceProvider.SetServiceProvider(serviceProvider);
        }

        #region IServiceProvider Members

        /// <summary>
        /// Gets a service object of the specified type. 
        /// </summary>
        /// <param name="serviceType">
        /// An object that specifies the type of service object to get.
        /// </param>
        /// <returns>
        /// A service object of type <paramref name="serviceType"/>.
        /// -or- A null reference (Nothing in Visual Basic) if there
        /// is no service object of type serviceType.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// serviceType is a null reference (Nothing in Visual Basic).
        /// </exception>
        public object GetService(Type serviceType)
        {
            // A null type is rejected here rather than passed on to the wrapped provider.
            ParameterCheck.ValidateNotNull(serviceType, "serviceType");

            return _serviceProvider.GetService(serviceType);
        }

        #endregion
    }
}
