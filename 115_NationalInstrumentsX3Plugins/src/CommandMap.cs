/*
 * Dictionary of ICommand objects built on demand by reflection over a target object. Reading a key
 * such as "Save" goes through the indexer to TryGetValue. That looks for a public method named
 * OnSave and an optional CanSave on the target's type and its base types, wraps them in a
 * MethodInfoCommand and caches it. Later reads return the cached command. UpdateCanExecute makes
 * each cached command raise CanExecuteChanged so bound controls query CanExecute again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;

namespace NationalInstruments.X3.Plugins
{
    public sealed class CommandMap : IDictionary<string, object>
    {
        /// <summary>
        /// Its runtime type, not a declared type, drives the method lookup, and every command
        /// invokes its methods on this object.
        /// </summary>
        private readonly object commandTarget;
        /// <summary>
        /// Holds values added directly and commands cached on first lookup; Count, Keys, Values and
        /// enumeration see only these, not keys that could still be resolved.
        /// </summary>
        private readonly Dictionary<string, object> state;

        public CommandMap(object commandTarget)
        {
            this.commandTarget = commandTarget;
            this.state = new Dictionary<string, object>();
        }

        public void Add(string key, object value)
        {
            this.state.Add(key, value);
        }

        public bool Remove(string key)
        {
            return this.state.Remove(key);
        }

        public bool ContainsKey(string key)
        {
            return true;
        }

        public ICollection<string> Keys
        {
            get { return this.state.Keys; }
        }

        public ICollection<object> Values
        {
            get { return this.state.Values; }
        }

        public bool TryGetValue(string key, out object value)
        {
            if (this.state.TryGetValue(key, out value))
                return true;

            // Key "Save" gives the names OnSave and CanSave; matching is exact and case-sensitive.
            string executedMemberName = string.Format("On{0}", key);
            string canExecuteMemberName = string.Format("Can{0}", key);
            
            var methods = this.GetDeclaredMethods(this.commandTarget);
            // First throws unless some method in the listing has the On name; the most derived
            // declaration is listed first and wins. The Can method is optional.
            var executedMember = methods.First(method => method.Name == executedMemberName);
            var canExecuteMember = methods.FirstOrDefault(method => method.Name == canExecuteMemberName);
            value = new MethodInfoCommand(executedMember, canExecuteMember, this.commandTarget);
            // Caching means reflection runs once per key, and each read returns the same instance,
            // so CanExecuteChanged subscribers stay attached to the object UpdateCanExecute
            // notifies.
            this.state.Add(key, value);

            return true;
        }

        private IEnumerable<MethodInfo> GetDeclaredMethods(object obj)
        {
            return this.GetDeclaredMethods(obj.GetType());
        }

        /// <summary>
        /// Lists each type's own public instance and static methods, then recurses into the base
        /// type, so derived declarations come before base ones and each declaration appears once.
        /// </summary>
        private IEnumerable<MethodInfo> GetDeclaredMethods(Type typeInfo)
        {
            foreach (var methodInfo in typeInfo.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
            {
                yield return methodInfo;
            }

            if (typeInfo.BaseType != null)
            {
                foreach (var methodInfo in this.GetDeclaredMethods(typeInfo.BaseType))
                {
                    yield return methodInfo;
                }
            }
        }

        /// <summary>
        /// Call after state read by the Can methods changes, so bound controls call CanExecute
        /// again.
        /// </summary>
        public void UpdateCanExecute()
        {
            foreach (var value in this.state.Values)
            {
                ((MethodInfoCommand)value).OnCanExecuteChanged();
            }
        }

        private class MethodInfoCommand : ICommand
        {
            private readonly MethodInfo executedMember;
            private readonly MethodInfo canExecuteMember;
            private readonly object target;
            private readonly bool executedTakesParam;
            private readonly bool canExecuteTakesParam;

            public MethodInfoCommand(MethodInfo executedMember, MethodInfo canExecuteMember, object target)
            {
                this.executedMember = executedMember;
                this.canExecuteMember = canExecuteMember;
                this.target = target;
                // Decided once, so Execute passes the command parameter only to a method that
                // declares one. Invoke gets either null or a one-element array, so the On method
                // must take zero or one parameter.
                this.executedTakesParam = executedMember.GetParameters().Length > 0;
                this.canExecuteTakesParam = canExecuteMember != null && canExecuteMember.GetParameters().Length > 0;
            }

            public void Execute(object param)
            {
                this.executedMember.Invoke(this.target, this.executedTakesParam ? new[] { param } : null);
            }

            public bool CanExecute(object param)
            {
                if (canExecuteMember != null)
                    return (bool)canExecuteMember.Invoke(this.target, this.canExecuteTakesParam ? new[] { param } : null);

                return true;
            }

            private EventHandler h;

            /// <summary>
            /// Raises when the Command is notified that an operation has occurred, indicating CanExecute may have changed.
            /// </summary>
            public event EventHandler CanExecuteChanged
            {
                add
                {
                    EventHandler h2;
                    EventHandler h1 = this.h;

                    // Builds a new delegate from the last list seen and swaps it in only if h
                    // still holds that list. If another thread changed it meanwhile,
                    // CompareExchange returns the newer list and the loop retries, so no
                    // concurrent subscription is lost.
                    do
                    {
                        h2 = h1;
                        EventHandler h3 = (EventHandler)System.Delegate.Combine(h2, value);
                        h1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.h, h3, h2);
                    } while (h1 != h2);
                }

                remove
                {
                    EventHandler h2;
                    EventHandler h1 = this.h;

                    // Same retry loop as add, but removing value instead of combining it.
                    do
                    {
                        h2 = h1;
                        EventHandler h3 = (EventHandler)System.Delegate.Remove(h2, value);
                        h1 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.h, h3, h2);
                    } while (h1 != h2);
                }
            }

            /// <summary>
            /// Notifies the command that a CanExecute related event has occurred.
            /// </summary>
            public void OnCanExecuteChanged()
            {
                if (this.h != null)
                {
                    this.h(this, EventArgs.Empty);
                }
            }
        }

        public object this[string key]
        {
            get
            {
                object value;
                if (!this.TryGetValue(key, out value))
                {
                    throw new KeyNotFoundException();
                }

                return value;
            }

            set
            {
                // Assignment stores any value and replaces a cached command, so later reads of
                // that key skip reflection.
                this.state[key] = value;
            }
        }

        public int Count
        {
            get
            {
                return this.state.Count;
            }
        }

        public void Add(KeyValuePair<string, object> item)
        {
            this.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this.state.Clear();
        }

        public bool Contains(KeyValuePair<string, object> item)
        {
            // Goes through the ICollection implementation, so both key and value must match.
            return ((IDictionary<string, object>)this.state).Contains(item);
        }

        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            ((IDictionary<string, object>)this.state).CopyTo(array, arrayIndex);
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public bool Remove(KeyValuePair<string, object> item)
        {
            // Removes the entry only when the stored value also equals item.Value.
            return ((IDictionary<string, object>)this.state).Remove(item);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return this.state.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
