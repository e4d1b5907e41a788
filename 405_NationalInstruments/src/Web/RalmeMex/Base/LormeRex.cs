/*
 * Generic base for one service call that produces a T. CallService first runs each registered
 * pre-validator in order, asynchronously, stopping at the first failure, and then calls the
 * subclass's DoService. If DoService reports an error, the first retry handler that claims it is
 * validated and, on success, DoService runs again. Subclasses add handlers through
 * PreValidateHandlers and ServiceRetryHandlers and supply CreateRequest and DoService. As long as
 * each validator and DoService call their callback once, every path ends in one onComplete call.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Base
{
    public abstract class LormeRex<T>
    {
        /// <summary>
        /// Subclasses add to these lists through the protected properties; the lists must not
        /// change while CallService is enumerating them.
        /// </summary>
        private List<IServicePreValidate> _preValidateHandlers;
        private List<IServiceRetry<T>> _serviceRetryHandlers;
        private ServiceState _serviceState;
        private Credentials _credentials;

        protected ServiceState ServiceState
        {
            get
            {
                return _serviceState;
            }
        }

        protected Credentials Credentials
        {
            get
            {
                return _credentials;
            }
        }

        protected List<IServicePreValidate> PreValidateHandlers
        {
            get
            {
                return _preValidateHandlers;
            }
        }

        protected List<IServiceRetry<T>> ServiceRetryHandlers
        {
            get
            {
                return _serviceRetryHandlers;
            }
        }

        protected LormeRex(ServiceState serviceState)
            :this(serviceState, null)
        {
        }
        
        /// <summary>
        /// Credentials is null when the one-argument constructor is used.
        /// </summary>
        protected LormeRex(ServiceState serviceState, Credentials credentials)
        {
            _serviceState = serviceState;
            _credentials = credentials;
            _preValidateHandlers = new List<IServicePreValidate>();
            _serviceRetryHandlers = new List<IServiceRetry<T>>();
        }

        /// <summary>
        /// Walks the validators one at a time. Each success callback recurses and calls MoveNext on
        /// the same enumerator, so the next validator starts only after the previous one succeeded.
        /// A failure without its own error is replaced by a generic InternalError ServiceException.
        /// </summary>
        private void PreValidate(IEnumerator<IServicePreValidate> preValidators, ServiceCompletedAction<T> onSvcComplete, Action onSuccess)
        {
            if (preValidators.MoveNext())
            {
                preValidators.Current.ValidateAsync((success, error) =>
                {
                    if (!success)
                    {
                        onSvcComplete(new ServiceCompletedArgs<T>(default(T), error ?? new ServiceException("Internal error on pre-validation", ErrorCode.InternalError), false, null));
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

        /// <summary>
        /// Pre-validators are not rerun here; a retry repeats only DoService and the handler
        /// search.
        /// </summary>
        private void CallServiceAndRetry(ServiceCompletedAction<T> onComplete)
        {
            DoService((args) =>
            {
                if (args.Error == null)
                {
                    onComplete(args);
                }
                else
                {
                    IServiceRetry<T> validator = null;
                    // Only the first handler whose ShouldRetry accepts the error args is used;
                    // later handlers are not consulted.
                    foreach (var serviceRetryValidator in _serviceRetryHandlers)
                    {
                        if (serviceRetryValidator.ShouldRetry(args))
                        {
                            validator = serviceRetryValidator;
                            break;
                        }
                    }

                    if (validator != null)
                    {
                        validator.ValidateAsync((success, error) =>
                        {
                            if (success)
                            {
                                // Each successful retry validation starts the whole DoService call
                                // over, and a new error goes through the same handler search.
                                CallServiceAndRetry(onComplete);
                            }
                            else
                            {
                                onComplete(new ServiceCompletedArgs<T>(default(T), error ?? new ServiceException("Internal Error", ErrorCode.InternalError), false, null));
                            }
                        });
                    }
                    else
                    {
                        // No handler claimed the error, so it is passed on unchanged.
                        onComplete(args);
                    }
                }
            });
        }

        public abstract IServiceRequest CreateRequest();
        protected abstract void DoService(ServiceCompletedAction<T> onComplete);
        public void CallService(ServiceCompletedAction<T> onComplete)
        {
            // The List enumerator is a struct. It is boxed once when passed as IEnumerator, and
            // PreValidate shares that one box, so MoveNext progress carries across the
            // asynchronous callbacks.
            var preValidators = _preValidateHandlers.GetEnumerator();

            PreValidate(preValidators, onComplete, () =>
            {
                CallServiceAndRetry(onComplete);
            });
        }
    }
}
