/*
 * Small extension helpers shared by the diagram code. They run an action on a dispatcher's thread,
 * ask whether a definition's owning target is a desktop or FPGA target, and compare doubles
 * against zero. They also build command ids, guard against null, split a sequence into fixed-size
 * arrays, and convert between bool and WPF Visibility.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.PlatformFramework;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Fpga.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    public static class GeneralUtilities
    {
        public static void InvokeOnOwningThread(this Dispatcher dispatcher, Action action, DispatcherPriority priority)
        {
            // A null dispatcher makes the call do nothing. On the owning thread the action runs at
            // once and synchronously; otherwise it is queued, and the method returns before the
            // action runs.
            if (dispatcher != null)
            {
                if (dispatcher.CheckAccess())
                {
                    action();
                    return;
                }

                dispatcher.BeginInvoke(action, priority);
            }
        }

        public static void InvokeOnOwningThread(
            this PlatformDispatcher dispatcher,
            Action action,
            PlatformDispatcherPriority priority)
        {
            // Same contract as the WPF overload: the action runs synchronously on the owning
            // thread, is queued with the given priority otherwise, and nothing happens for a null
            // dispatcher.
            if (dispatcher != null)
            {
                if (dispatcher.CheckAccess())
                {
                    action();
                    return;
                }

                dispatcher.BeginInvoke(priority,
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    action,
                    "InvokeOnOwningThread");
            }
        }

        public static bool IsDesktopTarget(this Definition definition)
        {
            // Both target checks look up the definition's owning true target scope and pass it to
            // FpgaTargetInfoHelper.
            return FpgaTargetInfoHelper.IsDesktopTarget(
                TargetScopeServiceHelpers.GetOwningTrueTargetScope(definition));
        }

        public static bool IsFpgaTarget(this Definition definition)
        {
            return FpgaTargetInfoHelper.IsFpgaTarget(
                TargetScopeServiceHelpers.GetOwningTrueTargetScope(definition));
        }

        /// <summary>
        /// Checks whether a string contains another string, using the given comparison type.
        /// </summary>
        /// <param name="source">Source string to check for containment.</param>
        /// <param name="value">Value to look for inside of the source string.</param>
        /// <param name="comparison">Type of comparison to make.</param>
        /// <returns>True if the value is inside of the source string.</returns>
        public static bool Contains(this string source, string value, StringComparison comparison)
        {
            return source.IndexOf(value, comparison) >= 0;
        }

        /// <summary>
        /// A call written as value.Equals(x) on a double binds to double.Equals, because instance
        /// methods win over extension methods. This method is reached only through a static call
        /// such as GeneralUtilities.Equals(a, b).
        /// </summary>
        public static bool Equals(this double value, double compareTo)
        {
            return (value - compareTo).IsZero();
        }

        public static bool NotEqual(this double value, double compareTo)
        {
            // value.Equals here binds to double.Equals, not to the extension above, so the
            // comparison is exact.
            return !value.Equals(compareTo);
        }

        public static bool IsZero(this double value)
        {
            // Double.Epsilon is the smallest positive double, so this is true only for 0 and for
            // plus or minus Double.Epsilon; 1e-300, for example, does not count as zero.
            return Math.Abs(value) <= Double.Epsilon;
        }
        
        public static bool IsNotZero(this double value)
        {
            return !(value.IsZero());
        }

        public static string GenerateUniqueCommandId(this string prefix, string command)
        {
            // For prefix "Node" and command "Configure" the result is NI.LabVIEW.DspDiagram[, then
            // DspDiagram.DspDiagramMocIdentifier, then ]:Node.Configure.
            return $"{LocalizationHelpers.NotLocalized("NI.LabVIEW.DspDiagram[")}{DspDiagram.DspDiagramMocIdentifier}{LocalizationHelpers.NotLocalized("]:")}{prefix}.{command}";
        }

        public static void ThrowExceptionIfNull(this object instance, string details)
        {
            if (instance == null)
            {
                // The details string becomes the exception's parameter name.
                throw new ArgumentNullException(details);
            }
        }

        /// <summary>
        /// Lazily yields consecutive chunks of at most size items, each in a new array; only the
        /// last chunk can be shorter. Five items with size 2 give [a, b], [c, d], [e]. An empty
        /// sequence yields nothing, and size must be at least 1 because the first item always goes
        /// into slot 0.
        /// </summary>
        public static IEnumerable<T[]> ChunkyEnumerable<T>(this IEnumerable<T> collection, int size)
        {
            using (var enumerator = collection.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    T[] section = new T[size];
                    section[0] = enumerator.Current;
                    int count = 1;
                    for (int i = 1; i < size; i++)
                    {
                        if(!enumerator.MoveNext())
                        {
                            break;
                        }

                        section[i] = enumerator.Current;
                        count++;
                    }

                    // Shrinks a partial last chunk to the number of items actually read.
                    Array.Resize(ref section, count);
                    yield return section;
                }
            }
        }

        public static Visibility ToVisibility(this bool value)
        {
            // false maps to Collapsed, which takes no layout space, rather than to Hidden.
            return value ? Visibility.Visible : Visibility.Collapsed;
        }

        public static bool IsVisible(this Visibility value)
        {
            return value == Visibility.Visible;
        }

        public static Visibility Toggle(this Visibility value)
        {
            return value == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Overloaded extension method for providing an additional helper that is 
        /// syntatically pleasing. Use this instead of "!(instance is T)".
        /// e.g. "if (instance.IsNotType<SomeClass>())"
        /// </summary>
        /// <param name="instance">Instance you want to check against.</param>
        /// <typeparam name="T">Type to check for.</typeparam>
        /// <returns>True if the instance is not of the given type.</returns>
        public static bool IsNotType<T>(this object instance) where T : class
        {
            // A null instance counts as not of type T, because the is operator returns false for
            // null.
            return !(instance is T);
        }
    }
}
