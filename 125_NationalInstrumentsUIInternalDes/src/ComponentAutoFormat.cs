using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using ISupportUpdate = NationalInstruments.Restricted.ISupportUpdate;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Represents a componentautoformat
	/// </summary>
	internal abstract class ComponentAutoFormat : EnumObject
	{
		// All AutoFormat changes are part of a DesignerTransaction to make it
		// all one undo operation and more efficient.
		private const string AutoFormatTransactionName = "AutoFormat";
		/// <summary>
		/// Picks which change notification RaiseComponentChangeServiceEvent sends.
		/// </summary>
		private enum ChangeAction
		{
			Changing,
			Changed
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>The description.</value>
		public abstract string Description { get; }

		/// <summary>
		/// Applies the changes.
		/// </summary>
		/// <param name="component">The <see cref="IComponent"/> whose changes will be applied.</param>
		protected abstract void ApplyChanges(IComponent component);


		/// <summary>
		/// Gets the underlying type.
		/// </summary>
		/// <value>The underlying type.</value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public sealed override Type UnderlyingType { get { return typeof(ComponentAutoFormat); } }

		/// <summary>
		/// Formats the specified component.
		/// </summary>
		/// <param name="component">The <see cref="IComponent"/> whose changes will be applied.</param>
		public void Format(IComponent component)
		{
			if (component == null) throw ExceptionBuilderBase.ArgumentNull("component");
			// The component's own site serves as the service provider; an unsited component has a
			// null site, so no transaction or change events are used.
			Format(component, null, component.Site);
		}

		/// <summary>
		/// Formats the specified component.
		/// </summary>
		/// <param name="component">The <see cref="IComponent"/> whose changes will be applied.</param>
		/// <param name="associatedComponents">The components that will be affected by this change.</param>
		public void Format(IComponent component, ICollection associatedComponents)
		{
			if (component == null) throw ExceptionBuilderBase.ArgumentNull("component");
			Format(component, associatedComponents, component.Site);
		}

		/// <summary>
		/// Formats the specified component.
		/// </summary>
		/// <param name="component">The <see cref="IComponent"/> whose changes will be applied.</param>
		/// <param name="associatedComponents">The components that will be affected by this change.</param>
		/// <param name="excludedResetProperties">The collection of properties that will not be reset to their default value when
		/// this <see cref="ComponentAutoFormat"/> is applied.  This collection must contain objects of type PropertyDescriptorTargetAggregate.</param>
		public void Format(IComponent component, ICollection associatedComponents,
			IList<PropertyDescriptorTargetAggregate> excludedResetProperties)
		{
			if (component == null) throw ExceptionBuilderBase.ArgumentNull("component");
			Format(component, associatedComponents, component.Site, excludedResetProperties);
		}

		/// <summary>
		/// Formats the specified component.
		/// </summary>
		/// <param name="component">The <see cref="IComponent"/> whose changes will be applied.</param>
		/// <param name="provider">The context</param>
		public void Format(IComponent component, IServiceProvider provider)
		{
			if (component == null) throw ExceptionBuilderBase.ArgumentNull("component");
			Format(component, null, provider);
		}

		/// <summary>
		/// Formats the specified component.
		/// </summary>
		/// <param name="component">The <see cref="IComponent"/> whose changes will be applied.</param>
		/// <param name="associatedComponents">The components that will be affected by this change.</param>
		/// <param name="provider">The context</param>
		public virtual void Format(IComponent component, ICollection associatedComponents, IServiceProvider provider)
		{
			IDesignerHost host = (provider != null) ? provider.GetService(typeof(IDesignerHost)) as IDesignerHost : null;
			IComponentChangeService ccs = (provider != null) ? provider.GetService(typeof(IComponentChangeService)) as IComponentChangeService : null;
			// The resets and the preset share one transaction and change notification, so they
			// form a single undo operation.
			DesignerTransaction autoFormatTransaction = (host != null) ? host.CreateTransaction(AutoFormatTransactionName) : null;
			try
			{
				if (ccs != null)
					RaiseComponentChangeServiceEvents(ccs, component, associatedComponents, ChangeAction.Changing);
				// Every browsable, serializable property is reset first, because the empty collection
				// excludes nothing; then the preset is applied with an empty reset list.
				ResetValues(component, PropertyDescriptorCollection.Empty);
				Format(component, associatedComponents, provider, new List<PropertyDescriptorTargetAggregate>());
			}
			catch
			{
				if (autoFormatTransaction != null)
					autoFormatTransaction.Cancel();
				throw;
			}
			finally
			{
				if (ccs != null)
					RaiseComponentChangeServiceEvents(ccs, component, associatedComponents, ChangeAction.Changed);
				if ((autoFormatTransaction != null) && (!autoFormatTransaction.Canceled))
					autoFormatTransaction.Commit();
			}
		}

		/// <summary>
		/// Formats the specified component.
		/// </summary>
		/// <param name="component">The <see cref="IComponent"/> whose changes will be applied.</param>
		/// <param name="associatedComponents">The components that will be affected by this change.</param>
		/// <param name="provider">The context</param>
		/// <param name="autoFormatProperties">The properties that will be used for a AutoFormat change.  If a property
		/// is in this collection it will be reset, so if a property's value is different from its default a new
		/// value will be assigned from <see cref="ApplyChanges"/>.
		/// This collection must contain objects of type PropertyDescriptorTargetAggregate.</param>
		[SuppressMessage(
			"Microsoft.Usage",
			"CA2200:RethrowToPreserveStackDetails",
			Justification="Rethrow is being used to trigger the undo.")]
		public virtual void Format(IComponent component, ICollection associatedComponents,
			IServiceProvider provider, IList<PropertyDescriptorTargetAggregate> autoFormatProperties)
		{
			if (component == null) throw ExceptionBuilderBase.ArgumentNull("component");
			if (autoFormatProperties == null) throw ExceptionBuilderBase.ArgumentNull("autoFormatProperties");

			// The component only suspends drawing when it provides ISupportUpdate as a service.
			ISupportUpdate suspendResumeService = null;

			IServiceProvider serviceProviderOfComponent = component as IServiceProvider;
			if (serviceProviderOfComponent != null)
			suspendResumeService = serviceProviderOfComponent.GetService(typeof(ISupportUpdate)) as ISupportUpdate;

			IDesignerHost host = null;
			IComponentChangeService ccs = null;

			if (provider != null)
			{
				host = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
				ccs = provider.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			}

			DesignerTransaction autoFormatTransaction = null;

			try
			{
				// Disable updates to the control to trigger and process design time changes.
				if (suspendResumeService != null)
					suspendResumeService.BeginUpdate();

				// Create our Designer transaction to make the AutoFormat an
				// atomic undo operation.
				if (host != null)
					autoFormatTransaction = host.CreateTransaction(AutoFormatTransactionName);

				// Changing is raised before any value changes so the designer can record the old
				// state for undo.
				if (ccs != null)
					RaiseComponentChangeServiceEvents(ccs, component, associatedComponents, ChangeAction.Changing);

				// Order matters: the listed properties are reset to defaults before ApplyChanges
				// sets the preset values, so values the preset leaves alone end up at their
				// defaults.
				OnBeforeResetValues(component);
				ResetPropertiesInList(autoFormatProperties);

				OnAfterResetValues(component);
				ApplyChanges(component);

				OnAfterApplyChanges(component);
			}
			catch
			{
				// Cancelling undoes the changes made so far; the rethrow keeps the original
				// exception for the caller.
				if (autoFormatTransaction != null)
					autoFormatTransaction.Cancel();
				throw;
			}
			finally
			{
				// Changed is raised even after a failure, pairing every Changing notification sent
				// earlier.
				if (ccs != null)
					RaiseComponentChangeServiceEvents(ccs, component, associatedComponents, ChangeAction.Changed);

				// Commit the designer transaction
				if ((autoFormatTransaction != null) && (!autoFormatTransaction.Canceled))
					autoFormatTransaction.Commit();

				// Enable updates on the control.
				if (suspendResumeService != null)
					suspendResumeService.EndUpdate();
			}
		}

		/// <summary>
		/// Called before resetting values of the properties.
		/// </summary>
		/// <param name="component">The component.</param>
		protected virtual void OnBeforeResetValues(IComponent component)
		{
		}

		/// <summary>
		/// Called after resetting values of the properties.
		/// </summary>
		/// <param name="component">The component.</param>
		protected virtual void OnAfterResetValues(IComponent component)
		{
		}

		/// <summary>
		/// Called after applying the changes.
		/// </summary>
		/// <param name="component">The component.</param>
		protected virtual void OnAfterApplyChanges(IComponent component)
		{
		}

		private static void ResetPropertiesInList(IList<PropertyDescriptorTargetAggregate> resetProperties)
		{
			foreach (PropertyDescriptorTargetAggregate propertyInfo in resetProperties)
			{
				try
				{
					// Only values that differ from their default are reset; a getter or reset that
					// throws is skipped so one bad property does not stop the rest.
					if (propertyInfo.Descriptor.ShouldSerializeValue(propertyInfo.Target))
						propertyInfo.Descriptor.ResetValue(propertyInfo.Target);
				}
				catch (TargetException) { }
				catch (TargetInvocationException) { }
			}
		}

		/// <summary>
		/// Iterates through the properties and sub properties of value and resets their values unless contained
		/// in the excludedResetProperties collection.
		/// </summary>
		/// <param name="value">The value whose (sub) properties will be reset.</param>
		/// <param name="excludedResetProperties">The collection of properties that should not be reset.  This collection
		/// must store objects of type PropertyDescriptorTargetAggregate.</param>
		private void ResetValues(object value, PropertyDescriptorCollection excludedResetProperties)
		{
			TypeConverter typeConverter = TypeDescriptor.GetConverter(value);
			foreach (PropertyDescriptor pd in typeConverter.GetProperties(value))
			{
				// Contains compares descriptor instances, so a descriptor for the same property
				// from another lookup is not excluded.
				if (excludedResetProperties.Contains(pd))	// Won't contain if different instance
					continue;
				if (pd.SerializationVisibility == DesignerSerializationVisibility.Hidden)
					continue;
				if (pd.DesignTimeOnly)
					continue;
				if (!pd.IsBrowsable)
					continue;

				// Handle Collection
				if (typeof(ICollection).IsAssignableFrom(pd.PropertyType))
				{
					ICollection collProp = GetPropertyDescriptorValue(value, pd) as ICollection;
					// Empty or null collections are skipped, which also keeps collPropList[0]
					// below from reading past the end.
					if ((collProp != null) && (collProp.Count > 0))
					{
						// subobject collections
						if (ResetOnlyDefaultSubObjects && UIDesignUtility.IsSubObjectCollection(collProp))
						{
							// recurse on the first item in the subobject - all should be the same
							IList collPropList = collProp as IList;
							// Only the first item is reset, since the items of a subobject
							// collection are taken to share the same settings.
							if (collPropList != null)
								ResetValues(collPropList[0], excludedResetProperties);
						}
						else
						{
							foreach (object o in collProp)
								ResetValues(o, excludedResetProperties);
						}
					}
				}
				else // Handle single property
				{
					PropertyDescriptorCollection propsOfPropertyDescriptor = null;
					// Content properties are treated as containers: when their type has sub
					// properties, those are reset instead of the property itself.
					if (pd.SerializationVisibility == DesignerSerializationVisibility.Content)
						propsOfPropertyDescriptor = TypeDescriptor.GetProperties(pd.PropertyType);

					// Writable properties without content sub properties are reset directly; all others
					// (including ReadOnly ones) have their own properties reset recursively.
					if (!pd.IsReadOnly && (propsOfPropertyDescriptor == null || propsOfPropertyDescriptor.Count == 0))
					{
						try
						{
							// ShouldSerializeValue can return true if the current value is different
							// from the default, so call it to determine if we should perform a reset.
							if (pd.ShouldSerializeValue(value))
								pd.ResetValue(value);
						}
						catch (TargetException) { }
						catch (TargetInvocationException) { }
					}
					else
					{
						// Recursively reset properties on the property's value.
						object obj = GetPropertyDescriptorValue(value, pd);
						// A value whose getter failed or returned null has nothing to recurse
						// into.
						if (obj != null)
							ResetValues(obj, excludedResetProperties);
					}
				}
			}
		}

		/// <summary>
		/// Gets the reset only default subobjects.
		/// </summary>
		/// <value>The reset only default subobjects.</value>
		protected virtual bool ResetOnlyDefaultSubObjects
		{
			// True makes subobject collections reset through their first item only.
			get { return true; }
		}

		internal static object GetPropertyDescriptorValue(object source, PropertyDescriptor pd)
		{
			object obj = null;
			// A failing getter yields null instead of an exception, so callers treat it as no
			// value.
			try { obj = pd.GetValue(source); }
			catch (System.Reflection.TargetException) { }
			catch (TargetInvocationException) { }
			return obj;
		}

		private static void RaiseComponentChangeServiceEvents(IComponentChangeService ccs, IComponent component,
			ICollection associatedComponents, ChangeAction action)
		{
			RaiseComponentChangeServiceEvent(ccs, component, action);

			if (associatedComponents != null)
			{
				foreach (object associatedComponent in associatedComponents)
				{
					RaiseComponentChangeServiceEvent(ccs, associatedComponent, action);

					// Also raise ComponentChanging/Changed events on any UnsitedObjectProviders under associatedComponent,
					// so that they can be marked dirty for serialization purposes.

					TypeConverter typeConverter = TypeDescriptor.GetConverter(associatedComponent);
					// Each property of an associated component is read to find unsited object
					// providers, which also get notified so they are marked dirty for
					// serialization.
					foreach (PropertyDescriptor pd in typeConverter.GetProperties(associatedComponent))
					{
						if (UnsitedObjectProvider.IsUnsitedObjectProvider(pd.GetValue(associatedComponent)))
							RaiseComponentChangeServiceEvent(ccs, pd.GetValue(associatedComponent), action);
					}
				}
			}
		}

		private static void RaiseComponentChangeServiceEvent(IComponentChangeService ccs, object instance,
			ChangeAction action)
		{
			if (instance != null)
			{
				switch (action)
				{
					case ChangeAction.Changing:
						// The member argument is null, so the change covers the whole object
						// rather than one property.
						ccs.OnComponentChanging(instance, null);
						break;
					case ChangeAction.Changed:
						ccs.OnComponentChanged(instance, null, null, null);
						break;
				}
			}
		}
	}
}
