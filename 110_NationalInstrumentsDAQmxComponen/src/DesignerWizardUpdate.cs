using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// Provide a mechanism to update the Design and Preview windows when user
    /// commits to the changes made in a Designer Wizard.
    /// </summary>
    /// <typeparam name="TControl">The data type of the view control.</typeparam>
    internal class DesignerWizardUpdate<TControl> : IDisposable
        where TControl : class, IComponent
    {
        private bool _isDisposed;
        private DesignerHost _host;
        private DesignerWizardUpdateContext _context;
        private TControl _viewControl;
        private List<IComponent> _associatedComponents;
        private List<DesignerWizardEventHandler> _eventHandlers;
        private List<DesignerWizardMethod> _methods;

        /// <summary>
        /// Creates a new instance of the <c>DesignerWizardUpdate</c> class
        /// based on the specified parameters.
        /// </summary>
        /// <param name="host">The Designer Host that the wizard is using.</param>
        /// <param name="context">The context in which the update needs to be executed.</param>
        /// <param name="viewControl">The control to update.</param>
        public DesignerWizardUpdate(DesignerHost host, DesignerWizardUpdateContext context, TControl viewControl)
        {
            ParameterCheck.ValidateNotNull(host, "host");
            ParameterCheck.ValidateEnum(context, "context");
            ParameterCheck.ValidateNotNull(viewControl, "viewControl");
            _isDisposed = false;
            _host = host;
            _context = context;
            _viewControl = viewControl;
            _associatedComponents = new List<IComponent>();
            _eventHandlers = new List<DesignerWizardEventHandler>();
            _methods = new List<DesignerWizardMethod>();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">A value indicating whether to release both managed and unmanaged resources (true), or release only unmanaged resources (false).</param>
        protected virtual void Dispose(bool disposing)
        {
            ParameterCheck.NoValidation(disposing, "disposing");
            if (disposing && !_isDisposed)
            {
                DestroyComponents();
            }

            _isDisposed = true;
        }

        /// <summary>
        /// Finalizing this object.
        /// </summary>
        ~DesignerWizardUpdate()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets whether the object has been disposed.
        /// </summary>
        /// <value>True if the object has been disposed, false otherwise.</value>
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        /// <summary>
        /// Gets the context in which the update needs to be executed.
        /// </summary>
        /// <value>The context in which the update needs to be executed.</value>
        public DesignerWizardUpdateContext Context
        {
            get
            {
                ThrowExceptionIfDisposed();
                return _context;
            }
        }

        /// <summary>
        /// Gets the control to update.
        /// </summary>
        /// <value>The control to update.</value>
        public TControl ViewControl
        {
            get
            {
                ThrowExceptionIfDisposed();
                return _viewControl;
            }
        }

        /// <summary>
        /// Adds a component to be added to the design surface.
        /// </summary>
        /// <param name="component">The component to be added to the design surface.</param>
        public void AddAssociatedComponent(IComponent component)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            _associatedComponents.Add(component);
        }

        /// <summary>
        /// Adds an event handler to be added to the design surface.
        /// </summary>
        /// <param name="handler">The event handler to be added to the design surface.</param>
        public void AddEventHandler(DesignerWizardEventHandler handler)
        {
            ParameterCheck.ValidateNotNull(handler, "handler");
            _eventHandlers.Add(handler);
        }

        /// <summary>
        /// Adds a method to be added to the design surface.
        /// </summary>
        /// <param name="method">The method to be added to the design surface.</param>
        public void AddMethod(DesignerWizardMethod method)
        {
            ParameterCheck.ValidateNotNull(method, "method");
            _methods.Add(method);
        }

        /// <summary>
        /// Gets the IComponent instances to be added to the design surface.
        /// </summary>
        /// <returns>The components to be added to the design surface.</returns>
        public IComponent[] GetAssociatedComponents()
        {
            return _associatedComponents.ToArray();
        }

        /// <summary>
        /// Gets the DesignerWizardEventHandler instances to be added to the
        /// design surface.
        /// </summary>
        /// <returns>The event handlers to be added to the design surface.</returns>
        public DesignerWizardEventHandler[] GetEventHandlers()
        {
            return _eventHandlers.ToArray();
        }

        /// <summary>
        /// Gets the DesignerWizardMethod instances to be added to the design
        /// surface.
        /// </summary>
        /// <returns>The methods to be added to the design surface.</returns>
        public DesignerWizardMethod[] GetMethods()
        {
            return _methods.ToArray();
        }

        /// <summary>
        /// Destroys all associated components and the view control.
        /// </summary>
        private void DestroyComponents()
        {
            switch (_context)
            {
                case DesignerWizardUpdateContext.Preview:
                    {
                        foreach (IComponent component in _associatedComponents)
                        {
                            component.Dispose();
                        }

                        _viewControl.Dispose();
                        break;
                    }

                case DesignerWizardUpdateContext.Project:
                    {
                        foreach (IComponent component in _associatedComponents)
                        {
                            _host.DestroyComponent(component);
                        }

                        _host.DestroyComponent(_viewControl);
                        break;
                    }

                default:
                    {
                        throw ExceptionBuilder.UnaccountedViewContextValue();
                    }
            }

            _viewControl = null;
            _associatedComponents = null;
        }

        /// <summary>
        /// Generates an exception if this object has been disposed.
        /// </summary>
        private void ThrowExceptionIfDisposed()
        {
            if (_isDisposed)
            {
                throw ExceptionBuilder.ObjectDisposed(this);
            }
        }
    }
}
