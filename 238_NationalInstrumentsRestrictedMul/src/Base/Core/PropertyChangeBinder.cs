/*
 * Connects property-path lambdas such as s => s.A.B on INotifyPropertyChanged objects to targets
 * of two kinds. A target is either a view-model property name, raised through the constructor's
 * callback, or a typed change action. Binding builds a graph: one PropertyChangeSourceInfo per
 * observed object, held in _sourceInfoByObject, each with one PropertyChangeInfo per property
 * name. A property whose type implements INotifyPropertyChanged links to a source node for the
 * object it currently returns. When a tracked object raises PropertyChanged,
 * OnModelPropertyChanged walks the subtree under that property in two passes. The first re-reads
 * intermediate objects and moves subscriptions while collecting names to raise; the second runs
 * the change actions against the refreshed objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
    public class PropertyChangeBinder
    {
        /// <summary>
        /// Node for one observed object. Source is null for a reference node whose property
        /// currently returns null. PropertyInfo maps property names to their nodes, so repeated
        /// bindings on the same name share one node.
        /// </summary>
        private class PropertyChangeSourceInfo
        {
            public PropertyChangeSourceInfo()
            {
                PropertyInfo = new Dictionary<string, PropertyChangeInfo>();
            }

            public INotifyPropertyChanged Source { get; set; }

            public Dictionary<String, PropertyChangeInfo> PropertyInfo { get; private set; }
        }

        /// <summary>
        /// Node for one property on its owning object. It holds the view-model names to raise and
        /// the actions to run. For a property of INotifyPropertyChanged type, it also holds the
        /// node for the object the property currently returns.
        /// </summary>
        private class PropertyChangeInfo
        {
            private static readonly object[] _noObjects = new object[0];
            private readonly MethodInfo _propertyGetMethod;

            public PropertyChangeInfo(MethodInfo propertyGetMethod)
            {
                PropertiesToFire = new HashSet<string>();
                ChangeActions = new List<PropertyChangeActionBase>();
                _propertyGetMethod = propertyGetMethod;
            }

            public HashSet<string> PropertiesToFire { get; private set; }

            public PropertyChangeSourceInfo ReferencePropertyInfo { get; set; }

            public List<PropertyChangeActionBase> ChangeActions { get; private set; }

            public Object PropertyValue
            {
                get
                {
                    //We do not get values if we are not backed by one (e.g., the root)
                    if (!HasValue)
                        return null;
                    // Reads the value fresh through the reflected getter on whatever object the
                    // owning node currently tracks.
                    return _propertyGetMethod.Invoke(OwningPropertySourceInfo.Source, _noObjects);
                }
            }

            public Boolean HasValue
            {
                // OwningPropertySourceInfo must be set before this is read. AddPropertyBinding
                // sets it when it creates the node.
                get { return OwningPropertySourceInfo.Source != null; }
            }

            public PropertyChangeSourceInfo OwningPropertySourceInfo { private get; set; }
        }

        private abstract class PropertyChangeActionBase
        {
            public abstract void CallChangeDelegate(PropertyChangeInfo changeInfo);
        }

        private class PropertyChangeAction<TProperty> : PropertyChangeActionBase
        {
            private readonly TProperty _defaultValue;
            private readonly Action<TProperty> _changeAction;

            public PropertyChangeAction(Action<TProperty> changeAction, TProperty defaultValue)
            {
                _defaultValue = defaultValue;
                _changeAction = changeAction;
            }

            /// <summary>
            /// When the owning object is missing, for example because an intermediate object in the
            /// path is null, the action receives the default value given at registration.
            /// </summary>
            public override void CallChangeDelegate(PropertyChangeInfo changeInfo)
            {
                if (!changeInfo.HasValue)
                {
                    _changeAction(_defaultValue);
                }
                else
                {
                    _changeAction((TProperty)changeInfo.PropertyValue);
                }
            }
        }

        /// <summary>
        /// Maps each tracked object to its node, used to route incoming events. Objects are matched
        /// by their own equality.
        /// </summary>
        private readonly Dictionary<Object, PropertyChangeSourceInfo> _sourceInfoByObject = new Dictionary<object, PropertyChangeSourceInfo>();

        private const String IncorrectExpressionError = @"You can only bind property changes to expressions consisting exclusively of property accessors.";
        private readonly Object _objectWithProperties;
        private readonly Action<String> _propertyChangeAction;

        /// <summary>
        /// Without a source object, BindPropertyChange does not validate view-model property names.
        /// </summary>
        public PropertyChangeBinder(Action<String> propertyChangeAction) : this(propertyChangeAction, null) { }

        public PropertyChangeBinder(Action<String> propertyChangeAction, Object propertyChangeSource)
        {
            _propertyChangeAction = propertyChangeAction;
            _objectWithProperties = propertyChangeSource;
        }

        /// <summary>
        /// Overridable hook for raising a view-model name. The base version forwards to the
        /// constructor's callback.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            _propertyChangeAction.Invoke(propertyName);
        }

        /// <summary>
        /// Depth-first walk from one property node into the nodes of the object it references. The
        /// visited set stops the walk from repeating a node reached by two paths or through a
        /// cycle. The action runs on a node before its children.
        /// </summary>
        private void TraversePropertyGraph(PropertyChangeInfo propertyInfo, Action<PropertyChangeInfo> actionToTake, 
                                                                             HashSet<PropertyChangeInfo> visited,
                                                                             Boolean reevaluatePropertyValues)
        {
            if(visited.Contains(propertyInfo))
                return;
            visited.Add(propertyInfo);

            if(actionToTake != null)
            {
                actionToTake(propertyInfo);
            }
            if(propertyInfo.ReferencePropertyInfo != null)
            {
                // When reevaluating, the reference node is unsubscribed from the object it held
                // and re-pointed at the property's current value. It is then subscribed and
                // registered again, so the children visited next read from the new object.
                // String.Empty subscribes to every property name.
                if(reevaluatePropertyValues)
                {
                    if(propertyInfo.ReferencePropertyInfo.Source != null)
                    {
                        PropertyChangedEventManager.RemoveHandler(propertyInfo.ReferencePropertyInfo.Source, OnModelPropertyChanged, String.Empty);
                        _sourceInfoByObject.Remove(propertyInfo.ReferencePropertyInfo.Source);
                    }
                    propertyInfo.ReferencePropertyInfo.Source = (INotifyPropertyChanged) propertyInfo.PropertyValue;
                    if(propertyInfo.ReferencePropertyInfo.Source != null)
                    {
                        PropertyChangedEventManager.AddHandler(propertyInfo.ReferencePropertyInfo.Source, OnModelPropertyChanged, String.Empty);
                        _sourceInfoByObject[propertyInfo.ReferencePropertyInfo.Source] = propertyInfo.ReferencePropertyInfo;
                    }
                }
                foreach(var child in propertyInfo.ReferencePropertyInfo.PropertyInfo.Values)
                {
                    TraversePropertyGraph(child, actionToTake, visited, reevaluatePropertyValues);
                }
            }
        }

        private IEnumerable<String> FindAllPropertiesToFire(PropertyChangeInfo propertyInfo, Boolean reevaluatePropertyValues)
        {
            var propertyNames = new HashSet<String>();
            // Collecting into a HashSet means a name bound along several paths is raised only
            // once.
            TraversePropertyGraph(propertyInfo, changeInfo => propertyNames.AddRange(changeInfo.PropertiesToFire), new HashSet<PropertyChangeInfo>(), reevaluatePropertyValues);
            return propertyNames;
        }

        private void FireAllPropertyChangeActions(PropertyChangeInfo propertyInfo)
        {
            // Runs with reevaluation off because OnModelPropertyChanged has already refreshed the
            // graph during FindAllPropertiesToFire.
            TraversePropertyGraph(propertyInfo, changeInfo =>
                                                {
                                                    if(changeInfo.ChangeActions.Any())
                                                    {
                                                        changeInfo.ChangeActions.ForEach(changeAction => changeAction.CallChangeDelegate(changeInfo));
                                                    }
                                                }, new HashSet<PropertyChangeInfo>(), false);
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            PropertyChangeSourceInfo sourceInfo;
            // Events from untracked objects, or for properties no binding uses, are ignored.
            if(_sourceInfoByObject.TryGetValue(sender, out sourceInfo))
            {
                 PropertyChangeInfo changeInfo;
                 if(sourceInfo.PropertyInfo.TryGetValue(args.PropertyName, out changeInfo))
                 {
                    // This must come before the actions run. It re-points reference nodes at their
                    // new objects, which the actions then read.
                    FindAllPropertiesToFire(changeInfo, true).SafeForEach(OnPropertyChanged);
                    FireAllPropertyChangeActions(changeInfo);
                 }
            }
        }

        /// <summary>
        /// Builds the nodes for one path by recursing from the outermost member back to the lambda
        /// parameter, so nodes are created root first. Inner levels are called with a null
        /// callback, so only the final property receives doStuffToPropertyInfo. The return value is
        /// the node the next member in the path attaches to, or the root node at the outermost
        /// level.
        /// </summary>
        private PropertyChangeSourceInfo AddPropertyBinding(INotifyPropertyChanged rootObject, Expression expression,
                                                            Action<PropertyChangeInfo> doStuffToPropertyInfo)
        {
            // The parameter stands for the root object. Its node is reused or created and
            // registered here, but its event handler is attached by AddPropertyBindingHelper.
            if (expression.NodeType == ExpressionType.Parameter)
            {
                PropertyChangeSourceInfo changeInfo;
                if (!_sourceInfoByObject.TryGetValue(rootObject, out changeInfo))
                {
                    changeInfo = new PropertyChangeSourceInfo { Source = rootObject };
                    _sourceInfoByObject[rootObject] = changeInfo;
                }
                return changeInfo;
            }
            // Anything other than a member access, such as a method call, is rejected here, and
            // fields are rejected just below. Paths therefore consist only of property reads.
            if (expression.NodeType != ExpressionType.MemberAccess)
            {
                throw new InvalidOperationException(IncorrectExpressionError);
            }
            var memberExpression = (MemberExpression) expression;
            if (memberExpression.Member.MemberType != MemberTypes.Property)
            {
                throw new InvalidOperationException(IncorrectExpressionError);
            }

            var sourceObject = AddPropertyBinding(rootObject, memberExpression.Expression, null);
            var propertyInfo = (PropertyInfo) memberExpression.Member;
            PropertyChangeInfo changeInfoForProperty;
            if (!sourceObject.PropertyInfo.TryGetValue(memberExpression.Member.Name, out changeInfoForProperty))
            {
                changeInfoForProperty = new PropertyChangeInfo(propertyInfo.GetGetMethod()) { OwningPropertySourceInfo = sourceObject };
                sourceObject.PropertyInfo[memberExpression.Member.Name] = changeInfoForProperty;
            }
            if (doStuffToPropertyInfo != null)
            {
                doStuffToPropertyInfo(changeInfoForProperty);
            }

            // A property whose type implements INotifyPropertyChanged gets a reference node for
            // the object it returns. An existing node for that object is reused if it is already
            // tracked. Source is set here, but the object is not yet subscribed or registered; the
            // traversal in AddPropertyBindingHelper does that.
            if (propertyInfo.PropertyType.FindInterfaces((interfaceType, parameter) => (interfaceType == typeof(INotifyPropertyChanged)), null).Any())
            {
                var referencePropertySource = changeInfoForProperty.ReferencePropertyInfo;
                if(referencePropertySource == null)
                {
                    var propertyValueObject = (INotifyPropertyChanged) changeInfoForProperty.PropertyValue;
                    if(propertyValueObject == null || !(_sourceInfoByObject.TryGetValue(propertyValueObject, out referencePropertySource)))
                    {
                        referencePropertySource = new PropertyChangeSourceInfo();
                    }
                    referencePropertySource.Source = propertyValueObject;
                    changeInfoForProperty.ReferencePropertyInfo = referencePropertySource;
                }
                // The outermost property returns the root node so the helper re-walks every chain.
                return doStuffToPropertyInfo != null ? _sourceInfoByObject[rootObject] : referencePropertySource;
            }
            else
            {
                // A property that cannot raise change events can only end a path, so an inner
                // level throws. For s => s.A.B, the type of A must implement the interface, while
                // B may be any type.
                if(doStuffToPropertyInfo == null)
                {
                    throw new InvalidOperationException("Nested property expression: " + memberExpression + " must implement INotifyPropertyChanged.");
                }
                return _sourceInfoByObject[rootObject];
            }
        }

        private void AddPropertyBindingHelper(INotifyPropertyChanged sourceObject,
                                              LambdaExpression expression,
                                              Action<PropertyChangeInfo> doStuffToPropertyInfo)
        {
            // Checked before AddPropertyBinding registers the root, so the handler is attached
            // only on the first binding for that object.
            var addHandler = !_sourceInfoByObject.ContainsKey(sourceObject);
            var changeInfo = AddPropertyBinding(sourceObject, expression.Body, doStuffToPropertyInfo);
            if(addHandler)
            {
                PropertyChangedEventManager.AddHandler(sourceObject, OnModelPropertyChanged, String.Empty);
            }
            // Re-walks every property of the root with reevaluation on. This subscribes and
            // registers each intermediate object along the paths.
            changeInfo.PropertyInfo.SafeForEach(changeInfoForProperty => TraversePropertyGraph(changeInfoForProperty.Value, dummy => {}, new HashSet<PropertyChangeInfo>(), true));            
        }

        public void BindPropertyChange<TSource, TProperty>(TSource sourceObject, Expression<Func<TSource, TProperty>> expression, String viewModelPropertyName) where TSource : class, INotifyPropertyChanged
        {
            if(_objectWithProperties != null)
            {
                // Verifies that the name is a public instance property of the view-model object
                // and throws ArgumentException otherwise, so a misspelled name fails when the
                // binding is made.
                var member = _objectWithProperties.GetType().FindMembers(MemberTypes.Property,
                                                                    BindingFlags.Instance | BindingFlags.Public,
                                                                    (info, criteria) => info.Name.Equals(viewModelPropertyName), null).Any();
                if(!member)
                {
                    throw new ArgumentException("The view model type " + _objectWithProperties.GetType() + " does not have a public property named " + viewModelPropertyName, "viewModelPropertyName");
                }
            }

            // PropertiesToFire is a set, so binding the same name twice records it once.
            AddPropertyBindingHelper(sourceObject, expression, propertyChangeInfo => propertyChangeInfo.PropertiesToFire.Add(viewModelPropertyName));
        }

        public void AddPropertyChangeAction<TSource, TProperty>(TSource sourceObject, Expression<Func<TSource, TProperty>> expression, Action<TProperty> propertyChangeAction, TProperty defaultValue) where TSource : class, INotifyPropertyChanged
        {
            // Each call appends a separate action, even for a path that is already bound. The
            // immediate call passes the current value, or defaultValue when the path is broken.
            AddPropertyBindingHelper(sourceObject, expression, propertyChangeInfo =>
                                                {
                                                    var changeAction = new PropertyChangeAction<TProperty>(propertyChangeAction, defaultValue);
                                                    propertyChangeInfo.ChangeActions.Add(changeAction);
                                                    //Make sure we initialize on add.
                                                    changeAction.CallChangeDelegate(propertyChangeInfo);
                                                });
        }

        public void AddPropertyChangeAction<TSource, TProperty>(TSource sourceObject, Expression<Func<TSource, TProperty>> expression, Action<TProperty> propertyChangeAction) where TSource : class, INotifyPropertyChanged
        {
            // Falls back to default(TProperty) when an intermediate object in the path is missing.
            AddPropertyChangeAction(sourceObject, expression, propertyChangeAction, default(TProperty));
        }

        /// <summary>
        /// Read-only counterpart of AddPropertyBinding that creates nothing. It follows the same
        /// path through existing nodes and yields null as soon as a level is untracked. Each level
        /// returns the reference node for the next, and the out parameter ends up holding the node
        /// of the final property.
        /// </summary>
        private PropertyChangeSourceInfo FindChangeInfoHelper(Object rootObject, Expression expression, out PropertyChangeInfo changeInfo)
        {
            if(expression.NodeType == ExpressionType.Parameter)
            {
                changeInfo = null;
                PropertyChangeSourceInfo rootInfo;
                if(!_sourceInfoByObject.TryGetValue(rootObject, out rootInfo))
                {
                    return null;
                }
                return rootInfo;
            }
            if(expression.NodeType != ExpressionType.MemberAccess)
            {
                throw new InvalidOperationException(IncorrectExpressionError);
            }
            var memberExpression = (MemberExpression)expression;
            var sourceObject = FindChangeInfoHelper(rootObject, memberExpression.Expression, out changeInfo);
            var propertyName = memberExpression.Member.Name;
            if(sourceObject == null || !sourceObject.PropertyInfo.TryGetValue(propertyName, out changeInfo))
            {
                changeInfo = null;
                return null;
            }
            return changeInfo.ReferencePropertyInfo;
        }

        private PropertyChangeInfo FindChangeInfo(Object rootObject, LambdaExpression expression)
        {
            PropertyChangeInfo changeInfo;
            FindChangeInfoHelper(rootObject, expression.Body, out changeInfo);
            return changeInfo;            
        }

        public Boolean IsPropertyChangeBound<TSource, TProperty>(TSource sourceObject, Expression<Func<TSource, TProperty>> expression, String viewModelPropertyName) where TSource : class, INotifyPropertyChanged
        {
            // Only looks at names bound directly on this path's final property, not at names on
            // properties nested beneath it.
            var changeInfo = FindChangeInfo(sourceObject, expression);
            if(changeInfo == null)
            {
                return false;
            }
            return changeInfo.PropertiesToFire.Contains(viewModelPropertyName);
        }

        private static readonly String[] _noStrings = new String[0];

        public IEnumerable<String> GetPropertiesFiredForExpression<TSource, TProperty>(TSource sourceObject,
                                                                                              Expression
                                                                                                  <Func<TSource, TProperty>>
                                                                                                  expression) where TSource : class, INotifyPropertyChanged
        {
            var changeInfo = FindChangeInfo(sourceObject, expression);
            if(changeInfo == null)
            {
                return _noStrings;
            }
            // Reevaluation is off, so this query leaves subscriptions untouched. The result also
            // includes names bound on properties nested beneath this one.
            return FindAllPropertiesToFire(changeInfo, false);
        }    
    }
}
