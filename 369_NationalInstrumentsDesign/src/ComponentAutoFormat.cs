/*
 * Resets a component's designer-visible properties to their defaults and then applies a preset's
 * own changes, wrapped so the designer records it as one edit. The Format overloads all lead to
 * the four-argument one. That method suspends the component's updates, opens a designer
 * transaction and raises Changing for the component and its associated components. It then runs
 * the reset, the subclass hooks and ApplyChanges, and finally raises Changed, commits and resumes
 * updates. ResetValues walks the property tree through type descriptors, recursing into
 * collections, read-only values and content-serialized objects. Subclasses supply Description and
 * ApplyChanges, and may override the hooks and ResetOnlyDefaultSubObjects.
 */
namespace NationalInstruments.Design
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Collections;
	using System.Reflection;

	using NationalInstruments;
	using NationalInstruments.Restricted;

	#endregion

	internal abstract class ComponentAutoFormat : EnumObject
	{
		private enum ChangeAction
		{
			Changing,
			Changed,
		}

		private const string AutoFormatTransactionName = "AutoFormat";

		public abstract string Description
		{
			get;
		}

		protected abstract void ApplyChanges(IComponent component);

		/// <summary>
		/// Sealed so every subclass reports ComponentAutoFormat here rather than its own type.
		/// </summary>
		public sealed override Type UnderlyingType
		{
			get
			{
				return typeof(ComponentAutoFormat);
			}
		}

		/// <summary>
		/// Uses the component's own site as the service provider; with no site, host and change
		/// service stay null and formatting runs without a transaction or change events.
		/// </summary>
		public void Format(IComponent component)
		{
			if(component == null)
				throw ExceptionBuilderBase.ArgumentNull("component");
			
			this.Format(component, null, component.Site);
		}

		public void Format(IComponent component, ICollection associatedComponents)
		{
			if(component == null)
				throw ExceptionBuilderBase.ArgumentNull("component");
			
			this.Format(component, associatedComponents, component.Site);
		}

		/// <summary>
		/// This overload calls the four-argument Format directly, so an override of the
		/// three-argument virtual overload is not run on this path.
		/// </summary>
		public void Format(IComponent component, ICollection associatedComponents, PropertyDescriptorCollection excludedResetProperties)
		{
			if(component == null)
				throw ExceptionBuilderBase.ArgumentNull("component");

			this.Format(component, associatedComponents, component.Site, excludedResetProperties);
		}

		public void Format(IComponent component, IServiceProvider provider)
		{
			if(component == null)
				throw ExceptionBuilderBase.ArgumentNull("component");

			this.Format(component, null, provider);
		}

		public virtual void Format(IComponent component, ICollection associatedComponents, IServiceProvider provider)
		{
			this.Format(component, associatedComponents, provider, PropertyDescriptorCollection.Empty);
		}

		public virtual void Format(IComponent component, ICollection associatedComponents, IServiceProvider provider, PropertyDescriptorCollection excludedResetProperties)
		{
			if(component == null)
				throw ExceptionBuilderBase.ArgumentNull("component");

			if(excludedResetProperties == null)
				throw ExceptionBuilderBase.ArgumentNull("excludedResetProperties");

			// ISupportUpdate is looked up only when the component itself is a service provider;
			// BeginUpdate and EndUpdate bracket every step below, including the failure path.
			ISupportUpdate spi = null;
			if(component is IServiceProvider)
				spi = ((IServiceProvider)component).GetService(typeof(ISupportUpdate)) as ISupportUpdate;

			IDesignerHost host = null;
			IComponentChangeService ccs = null;
			if(provider != null)
			{
				host = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
				ccs = provider.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			}

			DesignerTransaction transaction = null;
			try
			{
				if(spi != null)
					spi.BeginUpdate();
				
				// The transaction groups the reset and the preset under the name AutoFormat.
				if(host != null)
					transaction = host.CreateTransaction(ComponentAutoFormat.AutoFormatTransactionName);
				
				// Changing is raised before any property is touched so the change service sees the
				// state before the edit.
				if(ccs != null)
					ComponentAutoFormat.RaiseComponentChangeServiceEvents(ccs, component, associatedComponents, ChangeAction.Changing);
				
				// The reset runs before ApplyChanges, so a preset only has to set the values that
				// differ from the defaults; excluded properties keep their current values.
				this.OnBeforeResetValues(component);
				ResetValues(component, excludedResetProperties);
				this.OnAfterResetValues(component);
				
				this.ApplyChanges(component);
				this.OnAfterApplyChanges(component);
			}
			catch
			{
				// On failure the transaction is cancelled and the exception rethrown; the finally
				// block still raises Changed, and skips Commit because Canceled is then true.
				if(transaction != null)
					transaction.Cancel();
				
				throw;
			}
			finally
			{
				if(ccs != null)
					ComponentAutoFormat.RaiseComponentChangeServiceEvents(ccs, component, associatedComponents, ChangeAction.Changed);

				if(transaction != null && !transaction.Canceled)
					transaction.Commit();

				if(spi != null)
					spi.EndUpdate();
			}
		}

		protected virtual void OnBeforeResetValues(IComponent component)
		{ }

		protected virtual void OnAfterResetValues(IComponent component)
		{ }

		/// <summary>
		/// Called after the preset's changes are applied (the XY graph presets set their axis ranges here).
		/// </summary>
		protected virtual void OnAfterApplyChanges(IComponent component)
		{
		}

		/// <summary>
		/// A property is skipped when it is excluded, hidden from serialization, design-time only
		/// or not browsable.
		/// </summary>
		private void ResetValues(object value, PropertyDescriptorCollection excludedResetProperties)
		{
			TypeConverter converter = TypeDescriptor.GetConverter(value);
			foreach (PropertyDescriptor pd in converter.GetProperties(value))
			{
				if( (!excludedResetProperties.Contains(pd)) && (pd.SerializationVisibility != DesignerSerializationVisibility.Hidden) && (!pd.DesignTimeOnly) && (pd.IsBrowsable))
				{
					// Descend into collections (e.g. controlAxes).
					if(typeof(ICollection).IsAssignableFrom(pd.PropertyType))
					{
						ICollection collection = ComponentAutoFormat.GetPropertyDescriptorValue(value, pd) as ICollection;
						if(collection != null && collection.Count > 0)
						{
							// With ResetOnlyDefaultSubObjects true and a sub-object collection,
							// only the first element is reset, and only when the collection is an
							// IList; otherwise each member is reset in turn. Null or empty
							// collections are skipped.
							if(this.ResetOnlyDefaultSubObjects && DesignUtility.IsSubObjectCollection(collection))
							{
								// Avoid bad infinite recursion caused by sub object collections that are always empty.
								IList list = collection as IList;
								if(list != null)
									this.ResetValues(list[0], excludedResetProperties);
							}
							else
							{
								foreach(object member in collection)
									this.ResetValues(member, excludedResetProperties);
							}
						}
					}
					else
					{
						// Determine if the property contains complex properties.
						PropertyDescriptorCollection childDescriptors = null;
						// Child descriptors are looked up only for Content-serialized properties,
						// and from the declared property type rather than the runtime value.
						if(pd.SerializationVisibility == DesignerSerializationVisibility.Content)
							childDescriptors = TypeDescriptor.GetProperties(pd.PropertyType);

						// Only descend our property tree if the current Property
						// descriptor is not read-only or it is a type with complex properties.
						if ((pd.IsReadOnly) || (childDescriptors != null && childDescriptors.Count > 0))
						{
							object childValue = ComponentAutoFormat.GetPropertyDescriptorValue(value, pd);
							if (childValue != null)
								this.ResetValues(childValue, excludedResetProperties);
						}
						else 
						{
							// Only values that would be serialized are reset; the two reflection
							// exceptions are swallowed so one failing property does not stop the
							// walk.
							try
							{
								// There may be a default value or there may not be, but it should reset it to be.
								if(pd.ShouldSerializeValue(value))
									pd.ResetValue(value);
							}
							catch(TargetException){}
							catch(TargetInvocationException){} // Thrown when name-generator encounters read-only properties that don't throw TargetException
						}
					}
				}
			}
		}

		protected virtual bool ResetOnlyDefaultSubObjects
		{
			get
			{
				return true;
			}
		}

		// We need this method because EnumFlagTest can throw exceptions during get in certain conditions.
		private static object GetPropertyDescriptorValue(object source, PropertyDescriptor pd)
		{
			// Returns null when the getter throws either exception, and callers then skip the
			// property as they do a null value.
			object value = null;
			try
			{
				value = pd.GetValue(source);
			}
			catch (TargetException)
			{}
			catch(TargetInvocationException)
			{}
			return value;
		}

		/// <summary>
		/// The action is raised for the component, then for each associated component, then for
		/// every property value of that associated component that UnsitedObjectProvider recognizes;
		/// null instances are ignored.
		/// </summary>
		private static void RaiseComponentChangeServiceEvents(IComponentChangeService ccs, IComponent component, ICollection associatedComponents, ChangeAction action)
		{
			RaiseComponentChangeServiceEvent(ccs, component, action);
			if(associatedComponents != null)
			{
				foreach(object obj in associatedComponents)
				{
					RaiseComponentChangeServiceEvent(ccs, obj, action);

					TypeConverter converter = TypeDescriptor.GetConverter(obj);
					foreach(PropertyDescriptor pd in converter.GetProperties(obj))
					{
						// For these providers the provider itself is passed as the changing
						// instance.
						if(UnsitedObjectProvider.IsUnsitedObjectProvider(pd.GetValue(obj)))
							RaiseComponentChangeServiceEvent(ccs, pd.GetValue(obj), action);
					}
				}
			}
		}

		/// <summary>
		/// Member and values are passed as null, so each notification covers the whole instance
		/// rather than one property.
		/// </summary>
		private static void RaiseComponentChangeServiceEvent(IComponentChangeService ccs, object instance, ChangeAction action)
		{
			if(instance != null)
			{
				switch(action)
				{
					case ChangeAction.Changing:
					{
						ccs.OnComponentChanging(instance, null);
						break;
					}
					case ChangeAction.Changed:
					{
						ccs.OnComponentChanged(instance, null, null, null);
						break;
					}
				}
			}
		}
	}
}
