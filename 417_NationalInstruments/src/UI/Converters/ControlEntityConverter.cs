using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="ControlEntity"/> type to and from other representations.
	/// </summary>
	internal abstract class ControlEntityConverter : ComponentConverter
	{
		/// <summary>
		/// Indexers are reflected under the name "Item"; GetCollection checks this property's type
		/// against Type so that a same-named collection of another element type is ignored.
		/// </summary>
		private const string IndexerPropertyName = "Item";
		private const string DefaultVirtualProxyFactory = "CreateVirtualProxy";

		private const string GroupNameIndex = "Index";
		/// <summary>
		/// The factory signature is (string, int), matching the collection name and index that
		/// ConvertTo passes to it.
		/// </summary>
		private static readonly Type[] VirtualProxyFactoryParameters = new[] { typeof(string), typeof(int) };

		/// <summary>
		/// Gets the owning control's collection property name for this component type.
		/// </summary>
		protected abstract string CollectionName { get; }

		/// <summary>
		/// Gets the underlying type this converter supports.
		/// </summary>
		protected abstract Type Type { get; }

		/// <summary>
		/// Gets the context instance type this converter filters the values for.
		/// </summary>
		protected virtual Type ContextFilterType => typeof(object);

		/// <summary>
		/// Gets a value indicating whether the standard values returned by this converter should exclude null.
		/// </summary>
		protected virtual bool ExcludeNullFromStandardValues => false;

		protected ControlEntityConverter(Type type) : base(type)
		{
		}

		/// <summary>
		/// Returns whether conversion to destinationType is supported.
		/// </summary>
		/// <param name="context">A ITypeDescriptorContext that provides a format context.</param>
		/// <param name="destinationType">A Type representing the destinationType type to which the value needs to be converted.</param>
		/// <returns>true if this converter supports conversion to destinationType; otherwise, false.</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			var canConvert = false;

			// InstanceDescriptor is offered only by subclasses that enable virtual proxies; all
			// other targets defer to ComponentConverter.
			if (destinationType == typeof(InstanceDescriptor) && SupportsVirtualProxy)
			{
				canConvert = true;
			}
			else
			{
				canConvert = base.CanConvertTo(context, destinationType);
			}

			return canConvert;
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">A ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
		/// <param name="value">The Object to convert.</param>
		/// <param name="destinationType">The Type to convert the value parameter to.</param>
		/// <returns>An Object that represents the converted value.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
			Type destinationType)
		{
			object converted = null;

			// A virtual proxy is serialized as a call to a public static factory on Type, taking
			// the proxy's collection name and index. isComplete is true, so no property
			// assignments follow the call.
			if (destinationType == typeof(InstanceDescriptor) && SupportsVirtualProxy &&
				VirtualProxyDescriptor.IsVirtualProxyObject(value))
			{
				var descriptor = VirtualProxyDescriptor.GetDescriptor(value);
				var factoryMethod =
					Type.GetMethod(VirtualProxyFactory, BindingFlags.Public | BindingFlags.Static, null,
						VirtualProxyFactoryParameters, null);
				var factoryParameters = new object[] { descriptor.CollectionName, descriptor.Index };
				converted = new InstanceDescriptor(factoryMethod, factoryParameters, isComplete: true);
			}

			else if (destinationType == typeof(string))
			{
				var entity = value as ControlEntity;

				if (entity != null && !entity.IsDisposed)
				{
					// In Web Forms the "Collection[index]" form is always used. Elsewhere the base
					// name wins, and the index form is used only when the base returns null or
					// empty text.
					if (ControlBroker.IsWebForms(context, value))
					{
						converted = ConvertInstanceToString(context, culture, value);
					}
					else
					{
						var converted2 = base.ConvertTo(context, culture, value, destinationType) as string;

						if (converted2 != null && converted2.Length > 0)
						{
							converted = converted2;
						}
						else
						{
							converted = ConvertInstanceToString(context, culture, value);
						}
					}
				}
			}

			// Null here covers disposed entities, non-entities and entities not found in their
			// owner's collection; all of these go to the base conversion.
			if (converted == null)
			{
				converted = base.ConvertTo(context, culture, value, destinationType);
			}

			return converted;
		}

		/// <summary>
		/// Gives "XAxes[2]" for the third item of XAxes. Returns null when there is no owner, no
		/// matching collection, or the item is not in it.
		/// </summary>
		private string ConvertInstanceToString(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string converted = null;
			var control = GetControl(value);

			if (control != null)
			{
				var collection = GetCollection(control);

				if (collection != null)
				{
					var index = GetCollectionIndex(collection, value);

					if (0 <= index && index < collection.Count)
					{
						converted = string.Format(CultureInfo.CurrentCulture, "{0}[{1}]", CollectionName, index);
					}
				}
			}

			return converted;
		}

		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
		/// </summary>
		/// <param name="context">A ITypeDescriptorContext that provides a format context.</param>
		/// <param name="sourceType">A Type that represents the type you want to convert from.</param>
		/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			var canConvert = false;

			if (sourceType == typeof(string))
			{
				canConvert = true;
			}

			else
			{
				canConvert = base.CanConvertFrom(context, sourceType);
			}

			return canConvert;
		}

		/// <summary>
		/// Converts the specified value object to the type of this converter, using the specified context and culture information.
		/// </summary>
		/// <param name="context">A ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">The CultureInfo to use as the current culture.</param>
		/// <param name="value">The Object to convert.</param>
		/// <returns>An Object representing the converted value.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object converted = null;

			if (value is string)
			{
				converted = ConvertStringToInstance(context, culture, (string)value);
			}

			else
			{
				converted = base.ConvertFrom(context, culture, value);
			}

			return converted;
		}

		private object ConvertStringToInstance(ITypeDescriptorContext context, CultureInfo culture, string value)
		{
			object converted = null;
			// Accepts text such as " xaxes [ 2 ] ", in any casing and with spaces anywhere.
			// CollectionName is inserted unescaped, so it must hold no regex metacharacters.
			var matchPattern = string.Format(
				CultureInfo.CurrentCulture,
				"^\\s*{0}\\s*\\[\\s*(?<{1}>\\d+)\\s*\\]\\s*$",
				CollectionName,
				GroupNameIndex);
			var match = Regex.Match(value, matchPattern, RegexOptions.IgnoreCase);

			// 1. is a valid subobject reference?
			// 2. if yes
			//		a. if the reference can be found in owning's collection then reassign it.
			//		b. else assign the reference to a new VirtualProxy instance.
			if (match.Success)
			{
				var indexString = match.Groups[GroupNameIndex].Value;
				int index;

				if (TryParse(culture, indexString, out index))
				{
					// The index is resolved against the collection of the owner of the entity
					// being edited (context.Instance), not against the value.
					object subObject = GetSubObjectFromContextOwnerCollection(context, index);

					if (subObject != null)
					{
						converted = subObject;
					}
					else if (SupportsVirtualProxy)
					{
						// When no item exists at that index, a proxy carrying the name and index
						// stands in for it. Without proxy support the base conversion handles the
						// text.
						converted = CreateVirtualProxy(CollectionName, index);
					}
					else
					{
						converted = base.ConvertFrom(context, culture, value);
					}
				}
				else
				{
					converted = base.ConvertFrom(context, culture, value);
				}
			}

			else
			{
				converted = base.ConvertFrom(context, culture, value);
			}

			return converted;
		}

		/// <summary>
		/// Returns null for a missing context or owner, an index outside 0..Count-1, or an item
		/// that is not an instance of Type.
		/// </summary>
		private object GetSubObjectFromContextOwnerCollection(ITypeDescriptorContext context, int index)
		{
			object objInCollection = null;

			if (context != null && context.Instance != null)
			{
				var entity = context.Instance as ControlEntity;

				if (entity != null && entity.Owner != null)
				{
					var control = entity.Owner;
					var collection = GetCollection(control);

					if (collection != null && 0 <= index && index < collection.Count)
					{
						var obj = collection[index];

						if (obj != null && Type.IsInstanceOfType(obj))
						{
							objInCollection = obj;
						}
					}
				}
			}

			return objInCollection;
		}

		/// <summary>
		/// Name of the public static factory on Type that rebuilds a proxy from (collection name,
		/// index).
		/// </summary>
		protected virtual string VirtualProxyFactory => DefaultVirtualProxyFactory;

		protected virtual bool SupportsVirtualProxy => false;

		/// <summary>
		/// Subclasses that enable SupportsVirtualProxy override this; the default produces no
		/// proxy.
		/// </summary>
		protected virtual object CreateVirtualProxy(string collectionName, int index)
		{
			return null;
		}

		private static IControlBase GetControl(object subObject)
		{
			IControlBase control = null;

			if (subObject != null && subObject is ControlEntity)
			{
				control = ((ControlEntity)subObject).Owner;
			}

			return control;
		}

		/// <summary>
		/// Returns null unless the owner has a CollectionName property holding an IList whose
		/// indexer type is assignable to Type.
		/// </summary>
		private IList GetCollection(IControlBase control)
		{
			IList list = null;

			if (CollectionName != null)
			{
				var descriptor = TypeDescriptor.GetProperties(control)[CollectionName];

				if (descriptor != null)
				{
					var collection = descriptor.GetValue(control) as IList;

					if (collection != null)
					{
						var propertyInfo = collection.GetType().GetProperty(IndexerPropertyName);

						if (propertyInfo != null && Type != null && Type.IsAssignableFrom(propertyInfo.PropertyType))
						{
							list = collection;
						}
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Any exception from IndexOf gives -1, so the item is treated as not found.
		/// </summary>
		private static int GetCollectionIndex(IList collection, object value)
		{
			var index = -1;

			if (collection != null && value != null)
			{
				try
				{
					index = collection.IndexOf(value);
				}
				catch (Exception)
				{
				}
			}

			return index;
		}

		/// <summary>
		/// Gets a collection of standard values for the data type this validator is designed for.
		/// </summary>
		/// <param name="context">Provides context information.</param>
		/// <returns> A StandardValuesCollection, or null if there are no standard values.</returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			var standardValues = base.GetStandardValues(context);

			// if base could not produce any standard values then we may have type mismatch and we
			// need to get the standard values from the collection on the owner.  we restrict this
			// to classes which inherit ControlEntityConverter only.

			if (IsEmptyStandardValues(standardValues) && context != null && context.Instance != null)
			{
				var entity = context.Instance as ControlEntity;

				if (entity != null && entity.Owner != null)
				{
					var descriptor = TypeDescriptor.GetProperties(entity.Owner)[CollectionName];

					if (descriptor != null &&
						typeof(ICollection).IsAssignableFrom(descriptor.PropertyType))
					{
						var collection = descriptor.GetValue(entity.Owner) as ICollection;

						if (collection != null)
						{
							var objects = new ArrayList();
							// The leading null gives the list a "none" entry. It is dropped
							// further on when ExcludeNullFromStandardValues is set.
							objects.Add(null);

							foreach (var standardValue in collection)
							{
								objects.Add(standardValue);
							}

							standardValues = new StandardValuesCollection(objects);
						}
					}
				}
			}

			// This removal also applies to values the base produced. Remove takes out only the
			// first null.
			if ((standardValues != null) && (standardValues.Count > 0) && ExcludeNullFromStandardValues)
			{
				var objects = new ArrayList(standardValues);
				objects.Remove(null);
				standardValues = new StandardValuesCollection(objects);
			}

			return standardValues;
		}

		/// <summary>
		/// A null list, an empty list, or a list whose only item is null all count as empty. A base
		/// list holding just "none" therefore still triggers the owner lookup.
		/// </summary>
		private static bool IsEmptyStandardValues(StandardValuesCollection standardValues)
		{
			var empty = true;

			if (standardValues != null && standardValues.Count != 0)
			{
				if (standardValues.Count == 1)
				{
					var e = standardValues.GetEnumerator();

					try
					{
						e.MoveNext();

						if (e.Current == null)
						{
							empty = true;
						}

						else
						{
							empty = false;
						}
					}
					finally
					{
						var disposable = e as IDisposable;

						if (disposable != null)
						{
							disposable.Dispose();
						}
					}
				}

				else
				{
					empty = false;
				}
			}

			return empty;
		}

		/// <summary>
		/// Determines whether the specified value is of the proper type and is a valid value.
		/// </summary>
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
			// Only when the edited instance is a ContextFilterType (object by default, so any
			// instance) must the value be a member of the owner's collection.
			// NotSupportedException means not allowed; other exceptions propagate.
			if (context != null
				&& context.Instance != null
				&& ContextFilterType.IsInstanceOfType(context.Instance))
			{
				var control = GetControl(context.Instance);

				if (control != null)
				{
					var collection = GetCollection(control);

					if (collection != null)
					{
						try
						{
							return collection.IndexOf(value) >= 0;
						}
						catch (NotSupportedException)
						{
							return false;
						}
					}
				}
			}

			return base.IsValueAllowed(context, value);
		}

		/// <summary>
		/// A null culture makes Int32.Parse use the current culture. On failure the index is left
		/// at -1.
		/// </summary>
		private static bool TryParse(CultureInfo culture, string text, out int index)
		{
			var result = false;
			index = -1;

			if (text != null)
			{
				try
				{
					index = Int32.Parse(text, culture);
					result = true;
				}
				catch (FormatException)
				{
				}
				catch (OverflowException)
				{
				}
			}

			return result;
		}
	}
}
