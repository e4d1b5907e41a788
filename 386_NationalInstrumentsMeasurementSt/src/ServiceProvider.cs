using System;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio.Shell;
using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio
{
    /// <summary>
    /// Represents an <see cref="System.IServiceProvider" /> consumed by
    /// Measurement Studio.
    /// </summary>
    [ComVisible(true)]
    public class ServiceProvider : IServiceProvider, IDisposable 
    {
        #region Instance variables
        /// <summary>
        /// Fallback provider supplied directly, either by the constructor or by SetServiceProvider.
        /// </summary>
        private IServiceProvider _serviceProvider = null;
        /// <summary>
        /// Created by SetSite from the COM site. It is the only member this class disposes.
        /// </summary>
        private Microsoft.VisualStudio.Shell.ServiceProvider _vsServiceProvider = null;
        private bool _disposed = false;
        #endregion 
        
        /// <summary>
        /// Creates a new ServiceProvider.
        /// @cnstrct
        /// </summary>
        public ServiceProvider()
        {
        }
        /// <summary>
        /// The finalizer passes false, so the shell provider is not touched from the finalizer
        /// thread.
        /// </summary>
        ~ServiceProvider()
        {
            Dispose(false);
        }
        /// <summary>
        /// Gets and sets if the ServiceProvider has been disposed.
        /// </summary>
        public bool Disposed
        {
            get
            {
                return _disposed;
            }
            // A public setter lets callers clear or set the flag without releasing anything.
            // Setting it true makes every later lookup throw ObjectDisposedException.
            set
            {
                _disposed = value;
            }
        }
        /// <summary>
        /// Creates a new ServiceProvider from the specified <see cref="System.IServiceProvider" />.
        /// @cnstrct
        /// </summary>
        /// <param name="serviceProvider">The service provider from which services obtained.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="serviceProvider" /> is null.</exception>
        public ServiceProvider(IServiceProvider serviceProvider)
        {
            // Null is rejected. The parameterless constructor is the way to start with no
            // provider.
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Releases the resources used by the ServiceProvider.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing, so Dispose may be called more than once.
            if (_disposed)
            {
                return;
            }

            // The managed shell provider is released only on an explicit Dispose, never during
            // finalization.
            if (disposing && _vsServiceProvider != null)
            {
                _vsServiceProvider.Dispose();
            }

            _disposed = true;
        }

        /// <summary>
        /// Throws an ObjectDisposedException if the current object this has been disposed.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The current object this has been disposed.</exception>
        protected void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(this.ToString());
            }
        }

        #region Venus.GraphCore public methods
        /// <summary>
        /// Gets whether or not the
        /// <see cref="ServiceProvider" /> can return services.
        /// @prop
        /// </summary>
        public bool ServiceProviderSet
        {
            get
            {
                // True when either source is set. It does not say whether any particular service
                // can be found.
                if (_serviceProvider != null)
                {
                    return true;
                }

                if (_vsServiceProvider != null)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Sets the <see cref="System.IServiceProvider" /> to
        /// obtain services from.
        /// </summary>
        /// <param name="serviceProvider">The service provider from which services obtained.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="serviceProvider" /> is <see langword="null" />.</exception>
        /// <exception cref="System.ObjectDisposedException"><see cref="ServiceProvider" /> is disposed.</exception>
        public void SetServiceProvider(IServiceProvider serviceProvider) 
        {
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
            ThrowIfDisposed();
            // Replaces any earlier provider. The shell provider from SetSite still takes
            // precedence in GetService.
            _serviceProvider = serviceProvider;
        }

        #endregion Venus.GraphCore public methods

        #region IVsObjectWithSite methods

        /// <summary>
        /// Called by Visual Studio derived classes.
        /// </summary>
        /// <param name="vsServiceProvider">The service provider from which services obtained.</param>
        /// <returns>Return <see cref="Microsoft.VisualStudio.VSConstants.S_OK" />.</returns>
        public int SetSite(Microsoft.VisualStudio.OLE.Interop.IServiceProvider vsServiceProvider) 
        {
            ParameterCheck.ValidateNotNull(vsServiceProvider, "vsServiceProvider");
            ThrowIfDisposed();

            // Each call disposes the previous shell provider before replacing it.
            if (_vsServiceProvider != null)
            {
                _vsServiceProvider.Dispose();
            }
            _vsServiceProvider = new Microsoft.VisualStudio.Shell.ServiceProvider(vsServiceProvider);

            return Microsoft.VisualStudio.VSConstants.S_OK;
        }
        #endregion
    
        #region Venus.GraphCore.IServiceProvider Members

        /// <summary>
        /// <para>
        /// Implements the
        /// <see
        /// href="http://msdn2.microsoft.com/en-us/library/ms247028.aspx"
        /// target="_blank">IServiceProvider.GetService</see> method.
        /// </para>
        /// </summary>
        /// <param name="serviceType">The
        /// <see cref="System.Type" /> of service requested.</param>
        /// <returns>An <see cref="System.Object" /> that implements the
        /// service.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="serviceType" /> is <see langword="null" />.</exception>
        /// <exception cref="System.ObjectDisposedException"><see cref="ServiceProvider" /> is disposed.</exception>
        public object GetService(Type serviceType) 
        {
            ParameterCheck.ValidateNotNull(serviceType, "serviceType");
            ThrowIfDisposed();
            // The site from SetSite is asked first. The directly supplied provider is used only
            // when the site returns null.
            if (_vsServiceProvider != null)
            {
                object managedServiceProviderResult = _vsServiceProvider.GetService(serviceType);
                if (managedServiceProviderResult != null)
                {
                    return managedServiceProviderResult;
                }
            }

            if (_serviceProvider != null)
            {
                object serviceProviderResult = _serviceProvider.GetService(serviceType);
                if (serviceProviderResult != null)
                {
                    return serviceProviderResult;
                }
            }

            // Null means neither source had the service. The generic GetService turns this into a
            // ServiceException.
            return null;
        }
        #endregion

        /// <summary>
        /// <para>
        /// Implements the
        /// <see href="http://msdn2.microsoft.com/en-us/library/y4yt7cyz.aspx" target="_blank">
        /// Microsoft.VisualStudio.Shell.Interop.IVsServiceProvider.GetService</see> method
        /// taking a managed <see cref="System.Guid">guid</see>.
        /// </para>
        /// </summary>
        /// <param name="serviceType">The <see cref="System.Guid" /> GUID of the service being requested.</param>
        /// <returns>
        /// An <see cref="System.Object" /> that implements the specified service. 
        /// </returns>
        /// <exception cref="System.ArgumentException"><paramref name="serviceType" /> is <see cref="System.Guid.Empty" />.</exception>
        /// <exception cref="System.ObjectDisposedException"><see cref="ServiceProvider" /> is disposed.</exception>
        public object GetService(Guid serviceType) 
        {
            ParameterCheck.ValidateNotEmpty(serviceType, "serviceType");
            ThrowIfDisposed();
            // The Guid lookup uses only the shell provider. Without SetSite it always returns
            // null.
            if (_vsServiceProvider != null)
            {
                return _vsServiceProvider.GetService(serviceType);
            }

            return null;
        }

        /// <summary>
        /// Gets a service, or throws a <see cref="MStudioException" />.
        /// </summary>
        /// <typeparam name="T">The type of service serviceProvider returns.</typeparam>
        /// <returns>An <see cref="System.Object" /> that implements the
        /// requested service.</returns>
        /// <exception cref="MStudioException">The service cannot be found.</exception>
        /// <exception cref="System.ObjectDisposedException"><see cref="ServiceProvider" /> is disposed.</exception>
	    public T GetService<T>() where T : class
	    {
            ThrowIfDisposed();
		    // Delegates to the static overload with this instance as the provider, so both sources
		    // are searched.
		    return GetService<T>(this);
	    }

        /// <summary>
        /// Gets a service, or throws a <see cref="MStudioException" />.
        /// </summary>
        /// <typeparam name="T">The type of service serviceProvider returns.</typeparam>
        /// <param name="suggestion">The advice given to the client about how to resolve the exception.</param>
        /// <returns>An <see cref="System.Object" /> that implements the
        /// requested service.</returns>
        /// <exception cref="MStudioException">The service cannot be found.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="suggestion" /> is empty.</exception>
        /// <exception cref="System.ObjectDisposedException"><see cref="ServiceProvider" /> is disposed.</exception>
        public T GetService<T>(string suggestion) where T : class
        {
            ParameterCheck.ValidateNotEmpty(suggestion, "suggestion");
            ThrowIfDisposed();
            return GetService<T>(this, suggestion);
        }

        /// <summary>
        /// Gets a service,  or returns null.
        /// </summary>
        /// <typeparam name="T">The type of service serviceProvider returns.</typeparam>
        /// <returns>An <see cref="System.Object" /> that implements the
        /// requested service, or null if the service cannot be found</returns>
        /// <exception cref="System.ObjectDisposedException"><see cref="ServiceProvider" /> is disposed.</exception>
        public T TryGetService<T>()
            where T : class
        {
            ThrowIfDisposed();
            return TryGetService<T>(this);
        }

        /// <summary>
        /// Gets a service using a static convenience method, or throws a <see cref="MStudioException" />.
        /// Uses RepairOrReinstallMeasurementStudio as the suggestion when the exception is thrown.
        /// </summary>
        /// <typeparam name="T">The type of service serviceProvider returns.</typeparam>
        /// <param name="serviceProvider">The service provider from which services are obtained.</param>
        /// <returns>An <see cref="System.Object" /> that implements the
        /// requested service.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="serviceProvider" /> is <see langword="null" />.</exception>        
        /// <exception cref="MStudioException">The service cannot be found.</exception>
        public static T GetService<T>(IServiceProvider serviceProvider) where T : class
        {
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
            return GetService<T>(serviceProvider, PublicResources.RepairOrReinstallMeasurementStudio);
        }
    
        /// <summary>
        /// Gets a service using a static convenience method, or throws a <see cref="MStudioException" />.
        /// </summary>
        /// <typeparam name="T">The type of service serviceProvider returns.</typeparam>
        /// <param name="serviceProvider">The service provider from which services obtained.</param>
        /// <param name="suggestion">The advice given to the client about how to resolve the exception.</param>
        /// <returns>An <see cref="System.Object" /> that implements the
        /// requested service.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="serviceProvider" /> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="suggestion" /> is empty.</exception>        
        /// <exception cref="MStudioException">The service cannot be found.</exception>
        public static T GetService<T>(IServiceProvider serviceProvider, string suggestion) where T : class
        {
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
            ParameterCheck.ValidateNotEmpty(suggestion, "suggestion");

            // The result is cast with "as", so a service of the wrong type is reported as not
            // found.
            T service = TryGetService<T>(serviceProvider);
            if (service == null)
            {
                // The error type is always Unknown, whatever the reason the lookup failed.
                throw new ServiceException(typeof(T), suggestion, ErrorType.Unknown);
            }

            return service;
        }
    
        /// <summary>
        /// Gets a service using a static convenience method, or returns null.
        /// </summary>
        /// <typeparam name="T">The type of service serviceProvider returns.</typeparam>
        /// <param name="serviceProvider">The service provider from which services obtained.</param>
        /// <returns>An <see cref="System.Object" /> that implements the
        /// requested service, or null if the service cannot be found</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="serviceProvider" /> is <see langword="null" />.</exception>      
        public static T TryGetService<T>(IServiceProvider serviceProvider) where T : class
        {
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
            // Returns null both when the service is absent and when it does not implement T.
            return serviceProvider.GetService(typeof(T)) as T;
        }
    }
}
