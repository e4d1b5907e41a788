/*
 * Lazily builds, per owning control, a data mapper that follows this scale's ScaleKind and the
 * owner's range, then wraps it in a proxy stored as an attached property on the owner.
 * GetDataMapper creates the proxy on first use and returns the stored one afterwards. A two-way
 * binding from ScaleKind to an attached listener property on the owner lets a kind change rebuild
 * the mapper in place inside the same proxy. Presenter and mapper creation are dispatched through
 * static generic makers fed with the owner's runtime type. GetDivisions merges custom, major and
 * minor division values into one sorted array, and CleanScale undoes the per-owner setup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A widget that defines a scale.
    /// </summary>
#pragma warning disable SS002 // Public APIs should be documented (Protected and Public Constructors excluded)
    public class NumericScale : RangeScale, INumericScale
    {
        /// <summary>The kind under which the runtime's proxy factory for this control is exported (its full type name).</summary>
        public const string ControlKind = "NationalInstruments.Controls.NumericScale";

        #region Shared Variables

        /// <summary>
        /// Built on the first UpdateDataMapperProxy call and then reused by every instance, so the
        /// template expressions are only processed once.
        /// </summary>
        private static IGenericMaker<Func<Control, IDataMapper, IDataMapper>> _updateDataMapperProxyMaker;
        /// <summary>
        /// Built on the first CreateDefaultPresenter call and shared by all instances, like the
        /// data mapper maker.
        /// </summary>
        private static IGenericMaker<Func<ScaleHost, Control, NumericScale, IScalePresenter>> _createDefaultPresenterMaker;

        #endregion

        #region Statically Registered Dependency Properties

#pragma warning disable SS003 // Public dependency properties should be documented
        /// <summary>
        /// Identifies the <see cref="ScaleKind"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleKindProperty = DependencyProperty.Register(nameof(ScaleKind), typeof(RangeScaleKind), typeof(NumericScale),
            new PropertyMetadata(RangeScaleKind.Linear, ScaleKindChangedShim), DependencyPropertyCallbacks.IsNotNull<RangeScaleKind>);
        /// <summary>
        /// Holds the proxy on the owner control, not on the scale, so each owner gets its own
        /// proxy; a null value means GetDataMapper has not run yet or CleanScale has cleared it.
        /// </summary>
        private static readonly DependencyProperty DataMapperProxyProperty = DependencyProperty.RegisterAttached("DataMapperProxy", typeof(IDataMapper), typeof(NumericScale), new PropertyMetadata(null));
        /// <summary>
        /// Its change callback rebuilds the owner's mapper; the value arrives through the two-way
        /// binding to the scale's ScaleKind set up in UpdateDataMapperProxy.
        /// </summary>
        private static readonly DependencyProperty ScaleKindListenerProperty = DependencyProperty.RegisterAttached("ScaleKindListener", typeof(RangeScaleKind), typeof(NumericScale), new PropertyMetadata(null, ScaleKindListenerChanged));
#pragma warning restore SS003 // Public dependency properties should be documented

        /// <include file='NumericScale.xml' path='docs/member[@name="ScaleKindProperty"]/*' />
        public RangeScaleKind ScaleKind
        {
            get { return (RangeScaleKind)GetValue(ScaleKindProperty); }
            set { SetValue(ScaleKindProperty, value); }
        }

        /// <summary>
        /// Forwards the kind change to the overridable handler; the owner's mapper is rebuilt
        /// separately, through the listener property binding.
        /// </summary>
        private static void ScaleKindChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericScale)d).OnScaleKindChanged((RangeScaleKind)e.OldValue, (RangeScaleKind)e.NewValue);
        }

        /// <summary>
        /// Called when the value of the <see cref="ScaleKind"/> property effectively changes, and raises the ScaleKindChanged event.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnScaleKindChanged(RangeScaleKind oldValue, RangeScaleKind newValue)
        {
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static NumericScale()
        {
            // Makes the theme look up the style keyed by NumericScale rather than a base scale
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericScale), new FrameworkPropertyMetadata(typeof(NumericScale)));
            // Gives this scale a zero baseline thickness by default, unless the value is set
            // elsewhere.
            Scale.BaselineStrokeThicknessProperty.OverrideMetadata(typeof(NumericScale), new FrameworkPropertyMetadata((double)0));
        }

        #endregion

        #region Protected/Public Methods

        /// <include file='NumericScale.xml' path='docs/member[@name="GetDataMapper_object"]/*' />
        public override IDataMapper GetDataMapper(object context)
        {
            // The dependency properties read below require the calling thread to be the one that
            // owns this object.
            VerifyAccess();
            // The context may be the owner control itself or a ScaleHost, which is unwrapped to
            // its Owner.
            var owner = GetOwnerFromContext(context);
            // Passing null as the proxy tells UpdateDataMapperProxy to create, register and store
            // a new proxy; later calls find it on the owner and skip that work.
            return GetDataMapperProxy(owner) ?? UpdateDataMapperProxy(owner, null);
        }

        /// <inheritdoc />
        protected override IScalePresenter CreateDefaultPresenter(ScaleHost host)
        {
            var owner = GetOwnerFromContext(host);
            _createDefaultPresenterMaker = _createDefaultPresenterMaker ?? GenericMemberUtility.CreateMethodMaker<ScaleHost, Control, NumericScale, IScalePresenter>(
                () => CreateRadialDefaultPresenter<RadialNumericPointer<object, object>, object, object>(null, null, null),
                () => CreateLinearDefaultPresenter<LinearNumericPointer<object, object>, object, object>(null, null, null),
                () => UnsupportedOwner(null, null, null));
            // The maker is given the owner's runtime type, and the delegate it returns is invoked
            // with the host, the owner and this scale; the UnsupportedOwner template throws.
            return _createDefaultPresenterMaker.Make(owner.GetType()).Invoke(host, owner, this);
        }

        /// <include file='NumericScale.xml' path='docs/member[@name="CreateDefaultRadialPresenter_ScaleHost_TOwner"]/*' />
        protected virtual IScalePresenter CreateDefaultRadialPresenter<TOwner, TValue, TOffset>(ScaleHost host, TOwner owner)
            where TOwner : RadialNumericPointer<TValue, TOffset>
        {
            // The base radial presenter is keyed on the pointer scale's TargetPosition attached
            // property.
            var leftPresenter = base.CreateDefaultRadialPresenter(NumericPointerScale.TargetPositionProperty);
            return new CompositeScaleInteractionModePresenter(
                NumericPointer<TValue, TOffset>.InteractionModeProperty, true, true)
            {
                leftPresenter,
#pragma warning disable SS005 // Await call missing in doc comment
                DivisionValuesSynchronizer<TValue>.SetAll(owner)
#pragma warning restore SS005 // Await call missing in doc comment
            };
        }

        /// <include file='NumericScale.xml' path='docs/member[@name="CreateLinearDefaultPresenter_ScaleHost_TOwner"]/*' />
        protected virtual IScalePresenter CreateDefaultLinearPresenter<TOwner, TValue, TOffset>(ScaleHost host, TOwner owner)
            where TOwner : Control, INumericPointerControl<TValue, TOffset>
        {
            // The base cartesian presenter is keyed on both the TargetOrientation and
            // TargetPosition attached properties.
            var leftPresenter = base.CreateDefaultCartesianPresenter(NumericPointerScale.TargetOrientationProperty,
                NumericPointerScale.TargetPositionProperty);
            return new CompositeScaleLocationPresenter(
                NumericPointer<TValue, TOffset>.InteractionModeProperty,
                LinearNumericPointer<TValue, TOffset>.ScaleLocationProperty,
                NumericPointerScale.TargetPositionProperty,
                false)
            {
                leftPresenter,
#pragma warning disable SS005 // Await call missing in doc comment
                DivisionValuesSynchronizer<TValue>.SetAll(owner)
#pragma warning restore SS005 // Await call missing in doc comment
            };
        }

        /// <include file='NumericScale.xml' path='docs/member[@name="OnDataMapperChanged_object_DataMapperChangedEventArgs"]/*' />
        protected virtual void OnDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            // Any change reported by a registered data mapper proxy is passed on as an
            // invalidation of this scale.
            OnInvalidated(e);
        }

        /// <inheritdoc cref="ScaleDivisions.CleanScale" />
        public void CleanScale(object context)
        {
            // Accepts the same context forms as GetDataMapper.
            var owner = GetOwnerFromContext(context);
            // If the owner has no proxy yet, this call creates and registers one, which the next
            // lines then undo.
            var dataMapper = GetDataMapper(owner);
            // Unregistering stops this scale from receiving change events from the owner's mapper.
            DataMapperListener.Remove(dataMapper);
            owner.ClearValue(DataMapperProxyProperty);
            // Clearing the local value also removes the ScaleKind binding, so later kind changes
            // no longer reach this owner.
            owner.ClearValue(ScaleKindListenerProperty);
        }

        /// <inheritdoc cref="ScaleDivisions.GetDivisions"/>
#pragma warning disable SS010 // Parameter types of public/protected members should be at most as visible as the member.
        public IList<TData> GetDivisions<TData>(object context)
#pragma warning restore SS010 // Parameter types of public/protected members should be at most as visible as the member.
        {
            // Unlike GetOwnerFromContext, a ScaleHost is not unwrapped here; the context itself
            // must be a Control.
            var owner = context.NotNull(nameof(context)).Is<Control>().Value;
            // The mapper is unwrapped to its typed range form so that divisions can be computed
            // and compared as TData.
            var divisionDataMapper = GetDataMapper(context).UnwrapTo<IRangeDataMapper<TData>>();
            // Expands each custom division into its values and flattens them into one list.
            var customDivisions = (from division in CustomDivisions
                                   from value in CustomDivisionsPresenter.CalculateDivisions<TData>(division)
                                   select value).ToList();
            // Values set explicitly on the owner take precedence over values the major division
            // mode computes from the mapper; an explicit value of another list type makes the cast
            // throw.
            var majorDivisionValues = (IList<TData>)GetMajorDivisionValues(owner) ?? MajorDivisions.Mode.GetDivisions(divisionDataMapper, 0);
            // Minor values are computed between the major values chosen above, whether those were
            // explicit or computed.
            var minorDivisionValues = (IList<TData>)GetMinorDivisionValues(owner) ?? MinorDivisions.Mode.GetSubdivisions(divisionDataMapper, majorDivisionValues);
            // Only the per-list index arrays are kept; the returned object is disposed at once.
            divisionDataMapper.GetUniqueIndices(new IList<TData>[] { customDivisions, majorDivisionValues, minorDivisionValues }, out var indicies).Dispose();
            int length = 0;
            // The result is sized to the total number of selected indices; for example, 1, 3 and 2
            // indices give six slots.
            var divisions = new TData[indicies.Sum(u => u.Count)];
            for (int i = 0; i < indicies.Length; i++)
            {
                // The lists are in the same order as those passed to GetUniqueIndices, so
                // indicies[i] indexes the matching list.
                var collection = new[] { customDivisions, majorDivisionValues, minorDivisionValues }[i];
                foreach (int index in indicies[i])
                {
                    divisions[length] = collection[index];
                    length++;
                }
            }
            // Sorting with the default comparer orders the result by value, whatever list each
            // entry came from.
            Array.Sort(divisions, Default<TData>.ComparerObject);
            return divisions;
        }
        #endregion

        #region Static Methods

        internal static Control GetOwnerFromContext(object context)
        {
            context.NotNull(nameof(context));
            // Presenters pass their ScaleHost, so the host's Owner is used as the control.
            if (context is ScaleHost host) context = host.Owner;
            return DalneLix.GuardParam(context, nameof(context)).Is<Control>().Value;
        }

        /// <summary>
        /// Generic so that it can stand as the return value of a non-void fallback while always
        /// throwing.
        /// </summary>
        private static T UnsupportedOwner<T>(Control owner)
        {
            // The owner's string form is appended to the message, so the error names the rejected
            // control.
            throw ExceptionBuilder.InvalidOperation(LocalizationHelpers.NotLocalizedControls("Owning control does not implement INumericPointerControl interface:") + owner);
        }

        private static IDataMapper UpdateDataMapperProxy(Control owner, IDataMapper dataMapperProxy)
        {
            _updateDataMapperProxyMaker = _updateDataMapperProxyMaker ?? GenericMemberUtility.CreateMethodMaker<Control, IDataMapper, IDataMapper>(
                () => UpdateDataMapperProxy<Slider<object>, object, object>(null, null),
                () => UnsupportedOwner(null, null));
            // The delegate's call builds a mapper for the owner and either fills the given proxy
            // or creates a new one.
            return _updateDataMapperProxyMaker.Make(owner.GetType()).Invoke(owner, dataMapperProxy);
        }

        /// <summary>
        /// Fallback template for owners that fit no known pointer type; it always throws.
        /// </summary>
        private static IDataMapper UnsupportedOwner(Control owner, IDataMapper dataMapper)
        {
            return UnsupportedOwner<IDataMapper>(owner);
        }

        // We do not unregister any data mapper because it is owned by the scale.
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Data mapper is owned by scale.")]
        private static IDataMapper UpdateDataMapperProxy<TOwner, TValue, TOffset>(TOwner owner, IDataMapperProxy<TValue> dataMapperProxy)
            where TOwner : INumericPointerControl<TValue, TOffset>
        {
            // The owner's Scale must be a NumericScale, since its ScaleKind decides the mapper
            // type.
            var scale = owner.Scale.AssertType<NumericScale>();
            // A fresh mapper is created on every call, so a kind change replaces the mapper's
            // implementation.
            var dataMapper = scale.ScaleKind.CreateDataMapper<TValue>();
            var actualRange = owner.Range;
            // The mapper may adjust the owner's range to one its kind supports; when the adjusted
            // range differs, it is written back so that owner and mapper agree.
            var coercedRange = dataMapper.CoerceRange(actualRange);
            dataMapper.Range = coercedRange;
            if (actualRange != coercedRange) owner.Range = coercedRange;
            // Only linear owners carry an inversion flag to copy.
            if (owner is ILinearNumericPointerControl linearOwner) dataMapper.IsInverted = linearOwner.IsInverted;
            // Null marks the first call for this owner, so the proxy is created, registered with
            // this scale's listener, stored and bound.
            if (dataMapperProxy == null)
            {
                var ownerElement = owner.AssertType<Control>();
                dataMapperProxy = Proxy.Create(dataMapper);
                scale.DataMapperListener.Add(dataMapperProxy);
                // The proxy is stored before the binding is set, so a listener change raised by
                // the binding already finds the proxy and updates it rather than creating another.
                SetDataMapperProxy(ownerElement, dataMapperProxy);
                var binding = Create.Binding(scale, ScaleKindProperty);
                // TwoWay ties the owner's listener value to the scale's ScaleKind so that a kind
                // change reaches ScaleKindListenerChanged.
                binding.Mode = BindingMode.TwoWay;
                ownerElement.SetBinding(ScaleKindListenerProperty, binding);
            }
            else dataMapperProxy.Update(dataMapper);
            // On updates the same proxy object is returned, so holders of it and its listener
            // registration remain attached.
            return dataMapperProxy;
        }

        /// <summary>
        /// Static bridge so that the generic maker can reach the instance's overridable radial
        /// factory.
        /// </summary>
        private static IScalePresenter CreateRadialDefaultPresenter<TOwner, TValue, TOffset>(ScaleHost host, TOwner owner, NumericScale scale)
            where TOwner : RadialNumericPointer<TValue, TOffset>
        {
            return scale.CreateDefaultRadialPresenter<TOwner, TValue, TOffset>(host, owner);
        }

        /// <summary>
        /// Static bridge to the overridable linear factory, for owners that fit the linear
        /// template.
        /// </summary>
        private static IScalePresenter CreateLinearDefaultPresenter<TOwner, TValue, TOffset>(ScaleHost host, TOwner owner, NumericScale scale)
            where TOwner : Control, INumericPointerControl<TValue, TOffset>
        {
            return scale.CreateDefaultLinearPresenter<TOwner, TValue, TOffset>(host, owner);
        }

        /// <summary>
        /// Fallback template for presenter creation; it always throws for the given owner.
        /// </summary>
        private static IScalePresenter UnsupportedOwner(ScaleHost host, Control owner, NumericScale scale)
        {
            return UnsupportedOwner<IScalePresenter>(owner);
        }

        /// <summary>
        /// Returns the raw attached value; GetDivisions treats null as not set and computes the
        /// values instead.
        /// </summary>
        private static object GetMajorDivisionValues(DependencyObject owner) => owner.GetValue(ScaleDivisions.MajorDivisionValuesProperty);

        private static object GetMinorDivisionValues(DependencyObject owner) => owner.GetValue(ScaleDivisions.MinorDivisionValuesProperty);

        #endregion

        #region DataMapperListener Attached Property

        /// <summary>
        /// Gets or sets the <see cref="IWeakEventListener{EventArgs}" /> used to listen to <see cref="DataMapperChanged" /> events.
        /// </summary>
#pragma warning disable SS011 // Property should have a getter.
        private IWeakEventListener<IDataMapper> DataMapperListener
        {
            get
            {
                // The listener is created on first read and routes mapper change events to
                // OnDataMapperChanged.
                if (_privateBackingFieldForProperty_DataMapperListener == null) {DataMapperListener = WeakEvent.CreateDataMapperChangedListener(OnDataMapperChanged);}
                return _privateBackingFieldForProperty_DataMapperListener;
            }
            set
            {
                // Assigning the current listener again has no effect.
                if (!Equals(_privateBackingFieldForProperty_DataMapperListener, value))
                {
                    _privateBackingFieldForProperty_DataMapperListener = value;
                }
            }
        }
#pragma warning restore SS011 // Property should have a getter.
        private IWeakEventListener<IDataMapper> _privateBackingFieldForProperty_DataMapperListener;

        private static IDataMapper GetDataMapperProxy(Control element)
        {
            element.NotNull(nameof(element));
            // Null means no proxy has been created for this element yet.
            return (IDataMapper)element.GetValue(DataMapperProxyProperty);
        }

        private static void SetDataMapperProxy(Control element, IDataMapper value)
        {
            element.NotNull(nameof(element));
            element.SetValue(DataMapperProxyProperty, value);
        }

        private static RangeScaleKind GetScaleKindListener(Control element)
        {
            element.NotNull(nameof(element));
            return (RangeScaleKind)element.GetValue(ScaleKindListenerProperty);
        }

        private static void SetScaleKindListener(Control element, RangeScaleKind value)
        {
            element.NotNull(nameof(element));
            element.SetValue(ScaleKindListenerProperty, value);
        }

        private static void ScaleKindListenerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Listener changes are only expected on control owners.
            var owner = ((DependencyObject)d).AssertType<Control>();
            var dataMapperProxy = GetDataMapperProxy(owner);
            // Rebuilds only when a proxy already exists; before GetDataMapper or after CleanScale
            // nothing happens.
            if (dataMapperProxy != null) UpdateDataMapperProxy(owner, dataMapperProxy);
        }

        #endregion
    }
}
