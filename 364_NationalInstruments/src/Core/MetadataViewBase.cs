/*
 * Fills a metadata view's own properties from a metadata dictionary by reflection, and hands out
 * further views built from the same dictionary. Each property takes its dictionary value if
 * present, otherwise a DefaultValueAttribute on the class property, otherwise one on a same-named
 * interface property. A property that gets none of these marks the view as unsatisfied.
 * QueryService maps T to its implementation type, returns a cached view if there is one, or builds
 * one through MEF and caches it only if every property was filled, all under a lock on the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.Core
{
  /// <summary>
  /// The base class for MEF Metadata (or Export) Views.
  /// </summary>
  public abstract class MetadataViewBase : IQueryService
  {
    #region Construction and Destruction

    /// <summary>
    /// Creates a new instance using the given dictionary of metada values.
    /// </summary>
    /// <param name="metadataValues">The metadata values.</param>
    [MustInitializeVirtualMembers(true)]
    [MustInitializeFields(true)]
    protected MetadataViewBase(IDictionary<string, object> metadataValues)
    {
      _metadataValues = metadataValues;
      var thisType = GetType();
      var defaultValues = new Dictionary<string, object>();
      // Interface defaults are gathered first so the class's own attribute and the dictionary can
      // override them; if two interfaces declare the same property name, whichever is visited last
      // wins.
      foreach (Type type in thisType.GetInterfaces())
      {
        foreach (PropertyInfo propertyInfo in type.GetProperties())
        {
          var defaultAttributeValue = propertyInfo.GetCustomAttributes(typeof(DefaultValueAttribute), false).OfType<DefaultValueAttribute>().FirstOrDefault();
          if (defaultAttributeValue != null)
          {
            defaultValues[propertyInfo.Name] = defaultAttributeValue.Value;
          }
        }
      }

      foreach (var propertyInfo in thisType.GetProperties())
      {
        var name = propertyInfo.Name;
        object value;
        bool foundValue = defaultValues.TryGetValue(name, out value);
        var attribute = propertyInfo.GetCustomAttributes(typeof(DefaultValueAttribute), false).OfType<DefaultValueAttribute>().FirstOrDefault();
        if (attribute != null)
        {
          value = attribute.Value;
          foundValue = true;
        }

        if (metadataValues.TryGetValue(name, out var tmp))
        {
          value = tmp;
          foundValue = true;
        }

        // A property with no value is skipped rather than set, which leaves it at its type default
        // and makes QueryService reject this view.
        if (!foundValue)
        {
          _satisfiedAllRequiredProperties = false;
          continue;
        }

        var setterAttribute = propertyInfo.GetCustomAttributes(typeof(MetadataSetterAttribute), false).OfType<MetadataSetterAttribute>().FirstOrDefault();
        if (setterAttribute == null)
        {
          propertyInfo.SetValue(this, value, null);
        }
        else
        {
          // The setter may be public or non-public, but it must be an instance method on this type
          // that takes the value as its single argument.
          var setterMethodInfo = thisType.GetMethod(setterAttribute.SetterName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
          if (setterMethodInfo == null)
          {
            throw new MissingMethodException(thisType.Name, setterAttribute.SetterName);
          }
          setterMethodInfo.Invoke(this, new[] { value });
        }
      }
    }
    #endregion

    #region IQueryService Members

    /// <summary>
    /// Queries the service.
    /// </summary>
    /// <typeparam name="T">The type to query.</typeparam>
    /// <returns>The results.</returns>
    public QueryResult<T> QueryService<T>() where T : class
    {
      var type = typeof(T);
      lock (_metadataValues)
      {
        // The cache key is the implementation type rather than T, so interfaces that share an
        // implementation share one cached view.
        var implementationAttribute = (MetadataViewImplementationAttribute)typeof(T).GetCustomAttribute(typeof(MetadataViewImplementationAttribute));

        if (implementationAttribute != null)
        {
          type = implementationAttribute.ImplementationType;
        }

        if (_additionalViews != null &&
            _additionalViews.TryGetValue(type,
                       out var result))
        {
          return new QueryResult<T>((T)result);
        }
        else
        {
          T view = null;

          if (typeof(MetadataViewBase).IsAssignableFrom(type))
          {
            view = AttributedModelServices.GetMetadataView<T>(_metadataValues);
            var metadataView = view as MetadataViewBase;
            // An incomplete view is dropped rather than cached, so a later query for the same type
            // rebuilds it and checks it again.
            if (metadataView != null && !metadataView._satisfiedAllRequiredProperties)
            {
              view = null;
            }

            if (view != null)
            {
              // The cache is created only when the first view is stored.
              _additionalViews = _additionalViews ?? new Dictionary<Type, object>();
              _additionalViews[type] = view;
              return new QueryResult<T>(view);
            }
          }

          return new QueryResult<T>();
        }
      }
    }
    #endregion

    #region Data Members

    private Dictionary<Type, object> _additionalViews;
    private IDictionary<string, object> _metadataValues;
    private readonly bool _satisfiedAllRequiredProperties = true;

    #endregion
  }
}
