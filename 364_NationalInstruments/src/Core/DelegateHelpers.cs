using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Extensions for delegates
    /// </summary>
    public static class DelegateHelpers
    {
        /// <summary>
        /// Invokes the action if the action is not null.
        /// </summary>
        /// <param name="action">The delegate to invoke.</param>
        public static void InvokeIfNotNull(this Action action)
        {
            // Checking once and then calling avoids a second read of the field that may be null;
            // the value passed in is a copy, so it cannot become null between the check and the
            // call.
            if (action != null)
            {
                action();
            }
        }

        /// <summary>
        /// Invokes the action if the action is not null.
        /// </summary>
        /// <typeparam name="T">The type of the argument passed to the method that represents the delegate.</typeparam>
        /// <param name="action">The delegate to invoke.</param>
        /// <param name="parameter">The argument to pass to the method that represents the delegate.</param>
        public static void InvokeIfNotNull<T>(this Action<T> action, T parameter)
        {
            // A null action does nothing, and the parameter is not evaluated any further.
            if (action != null)
            {
                action(parameter);
            }
        }

        /// <summary>
        /// Invokes the action if the action is not null.
        /// </summary>
        /// <typeparam name="T1">The type of the first argument passed to the method that represents the delegate.</typeparam>
        /// <typeparam name="T2">The type of the second argument passed to the method that represents the delegate.</typeparam>
        /// <param name="action">The delegate to invoke.</param>
        /// <param name="parameter1">The first argument to pass to the method that represents the delegate.</param>
        /// <param name="parameter2">The second argument to pass to the method that represents the delegate.</param>
        public static void InvokeIfNotNull<T1,T2>(this Action<T1,T2> action, T1 parameter1, T2 parameter2)
        {
            if (action != null)
            {
                action(parameter1, parameter2);
            }
        }

        /// <summary>
        /// Invokes the action if the action is not null.
        /// </summary>
        /// <typeparam name="T1">The type of the first argument passed to the method that represents the delegate.</typeparam>
        /// <typeparam name="T2">The type of the second argument passed to the method that represents the delegate.</typeparam>
        /// <typeparam name="T3">The type of the third argument passed to the method that represents the delegate.</typeparam>
        /// <param name="action">The delegate to invoke.</param>
        /// <param name="parameter1">The first argument to pass to the method that represents the delegate.</param>
        /// <param name="parameter2">The second argument to pass to the method that represents the delegate.</param>
        /// <param name="parameter3">The third argument to pass to the method that represents the delegate.</param>
        public static void InvokeIfNotNull<T1, T2,T3>(this Action<T1, T2, T3> action, T1 parameter1, T2 parameter2, T3 parameter3)
        {
            if (action != null)
            {
                action(parameter1, parameter2, parameter3);
            }
        }
    }
}
