/*
 * Runs one service call as an asynchronous pipeline. The pre-validate handlers run one at a time
 * in list order. The first handler that fails ends the call with its error. Once every handler has
 * passed, DoService makes the call. If the call fails, the retry handlers are asked in order, and
 * the first one that agrees is validated again before the call is repeated. Subclasses supply
 * CreateRequest and DoService and fill both lists in their constructors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Web.RalmeMex.Base
{
    /// <summary>
    /// Class that handles a service call.
    /// </summary>
    /// <typeparam name="T">Type of the call result.</typeparam>
    /// 
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ni", Justification = "TODO")]
    public abstract class LormeRex<T>
    {
        /// <summary>
        /// Checked in insertion order before every attempt; subclasses add to it through
        /// PreValidateHandlers, as the auth calls do with an endpoint pre-validator.
        /// </summary>
        private List<IServicePreValidate> _preValidateHandlers;
        /// <summary>
        /// Consulted only after a failed call; the scan stops at the first handler whose
        /// ShouldRetry returns true.
        /// </summary>
        private List<IServiceRetry<T>> _serviceRetryHandlers;
        private ServiceState _serviceState;


        /// <summary>
        /// Creates an instance of a service call.
        /// </summary>
        /// <returns>An IServiceRequest instance.</returns>
        /// 
        public abstract IServiceRequest CreateRequest();

        /// <summary>
        /// Calls the service
        /// </summary>
        /// <param name="onComplete">Delegate to execute once the service call is complete.</param>
        /// 
        protected abstract void DoService(ServiceCompletedAction<T> onComplete);


        /// <summary>
        /// Gets the ServiceState.
        /// </summary>
        /// 
        protected ServiceState ServiceState
        {
            get { return _serviceState; }
        }

        /// <summary>
        /// Gets the service pre-validate handlers.
        /// </summary>
        /// 
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        protected List<IServicePreValidate> PreValidateHandlers
        {
            get { return _preValidateHandlers; }
        }

        /// <summary>
        /// Gets the service retry handlers.
        /// </summary>
        /// 
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        protected List<IServiceRetry<T>> ServiceRetryHandlers
        {
            get { return _serviceRetryHandlers; }
        }


        /// <summary>
        /// Creates an instance of LormeRex.
        /// </summary>
        /// <param name="serviceState">The service state.</param>
        /// 
        protected LormeRex(ServiceState serviceState)
            : base()
        {
            _serviceState = serviceState;
            _preValidateHandlers = new List<IServicePreValidate>();
            _serviceRetryHandlers = new List<IServiceRetry<T>>();
        }

        /// <summary>
        /// Each completion callback moves the same enumerator on by one, so the next validator
        /// starts only after the previous one has succeeded. With an empty list, onSuccess runs at
        /// once.
        /// </summary>
        private void PreValidate(IEnumerator<IServicePreValidate> preValidators,
            ServiceCompletedAction<T> onSvcComplete, Action onSuccess)
        {
            if (preValidators.MoveNext())
            {
                IServicePreValidate validator = preValidators.Current;
                validator.ValidateAsync(delegate(bool success, Exception error)
                {
                    if (!success)
                    {
                        // A failure reported with a null exception still gets an InternalError, so
                        // callers never see a failed result without an error.
                        onSvcComplete(new ServiceCompletedArgs<T>(
                            default(T), error ?? new ServiceException("Internal error on pre-validation",
                                ErrorCode.InternalError), false, null));
                    }
                    else
                    {
                        PreValidate(preValidators, onSvcComplete, onSuccess);
                    }
                });
            }
            else
            {
                onSuccess();
            }
        }

        private void CallServiceAndRetry(ServiceCompletedAction<T> onComplete)
        {
            DoService(delegate(ServiceCompletedArgs<T> args)
            {
                if (args.Error == null)
                {
                    onComplete(args);
                    return;
                }

                IServiceRetry<T> retry = null;

                // ShouldRetry can change shared state (AuthServiceRetry clears the session), so
                // only the handlers up to the first match are asked.
                foreach (IServiceRetry<T> retryHandler in _serviceRetryHandlers)
                {
                    if (retryHandler.ShouldRetry(args))
                    {
                        retry = retryHandler;
                        break;
                    }
                }

                if (retry != null)
                {
                    // The chosen handler also acts as a validator. For example, AuthServiceRetry
                    // clears the session in ShouldRetry, and its ValidateAsync then logs in again
                    // before the call is repeated.
                    retry.ValidateAsync(delegate(bool success, Exception error)
                    {
                        if (success)
                        {
                            // Recursion repeats DoService and the retry scan; it stops only when
                            // no handler agrees, as with AuthServiceRetry, which agrees once per
                            // instance.
                            CallServiceAndRetry(onComplete);
                        }
                        else
                        {
                            onComplete(new ServiceCompletedArgs<T>(
                                default(T), error ?? new ServiceException("Internal Error",
                                    ErrorCode.InternalError), false, null));
                        }
                    });
                }
                else
                {
                    onComplete(args);
                }
            });
        }

        /// <summary>
        /// Calls the service.
        /// </summary>
        /// <param name="onComplete">Delegate to execute once the service call is complete.</param>
        /// 
        public void CallService(ServiceCompletedAction<T> onComplete)
        {
            // A fresh enumerator is made on every CallService, so each call walks all the
            // validators from the start.
            IEnumerator<IServicePreValidate> validateIterator = (IEnumerator<IServicePreValidate>)_preValidateHandlers.GetEnumerator();
            PreValidate(validateIterator, onComplete,
                delegate { CallServiceAndRetry(onComplete); });
        }
    }
}
