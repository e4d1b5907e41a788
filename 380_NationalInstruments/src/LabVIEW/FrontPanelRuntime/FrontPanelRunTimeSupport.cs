using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using System.Reflection;

using System.Windows.Media.Animation;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.Core;
using System.ComponentModel;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
  /// <summary>
  /// This class contains support for a LabVIEW Slverlight Web panel
  /// </summary>
  [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "RunTime", Justification = "TODO")]
  public class FrontPanelRunTimeSupport : IFrontPanelRunTimeSupport
  {
    private List<PropertyChangedNotifier> _propertyNotifiers = new List<PropertyChangedNotifier>();
    private string _missingControlName = string.Empty;
    private FrameworkElement _root;

    IExecutionVI _runningVI;
    private Panel _content;
    private FrameworkElement _currentElement;
    ScriptErrors _propertyError = ScriptErrors.NoError;
    bool _viAborted = false;
    private IScriptSupport _pythonSupport = null;

    public bool SuppressErrorMessages
    {
      get;
      set;
    }

    private PanelEventTable EventTable
    {
      get;
      set;
    }

    public FrameworkElement Root
    {
      get
      {
        return _root;
      }
    }

    private IScriptSupport PythonSupport
    {
      get
      {
        if (_pythonSupport == null)
        {
          // The script assembly is loaded by name on first use. InitScriptEngine is called with
          // this object on every access.
          Assembly ass = Assembly.Load("NationalInstruments.LabVIEW.PythonSupport, Version=1.0.0.0, Culture=neutral");
          if (ass != null)
          {
            Type type = ass.GetType("NationalInstruments.LabVIEW.PythonSupport.PythonSupport");
            if (type != null)
            {
              _pythonSupport = (IScriptSupport)Activator.CreateInstance(type);
            }
          }
        }

        if (_pythonSupport != null)
        {
          _pythonSupport.InitScriptEngine(this);
        }
        return _pythonSupport;
      }
    }

    /// <summary>
    /// Called to add the runtime support.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "parent", Justification = "TODO")]
    public static FrontPanelRunTimeSupport AddFrontPanelRuntimeSupport(FrameworkElement parent, Panel content)
    {
      // The transparent background makes the whole canvas hit-testable, not just the areas under
      // its children.
      Canvas newRoot = new Canvas();
      newRoot.Background = Brushes.Transparent;
      newRoot.Children.Add(content);
      FrontPanelRunTimeSupport support = new FrontPanelRunTimeSupport(newRoot, null);
      support.UpdateContent(content);
      return support;
    }

    public FrontPanelRunTimeSupport(FrameworkElement root, IExecutionVI vi)
    {
      this.SuppressErrorMessages = false;
      _runningVI = vi;
      _root = root;
      if (root != null)
      {
        _root.Loaded += new RoutedEventHandler(OnPanelLoaded);
        _root.Unloaded += new RoutedEventHandler(OnPanelUnloaded);
      }
    }

    void VIExecutionStopped(object sender, ExecutionStoppedEventArgs e)
    {
      // The handler is queued on the root's dispatcher because it looks up and acts on UI
      // elements.
      Root.Dispatcher.BeginInvoke(() =>
      {
        // When the user aborted through the error dialog, VIStopped actions are skipped. The flag
        // is then cleared so the next normal stop runs them.
        if (!_viAborted)
        {
          //Look for any controls that have a VIStopped event
          foreach (PanelEventTableKey k in EventTable.Keys)
          {
            if (k.KeyType == EventInfoEventType.VIStopped)
            {
              FrameworkElement fe = this._content.FindName(k.KeyName) as FrameworkElement;
              if (fe != null)
              {
                DoEventAction(fe, EventInfoEventType.VIStopped, string.Empty);
              }
            }
          }
        }
        _viAborted = false;
      });
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
    public void OnPanelUnloaded(Object sender, RoutedEventArgs args)
    {
      // Notifiers are switched off while unloaded and back on in OnPanelLoaded. The list itself is
      // built once in AddEventHandlers.
      foreach (PropertyChangedNotifier notifier in _propertyNotifiers)
      {
        notifier.Enabled = false;
      }
      if (_runningVI != null)
      {
        // This removes the handler added in OnPanelLoaded; delegates for the same method and
        // target compare equal.
        _runningVI.ExecutionStopped -= new EventHandler<ExecutionStoppedEventArgs>(VIExecutionStopped);
      }
    }

    /// <summary>
    /// Called to update the content if the content was loaded dynamically.
    /// </summary>
    /// <param name="content">new content</param>
    public void UpdateContent(Panel content)
    {
      _content = content;
      this.CreateEventTable(_content);
    }

    private void CreateEventTable(Panel content)
    {
      this.EventTable = new PanelEventTable(content);

      this.AddEventHandlers();
    }

    private void AddMouseRoutedEventHandler(FrameworkElement f, RoutedEvent e, string name)
    {
      EventHandlerInfo ehi = new EventHandlerInfo();
      ehi.RegisterForMouseRoutedEvent(this, f, e, name);
    }

    private void AddEventHandler(FrameworkElement f, string name)
    {
      EventHandlerInfo ehi = new EventHandlerInfo();
      ehi.RegisterForEvent(this, f, name);
    }

    private void AddEventHandlers()
    {
      //if there are no children (0 events)
      if (_content.Children.Count == 0)
      {
        return;
      }
      foreach (PanelEventTableKey k in this.EventTable.Keys)
      {
        FrameworkElement f = (FrameworkElement)_content.FindName(k.KeyName);
        if (f != null)
        {
          switch (k.KeyType)
          {
            // VIStopped needs no control handler; it is raised from VIExecutionStopped.
            case EventInfoEventType.VIStopped:
              break;
            case EventInfoEventType.MouseLeftButtonDown:
              this.AddMouseRoutedEventHandler(f, System.Windows.Controls.Control.MouseLeftButtonDownEvent, "MouseLeftButtonDown");
              break;
            case EventInfoEventType.MouseLeftButtonUp:
              this.AddMouseRoutedEventHandler(f, System.Windows.Controls.Control.MouseLeftButtonUpEvent, "MouseLeftButtonUp");
              break;
            case EventInfoEventType.Click:
              this.AddEventHandler(f, "Click");
              break;
            case EventInfoEventType.MouseMove:
              this.AddEventHandler(f, "MouseMove");
              break;
            case EventInfoEventType.MouseEnter:
              this.AddEventHandler(f, "MouseEnter");
              break;
            case EventInfoEventType.MouseLeave:
              this.AddEventHandler(f, "MouseLeave");
              break;
            case EventInfoEventType.PropertyChanged:
              // One notifier is added per entry, with EventData as the property to watch.
              List<PanelEventTableEntry> evtTable = this.EventTable.GetEventInfo(k.KeyName, k.KeyType);
              foreach (PanelEventTableEntry info in evtTable)
              {
                AddPropertyChangedNotifier(f, (string)info.EventData);
              }
              break;
          }
        }
      }
    }

    private void FindStoryboard(EventAnimationActionInfo ev, ref Storyboard controlStoryboard, ref Storyboard labelStoryboard)
    {
      FrameworkElement animationTarget = _content.FindName(ev.ControlName) as FrameworkElement;
      if (animationTarget != null)
      {
        controlStoryboard = animationTarget.TryFindResource(ev.AnimationName) as Storyboard;
        if (controlStoryboard != null)
        {
          // The storyboard is stopped before SetTarget so it can be retargeted to this control.
          controlStoryboard.Stop();
          Storyboard.SetTarget(controlStoryboard, animationTarget);
        }

        BuddyProperties buddyProperties = (BuddyProperties)animationTarget.GetValue(BuddyReferenceProperties.BuddyPropertiesProperty);
        BuddyReferenceDictionaryWrapper dict = null;
        if (buddyProperties != null)
        {
          dict = buddyProperties.BuddyReferences;
        }
        // The label animation uses the same resource name, looked up on the element named by the
        // "Label" buddy reference.
        if (dict != null && dict.WrappedDictionary.ContainsKey("Label"))
        {
          FrameworkElement parent = _content.FindName(dict.WrappedDictionary["Label"]) as FrameworkElement;

          if (parent != null)
          {
            labelStoryboard = parent.Resources[ev.AnimationName] as Storyboard;
            if (labelStoryboard != null)
            {
              labelStoryboard.Stop();
              Storyboard.SetTarget(labelStoryboard, parent);
            }
          }
        }
      }
    }

    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
    private EventInfoEventType ConvertNameToEventType(String name)
    {
      switch (name)
      {
        case "Click":
          return EventInfoEventType.Click;
        case "MouseLeftButtonDown":
          return EventInfoEventType.MouseLeftButtonDown;
        case "MouseLeftButtonUp":
          return EventInfoEventType.MouseLeftButtonUp;
        case "MouseEnter":
          return EventInfoEventType.MouseEnter;
        case "MouseLeave":
          return EventInfoEventType.MouseLeave;
        case "MouseMove":
          return EventInfoEventType.MouseMove;
        case "PropertyChanged":
          return EventInfoEventType.PropertyChanged;
        case "Loaded":
          return EventInfoEventType.Loaded;
        case "VIStopped":
          return EventInfoEventType.VIStopped;
        default:
          // Unrecognised names fall back to Loaded.
          return EventInfoEventType.Loaded;
      }
    }

    [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e", Justification = "TODO")]
    public void DoGenericEventAction(Object sender, String name, EventArgs e)
    {
      EventInfoEventType eventType = ConvertNameToEventType(name);
      DoEventAction(sender, eventType, string.Empty);
    }

    private void DoEventAction(Object sender, EventInfoEventType eventType, string propertyName)
    {
      FrameworkElement fe = sender as FrameworkElement;
      if (fe == null)
      {
        return;
      }
      // Scripts run below resolve bare names and GetPropertyNameAndOwner against this element, so
      // it must be set before any action runs.
      _currentElement = fe;

      List<PanelEventTableEntry> eventList = this.EventTable.GetEventInfo(fe.Name, eventType);
      foreach (PanelEventTableEntry eventInfo in eventList)
      {
        //If this is a property changed event then make sure we can hook to this event as no property name refers to "ALl"
        if (eventType != EventInfoEventType.PropertyChanged || String.IsNullOrEmpty((string)eventInfo.EventData) || !(propertyName != (String)eventInfo.EventData))
        {
          if (eventInfo.ActionType == EventInfoActionType.RunAnimation)
          {
            RunAnimation(eventInfo);
          }
          else if (eventInfo.ActionType == EventInfoActionType.SetPropertyValue || eventInfo.ActionType == EventInfoActionType.Script)
          {
            DoScriptAction(fe, eventInfo);
          }
          else
          {
            throw new ArgumentException(("Unsupported event action"));
          }

        }
      }
    }

    private void DoScriptAction(FrameworkElement el, PanelEventTableEntry evtInfo)
    {
      String toExecute;
      if (evtInfo.ActionType == EventInfoActionType.SetPropertyValue)
      {
        toExecute = MakePythonScript(el, evtInfo.EventSetPropertyActionInfo);
      }
      else
      {
        // Stored scripts are escaped for XAML and must be unescaped before they run.
        toExecute = XamlUnescapeChars(evtInfo.EventScriptActionInfo.Script);
      }
      _propertyError = ScriptErrors.NoError;
      String errorMessage = PythonSupport.ExecuteScript(toExecute);
      if (!string.IsNullOrEmpty(errorMessage))
      {
        Action asyncAction = null;
        {
          // A control or property lookup failure replaces the raw engine text.
          errorMessage = FilterErrorMessage(errorMessage);
          string title;
          MessageBoxButton buttons;

          // Cancel, which aborts, is offered only while an attached VI is running.
          if (_runningVI != null && _runningVI.IsRunning)
          {
            title = "Error (OK=continue, Cancel=Abort)";
            buttons = MessageBoxButton.OKCancel; 
          }
          else
          {
            title = "Error";
            buttons = MessageBoxButton.OK;
          }

          if (!this.SuppressErrorMessages)
          {
            Dispatcher dispatcher = el.Dispatcher;
            if (asyncAction == null)
            {
              asyncAction = new Action(() =>
              {
                  MessageBoxResult result = NIMessageBox.Show(errorMessage, title, buttons);
                  if (result == MessageBoxResult.Cancel)
                  {
                    if (_runningVI != null && _runningVI.IsRunning)
                    {
                      // The flag is set before Abort so the stop handler sees it.
                      _viAborted = true;
                      _runningVI.Abort();
                    }
                  }
                });
            }

            // The message box is queued on the dispatcher instead of being shown inside the script
            // call.
            dispatcher.BeginInvoke(asyncAction);
          }
        }
      }
    }

    private string FilterErrorMessage(string errorMessage)
    {
      if (_propertyError == ScriptErrors.MissingControlName)
      {
        errorMessage = "Cannot find control " + _missingControlName;
      }
      else if (_propertyError == ScriptErrors.MissingPropertyName)
      {
        errorMessage = "Cannot find control name or cannot find attached property on the current control: " + _missingControlName;
      }
      return errorMessage;
    }

    /// <summary>
    /// Called to compile a python script
    /// </summary>
    /// <param name="expression">expression to compile</param>
    /// <param name="errorMessage">any error message that results from compiling</param>
    /// <returns></returns>
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "Keep interface simple")]
    public object CompilePythonScript(String expression, out String errorMessage)
    {
      return PythonSupport.CompileScript(expression, out errorMessage);
    }
    /// <summary>
    /// Called to check an expression.  This calls MakePythonScript to convert from an EventSetPropertyActionInfo to a python script
    /// </summary>
    /// <param name="info">the EventSetPropertyActionInfo containing the property info</param>
    /// <param name="errorMessageReturn">any error messages generated</param>
    /// <returns></returns>
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "Needs only the error string")]
    public static ScriptErrors CheckScript(EventSetPropertyActionInfo info, out String errorMessageReturn)
    {
      ScriptErrors error = ScriptErrors.NoError;
      errorMessageReturn = string.Empty;
      // A missing property name overrides a missing control name, and a compile failure overrides
      // both.
      if (string.IsNullOrEmpty(info.ControlName))
      {
        error = ScriptErrors.MissingControlName;
      }

      if (string.IsNullOrEmpty(info.PropertyName))
      {
        error = ScriptErrors.MissingPropertyName;
      }

      // A support object with no root and no VI is enough to compile; MakePythonScript gets a null
      // element here, so no type lookup is done.
      FrontPanelRunTimeSupport support = new FrontPanelRunTimeSupport(null, null);
      String expression = support.MakePythonScript(null, info);
      Object result = support.CompilePythonScript(expression, out errorMessageReturn);
      if (result == null)
      {
        error = ScriptErrors.ScriptError;
      }
      return error;
    }
    /// <summary>
    /// Called to check a script
    /// </summary>
    /// <param name="info">the EventScriptActionInfo to compile</param>
    /// <param name="errorMessageReturn">any error messages generated</param>
    /// <returns></returns>
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "Needs only the error string")]
    public static ScriptErrors CheckScript(EventScriptActionInfo info, out String errorMessageReturn)
    {
      ScriptErrors error = ScriptErrors.NoError;
      FrontPanelRunTimeSupport support = new FrontPanelRunTimeSupport(null, null);
      String expression = XamlUnescapeChars(info.Script);
      Object result = support.CompilePythonScript(expression, out errorMessageReturn);
      if (result == null)
      {
        error = ScriptErrors.ScriptError;
      }
      return error;
    }
    /// <summary>
    /// Called to make a python script string out an EventSetPropertyActionInfo.
    /// The toReturn value looks like the following
    /// runtime.SetProperty("ControlName.PropertyName", value);  //For a static value (ValueBehavior == Static)
    /// runtime.SetProperty("ControlName.PropertyName", runtime.GetProperty("ControlName.PropertyName"));  //For a dynamic value (PropertyBehavior.Property)
    /// </summary>
    /// <param name="el">the FrameworkElement</param>
    /// <param name="eventSetPropertyActionInfo">the EventSetPropertyActionInfo to create a script with</param>
    /// <returns>the Python script string</returns>
    public String MakePythonScript(FrameworkElement el, EventSetPropertyActionInfo eventSetPropertyActionInfo)
    {
      String propVal = XamlUnescapeChars(eventSetPropertyActionInfo.PropertyValue);
      // When el is null, as in CheckScript, the value is not typed and is inserted as written.
      if (el != null && eventSetPropertyActionInfo.PropertyValueBehavior == PropertyValueBehaviors.Constant)
      {
        // Look for the property            
        string propName;
        FrameworkElement owner;
        Type type;
        GetPropertyNameAndOwner(eventSetPropertyActionInfo.ControlName + "." + eventSetPropertyActionInfo.PropertyName, out propName, out owner, out type);
        if (type != null)
        {
          PropertyInfo propInfo = type.GetProperty(eventSetPropertyActionInfo.PropertyName);
          if (propInfo != null)
          {
            Type propType = propInfo.PropertyType;
            if (propType != null)
            {
              if (propType == typeof(string))
              {
                // String and object values are wrapped in quotes so they become Python string
                // literals.
                propVal = "\"" + propVal + "\"";
              }
              else if (propType == typeof(bool))
              {
                // Only "false", in any case, gives False. Anything else, such as "0" or "no",
                // gives True.
                if (string.Compare(propVal, "false", StringComparison.OrdinalIgnoreCase) == 0)
                {
                  propVal = "False";
                }
                else
                {
                  propVal = "True";
                }
              }
              else if (propType == typeof(Brush))
              {
                // Brush values go through runtime.Color, which looks up a Brushes member by name
                // and falls back to Black.
                propVal = "runtime.Color(\"" + propVal + "\")";
              }
              else if (propType == typeof(object))
              {
                propVal = "\"" + propVal + "\"";
              }
            }
          }
        }
      }

      string propertyValue = string.Empty;

      // Unescape the script so anything that has been escaped gets back to it's original self
      String script = XamlUnescapeChars(eventSetPropertyActionInfo.PropertyValue);

      // Make the script
      propertyValue += "from math import *\n";
      if (eventSetPropertyActionInfo.PropertyValueBehavior == PropertyValueBehaviors.Constant)
      {
        // Example: control "Led1", property "Value", value "True" gives "from math import
        // *\nruntime.SetProperty(\"Led1.Value\", (True))".
        propertyValue += "runtime.SetProperty(\"" + eventSetPropertyActionInfo.ControlName + "." + eventSetPropertyActionInfo.PropertyName + "\", (" + propVal + "))";
      }
      else if (eventSetPropertyActionInfo.PropertyValueBehavior == PropertyValueBehaviors.Property)
      {
        // In Property mode the value is a source path such as "Slider1.Value"; leading spaces are
        // trimmed before it goes inside GetProperty.
        propertyValue += "runtime.SetProperty(\"" + eventSetPropertyActionInfo.ControlName + "." + eventSetPropertyActionInfo.PropertyName + "\", runtime.GetProperty(\"" + propVal.TrimStart(new Char[] { ' ' }) + "\"))";
      }
      return propertyValue;
    }

    private Type ParseAttachedProperty(FrameworkElement el, string name, out String propName)
    {
      string[] names = name.Split(new char[] { '.' });

      // Want the public static fields, including inherited ones
      const BindingFlags bindingAttrs = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
      // The name contains a period so they've specified an attached property
      if (name.Contains("."))
      {
        // Go up the visual tree looking for an element with the specified field
        DependencyObject parent = el;
        while (parent != null)
        {
          FieldInfo[] fieldInfos = parent.GetType().GetFields(bindingAttrs);
          // Look through all the fields seeing if the element has one
          Type type = null;
          foreach (FieldInfo fInfo in fieldInfos)
          {
            // A match needs a public static field named "<Property>Property" declared by a type
            // whose simple name equals the first segment, for example RowProperty on Grid.
            if ((fInfo.Name == names[1] + "Property") && (fInfo.DeclaringType.Name == names[0]))
            {
              type = fInfo.DeclaringType;
              break;
            }
          }

          if (type != null)
          {
            propName = names[1];
            return type;
          }

          // The walk goes up the visual tree, so an attached property owned by an ancestor panel
          // is found from a child.
          parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
        }
        // Otherwise is there a name property that matches?
        Type[] assemblyTypes = this.GetType().Assembly.GetExportedTypes();

        Type nameType = ListHelper.Find<Type>(assemblyTypes, t => string.CompareOrdinal(t.Name, names[0]) == 0);
        if (nameType != null)
        {
          FieldInfo[] fieldInfos = nameType.GetFields(bindingAttrs);
          FieldInfo fInfo = ListHelper.Find<FieldInfo>(fieldInfos, (FieldInfo f) => string.CompareOrdinal(f.Name, names[1] + "Property") == 0);
          if (fInfo != null)
          {
            propName = names[1];
            return nameType;
          }
        }
      }
      propName = string.Empty;
      return null;
    }

    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
    private String ConvertToXamlName(String name)
    {
      using (StringWriter sw = new StringWriter((IFormatProvider)CultureInfo.InvariantCulture))
      {
        for (int i = 0; i < name.Length; i++)
        {
          if (Char.IsLetterOrDigit(name[i]) || name[i] == '_')
          {
            sw.Write(name[i]);
          }
        }
        return sw.ToString();
      }
    }

    private void GetPropertyNameAndOwner(string name, out string propName, out FrameworkElement owner, out Type t)
    {
      propName = name;
      FrameworkElement element = _currentElement;
      // Without a '.', the name is taken as a property of the element whose event fired last, and
      // t is that element's type.
      t = element.GetType();

      // See if there is a '.' saying that this is an attached proprety
      if (name.Contains('.'))
      {
        // Example: "Button1.Grid.Row" splits into [Button1, Grid, Row]. The element is Button1,
        // and "Grid.Row" is passed on as an attached property, giving the Grid type and propName
        // "Row".
        string[] names = name.Split(new char[] { '.' });

        // Only letters, digits and '_' are kept, so "My Button" is looked up as "MyButton".
        string elementName = ConvertToXamlName(names[0]);
        // Look for the name in the root
        element = _root.FindName(elementName) as FrameworkElement;

        // If it is not found try finding it in the currently selected element
        if (element == null)
        {
          element = _currentElement.FindName(elementName) as FrameworkElement;
        }

        // If I found the element then do my processing
        if (element != null)
        {
          // Found and element
          Type elType = element.GetType();
          t = elType;
          propName = names[1];

          // See if they want an attached property?
          if (names.Length > 2)
          {
            string attachedPropName = names[1];
            // Append the attached property back together again
            for (int i = 2; i < names.Length; i++)
            {
              attachedPropName += "." + names[i];
            }
            // Find the attached property
            t = ParseAttachedProperty(element, attachedPropName, out propName);
          }
        }
        else
        {
          // No element matched the first segment, so the whole name is treated as Owner.Property
          // attached to the current element.
          element = _currentElement;
          // Maybe it's not a name?  Could be an attached property!
          t = ParseAttachedProperty(element, name, out propName);
        }
      }
      owner = element;
    }

    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
    private object ConvertValue(System.Type type, object value)
    {
      // Look for a coerce property
      object[] attrList = type.GetCustomAttributes(typeof(TypeConverterAttribute), false);
      // The converter type name is cut at the first comma and resolved in the target type's own
      // assembly.
      if (attrList.Any<object>())
      {
        TypeConverterAttribute attr = attrList[0] as TypeConverterAttribute;
        // Look for a type converter on this type
        TypeConverter tc = Activator.CreateInstance(type.Assembly.GetType(attr.ConverterTypeName.Split(new char[] { ',' })[0])) as TypeConverter;
        // Determine if we can convert from the current type
        if (tc.CanConvertFrom(value.GetType()))
        {
          // Return the converted value
          return tc.ConvertFrom(value);
        }
      }
      else
      {
        // Otherwise try to change the type
        value = System.Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        return value;
      }
      // Null is returned when the converter cannot convert from the value's type.
      return null;
    }

    public void SetProperty(String name, Object value)
    {
      string propName = null;
      Type t = null;
      FrameworkElement owner = null;

      GetPropertyNameAndOwner(name, out propName, out owner, out t);

      bool didSomething = true;
      // didSomething starts true, so a missing owner, type or name reports an error. It is cleared
      // once lookup is possible and set back only when neither a CLR property nor a "...Property"
      // field exists.
      if ((owner != null) && (t != null) && !String.IsNullOrEmpty(propName))
      {
        didSomething = false;
        // Get the propery out
        PropertyInfo pInfo = t.GetProperty(propName, BindingFlags.Instance | BindingFlags.Public);
        if (pInfo != null)
        {
          // See if I can just cast it
          if (!pInfo.PropertyType.IsAssignableFrom(value.GetType()))
          {
            object finalValue = ConvertValue(pInfo.PropertyType, value);
            pInfo.SetValue(owner, finalValue, null);
          }
          else
          {
            pInfo.SetValue(owner, value, null);
          }
        }
        else
        {
          //See if it is an attached property
          const BindingFlags bindingAttrs = BindingFlags.Public | BindingFlags.Static;
          FieldInfo fInfo = t.GetField(propName + "Property", bindingAttrs);
          if (fInfo != null)
          {
            //Get the Attached DependencyProperty
            DependencyProperty attachedProp = (DependencyProperty)fInfo.GetValue(null);
            //Now get the getter.  The getter should look like GetX where X is the last name in the
            //attributed name ie: Grid.Row would be GetRow
            String getterName = "Get" + propName;
            // The attached property's value type is taken from the static Get<Name> accessor on
            // the declaring type, for example GetRow on Grid.
            System.Reflection.MethodInfo getter = fInfo.DeclaringType.GetMethod(getterName, bindingAttrs);
            //Get the type of the getter
            Type getterReturnType = getter.ReturnParameter.ParameterType;
            //Now see if the getterType is not the same as the incoming type
            if (!getterReturnType.IsAssignableFrom(value.GetType()))
            {
              object finalValue = ConvertValue(getterReturnType, value);
              owner.SetValue(attachedProp, finalValue);
            }
            else
            {
              owner.SetValue(attachedProp, value);
            }
          }
          else
          {
            didSomething = true;
          }
        }
      }
      if (didSomething)
      {
        if (owner == null)
        {
          // FilterErrorMessage reads these two fields to replace the script engine's message with
          // a control or property message.
          _propertyError = ScriptErrors.MissingControlName;
        }
        else
        {
          _propertyError = ScriptErrors.MissingPropertyName;
        }
        _missingControlName = name;
        // The exception comes back out of the script engine as the error text shown in
        // DoScriptAction.
        throw new ArgumentException("Bad input argument");
      }
    }

    public Object GetProperty(string name)
    {
      Type t = null;
      string propName = null;
      FrameworkElement owner = null;
      GetPropertyNameAndOwner(name, out propName, out owner, out t);
      if ((owner != null) && (t != null) && !String.IsNullOrEmpty(propName))
      {
        PropertyInfo pInfo = t.GetProperty(propName);
        if (pInfo != null)
        {
          return pInfo.GetValue(owner, null);
        }
        else
        {
          //See if it is an attached property
          const BindingFlags bindingAttrs = BindingFlags.Public | BindingFlags.Static;
          FieldInfo fInfo = t.GetField(propName + "Property", bindingAttrs);
          if (fInfo != null)
          {
            //Return the attached property
            DependencyProperty attachedProp = (DependencyProperty)fInfo.GetValue(null);
            return owner.GetValue(attachedProp);
          }
        }
      }
      else
      {
        if (owner == null)
        {
          _propertyError = ScriptErrors.MissingControlName;
        }
        else
        {
          _propertyError = ScriptErrors.MissingPropertyName;
        }
        _missingControlName = name;
        throw new ArgumentException("Bad input argument");
      }

      return null;
    }

    public Object Color(string name)
    {
      PropertyInfo p = typeof(System.Windows.Media.Brushes).GetProperty(name, BindingFlags.Public | BindingFlags.Static);
      if (p != null)
      {
        return p.GetValue(null, null);
      }
      return System.Windows.Media.Brushes.Black;
    }

    public void StartAnimation(String name)
    {
      string animationName = name;
      FrameworkElement animationOwner = _currentElement;
      //Handle x.y
      if (name.Contains('.'))
      {
        string[] names = name.Split(new char[] { '.' });
        // Example: "Gauge1.Spin" takes the resource "Spin" from the element Gauge1 in the content.
        // A name without a dot uses the current element.
        animationOwner = _content.FindName(names[0]) as FrameworkElement;
        animationName = names[1];
      }
      Storyboard sb = animationOwner.Resources[animationName] as Storyboard;
      sb.Begin();
    }

    public void StopAnimation(String name)
    {
      string animationName = name;
      FrameworkElement animationOwner = _currentElement;
      //Handle x.y
      if (name.Contains('.'))
      {
        string[] names = name.Split(new char[] { '.' });
        animationOwner = _content.FindName(names[0]) as FrameworkElement;
        animationName = names[1];
      }
      Storyboard sb = animationOwner.Resources[animationName] as Storyboard;
      sb.Stop();
    }

    private void RunAnimation(PanelEventTableEntry evtInfo)
    {
      if (!string.IsNullOrEmpty(evtInfo.EventAnimationActionInfo.AnimationName))
      {
        Storyboard controlStoryboard = null;
        Storyboard labelStoryboard = null;
        FindStoryboard(evtInfo.EventAnimationActionInfo, ref controlStoryboard, ref labelStoryboard);
        if (controlStoryboard != null)
        {
          if (evtInfo.EventAnimationActionInfo.AnimOp == AnimationOperation.Start)
          {
            controlStoryboard.Begin();
            if (labelStoryboard != null)
            {
              labelStoryboard.Begin();
            }
          }
          else if (evtInfo.EventAnimationActionInfo.AnimOp == AnimationOperation.Stop)
          {
            controlStoryboard.Stop();
            if (labelStoryboard != null)
            {
              labelStoryboard.Stop();
            }
          }
          else
          {
            throw new ArgumentException(("Unknown animation operation"));

          }
        }
      }
    }

    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
    public void OnPanelLoaded(Object sender, RoutedEventArgs e)
    {
      if (_runningVI != null)
      {
        _runningVI.ExecutionStopped += new EventHandler<ExecutionStoppedEventArgs>(VIExecutionStopped);
      }
      foreach (PropertyChangedNotifier notifier in _propertyNotifiers)
      {
        notifier.Enabled = true;
      }
      //I need to look for certain events and need to dispatch these calls
      Root.Dispatcher.BeginInvoke(delegate()
        {
          //Loop through all the events looking for "Loaded"
          foreach (PanelEventTableKey k in this.EventTable.Keys)
          {
            if (k.KeyType == EventInfoEventType.Loaded)
            {
              FrameworkElement fe = this._content.FindName(k.KeyName) as FrameworkElement;
              if (fe != null)
              {
                DoEventAction(fe, EventInfoEventType.Loaded, string.Empty);
              }
            }
          }
        });
    }

    private void AddPropertyChangedNotifier(FrameworkElement f, string propertyName)
    {
      PropertyChangedNotifier notifier = new PropertyChangedNotifier(this, f, propertyName);
      _propertyNotifiers.Add(notifier);
    }

    public void PropertyChanged(FrameworkElement element, string propertyName)
    {
      DoEventAction(element, EventInfoEventType.PropertyChanged, propertyName);
    }

    /// <summary>
    /// Called to escape some specific characters used in the panel XAML.  These characters cause problems like when you launch a window
    /// using the same URL but where the get paramters change.
    /// </summary>
    /// <param name="expression">expression to escape</param>
    /// <returns>escaped expression</returns>
    static public String XamlEscapeChars(string expression)
    {
      String escapedString = string.Empty;
      if (expression != null)
      {
        // Example: "a b\n" becomes "a$sp;b$nl;". XamlUnescapeChars reverses these tokens.
        escapedString = expression.Replace("\n", "$nl;").Replace("\r", "$cr;").Replace(" ", "$sp;").Replace("\t", "$ta;");
        //I put this in because there was a bug in .Net 3.5 that wasn't fixed until .net 4
        //On the xaml side {} was an illegal character and therefore you couldn't copy and paste. 
        //I added this code as it seem to cause no issues with using the new syntax.
        //Adding this to only certain expression that contained "{" or "}" made this work without breaking other scripts
        //however scripts saved in the interum cause load errors
        if (escapedString.Contains("{") || escapedString.Contains("}"))
        {
          // The "{}" prefix keeps XAML from reading a leading brace as markup; XamlUnescapeChars
          // removes it.
          escapedString = "{}" + escapedString;
        }
      }
      return escapedString;
    }
    /// <summary>
    /// Called to unescape a XAML string to get back to original characters.  See <see cref="XamlEscapeChars(String)"/>
    /// </summary>
    /// <param name="expression">expression to unescape</param>
    /// <returns>unescaped string</returns>
    static public String XamlUnescapeChars(string expression)
    {
      String unescapedString = string.Empty;
      if (expression != null)
      {
        unescapedString = expression.Replace("$nl;", "\n").Replace("$cr;", "\r").Replace("$sp;", " ").Replace("$ta;", "\t");
        //I put this in because there was a bug in .Net 3.5 that wasn't fixed until .net 4
        //On the xaml side {} was an illegal character and therefore you couldn't copy and paste. 
        //I added this code as it seem to cause no issues with using the new syntax.
        //Adding this to only certain expression that contained "{" or "}" made this work without breaking other scripts
        //however scripts saved in the interum cause load errors
        if (unescapedString.StartsWith("{}", StringComparison.Ordinal))
        {
          // Only one leading "{}" is removed, matching the single prefix added by XamlEscapeChars.
          unescapedString = unescapedString.Substring(2);
        }
      }
      return unescapedString;
    }
  }
}
