using System;
using System.Linq.Expressions;
using System.Windows;

namespace NationalInstruments.X3.Plugins
{
    /// <summary>
    /// Flags are combined with bitwise or; for example, Observe | UpdatesCanExecute is 5.
    /// </summary>
    [Flags]
    public enum PropertyGetOptions
    {
        None = 0,
        ThrowIfNotSet = 1 << 0,
    }

    [Flags]
    public enum PropertySetOptions
    {
        None = 0,
        /// <summary>
        /// Observe notifying properties for changes. b/c This requires extra overhead find is opt'd in.
        /// </summary>
        Observe = 1 << 0,
        /// <summary>
        /// Raises notifications even when the new value equals the old one.
        /// </summary>
        AlwaysNotifyOnSet = 1 << 1,
        /// <summary>
        /// After the value is stored, asks Commands to re-evaluate whether each command can
        /// execute.
        /// </summary>
        UpdatesCanExecute = 1 << 2,        
        /// <summary>
        /// Raises PropertyChanging, before the new value is stored, when the value changes.
        /// </summary>
        EnableChangingEvents = 1 << 3,
        /// <summary>
        /// The value is a collection replaced as a whole: one that holds the same items in the same order is no change.
        /// </summary>
        AggregateChanges = 1 << 4,
        /// <summary>
        /// Old and new values are compared with their own Equals, which is also the rule without this flag.
        /// </summary>
        MemberwiseEquality = 1 << 5,
    }

    public abstract class ViewModelBase : NotifyingChangesBase, IDisposable
    {
        protected ViewModelBase()
        {
            Commands = new CommandMap(this);
        }

        public abstract Type ViewType { get; }

        public CommandMap Commands { get; private set; }

        public override void Set<T>(Expression<Func<T>> propertyExpression, T value, PropertySetOptions? options = null)
        {
            // Null resolves to DefaultSetOptions, so the UpdatesCanExecute check below sees the
            // defaults.
            var actualOptions = options ?? DefaultSetOptions;

            base.Set(propertyExpression, value, actualOptions);

            if(actualOptions.HasFlag(PropertySetOptions.UpdatesCanExecute))
            {
                // This runs after base.Set, so command state is evaluated against the new value.
                this.Commands.UpdateCanExecute();
            }
        }

        public virtual void OnShown(params object[] args)
        {}

        public virtual void Dispose()
        {}

        protected virtual PropertyGetOptions DefaultGetOptions
        {
            get { return PropertyGetOptions.None; }
        }

        protected virtual PropertySetOptions DefaultSetOptions
        {
            get { return PropertySetOptions.None; }
        }
    }

    public class ViewModelBase<TView> : ViewModelBase
        where TView : FrameworkElement
    {
        protected ViewModelBase()
        { }

        public override Type ViewType
        {
            get { return typeof (TView); }
        }
    }
}
