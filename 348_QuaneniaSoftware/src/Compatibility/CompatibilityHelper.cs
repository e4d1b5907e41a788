/*
 * Wraps WPF threading, binding, input, geometry and reflection calls in static helpers that keep
 * no state, so they can be called in any order. Most methods pass straight through to the
 * framework. A few add behavior of their own. The dispatcher helpers choose between running a
 * delegate at once and queuing it on the object's thread. CreateBinding accepts either a path
 * string or a property object. GetType searches the loaded assemblies by name prefix before it
 * falls back to Type.GetType.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
namespace QuaneniaSoftware.Compatibility {
   internal static class CompatibilityHelper {
      public const double MaxElementWidth = 1000000;
      /// <summary>
      /// Always queues the delegate, even when the caller is already on the object's thread, so it
      /// runs later at Normal priority and this method returns at once.
      /// </summary>
      public static void BeginInvoke<T>(DependencyObject obj, Action<T> codeToInvoke, T arg) {
         if (obj == null) throw new ArgumentNullException("obj");
         if (codeToInvoke == null) throw new ArgumentNullException("codeToInvoke");
         obj.Dispatcher.BeginInvoke(DispatcherPriority.Normal, codeToInvoke, arg);
      }
      /// <summary>
      /// Does nothing when the element is null, unlike the focus checks below, which throw.
      /// </summary>
      public static void BringIntoView(FrameworkElement frameworkElement) {
         if (frameworkElement != null) frameworkElement.BringIntoView();
      }
      /// <summary>
      /// Runs the delegate at once on the owning thread. From any other thread it is queued, so the
      /// caller cannot count on it having run when this returns.
      /// </summary>
      public static void CheckAccessAndBeginInvoke<T>(DependencyObject obj, Action<T> codeToInvoke, T arg) {
         if (obj == null) throw new ArgumentNullException("obj");
         if (codeToInvoke == null) throw new ArgumentNullException("codeToInvoke");
         if (obj.CheckAccess()) {
            codeToInvoke(arg);
         } else {
            obj.Dispatcher.BeginInvoke(DispatcherPriority.Normal, codeToInvoke, arg);
         }
      }
      /// <summary>
      /// Same as the method above, except that from another thread the caller blocks until the
      /// dispatcher has run the delegate.
      /// </summary>
      public static void CheckAccessAndInvoke<T>(DependencyObject obj, Action<T> codeToInvoke, T arg) {
         if (obj == null) throw new ArgumentNullException("obj");
         if (codeToInvoke == null) throw new ArgumentNullException("codeToInvoke");
         if (obj.CheckAccess()) {
            codeToInvoke(arg);
         } else {
            obj.Dispatcher.Invoke(DispatcherPriority.Normal, codeToInvoke, arg);
         }
      }
      /// <summary>
      /// A string dp becomes the path. Any other non-null object, such as a DependencyProperty, is
      /// wrapped in a PropertyPath. A null dp leaves the path empty, which binds to the source
      /// itself.
      /// </summary>
      public static Binding CreateBinding(object source, object dp, BindingMode mode, IValueConverter converter) {
         var binding = new Binding();
         var path = dp as string;
         if (path != null) binding = new Binding(path);
         else {
            binding = new Binding();
            if (dp != null) binding.Path = new PropertyPath(dp);
         }
         binding.Source = source;
         binding.Mode = mode;
         binding.Converter = converter;
         return binding;
      }
      /// <summary>
      /// A null color gives a null brush. The brush is frozen, which makes it read-only and usable
      /// from other threads.
      /// </summary>
      public static SolidColorBrush CreateSolidColorBrush(Color? color) {
         if (!color.HasValue) return null;
         var result = new SolidColorBrush(color.Value);
         result.Freeze();
         return result;
      }
      public static T[] FindAll<T>(T[] array, Predicate<T> match) {
         return Array.FindAll(array, match);
      }
      public static Assembly[] GetAppDomainAssemblies() {
         return AppDomain.CurrentDomain.GetAssemblies();
      }
      public static Array GetEnumValues(Type enumType) {
         return Enum.GetValues(enumType);
      }
      public static object GetFocusedElement() {
         return Keyboard.FocusedElement;
      }
      /// <summary>
      /// For "Ns.Type, MyAsm" the type name is "Ns.Type" and the prefix is "MyAsm,", so an assembly
      /// named "MyAsmExtra" does not match. The first loaded assembly whose full name starts with
      /// the prefix decides the result, which is null if that assembly lacks the type. Type.GetType
      /// runs only when no loaded assembly matches, and a name with no comma returns null.
      /// </summary>
      public static Type GetType(string fullTypeName) {
         var index = fullTypeName.IndexOf(',');
         if (index == -1) return null;
         var typeName = fullTypeName.Substring(0, index).Trim();
         var assemblyName = fullTypeName.Substring(index + 1).Trim();
         if (assemblyName.IndexOf(',') == -1) assemblyName += ",";
         foreach (var assembly in System.AppDomain.CurrentDomain.GetAssemblies()) {
            if (assembly.FullName.StartsWith(assemblyName, StringComparison.OrdinalIgnoreCase))
               return assembly.GetType(typeName, false, true);
         }
         return Type.GetType(fullTypeName, false, true);
      }
      public static Rect IntersectRect(Rect rect1, Rect rect2) {
         return Rect.Intersect(rect1, rect2);
      }
      public static bool IsKeyboardFocused(UIElement element) {
         if (element == null) throw new ArgumentNullException("element");
         return element.IsKeyboardFocused;
      }
      public static bool IsKeyboardFocusWithin(UIElement element) {
         if (element == null) throw new ArgumentNullException("element");
         return element.IsKeyboardFocusWithin;
      }
      public static bool IsLowSurrogate(char ch) {
         return Char.IsLowSurrogate(ch);
      }
      public static double MinimumHorizontalDragDistance {
         get { return SystemParameters.MinimumHorizontalDragDistance; }
      }
      public static double MinimumVerticalDragDistance {
         get { return SystemParameters.MinimumVerticalDragDistance; }
      }
      public static ModifierKeys ModifierKeys {
         get { return Keyboard.Modifiers; }
      }
      public static int MouseDoubleClickTime {
         get { return 500; }
      }
      /// <summary>
      /// Uses the system hover time but never less than 300 ms: a system value of 100 gives 300,
      /// and 400 stays 400.
      /// </summary>
      public static int MouseHoverTime {
         get { return Math.Max(300, (int)SystemParameters.MouseHoverTime.TotalMilliseconds); }
      }
      /// <summary>
      /// One notch of a standard mouse wheel reports a delta of 120.
      /// </summary>
      public static int MouseWheelDeltaForOneLine {
         get { return 120; }
      }
      /// <summary>
      /// Geometry.Parse reads path markup and throws on text it cannot parse.
      /// </summary>
      public static Path ParsePathGeometry(string data) {
         var path = new Path();
         path.Data = Geometry.Parse(data);
         return path;
      }
      public static void SetCursor(FrameworkElement element, Cursor cursor) {
         if (element != null) element.Cursor = cursor;
      }
      public static GeneralTransform TransformToAncestor(Visual source, Visual ancestor) {
         return source.TransformToAncestor(ancestor);
      }
      public static GeneralTransform TransformToDescendant(Visual source, Visual descendant) {
         return source.TransformToDescendant(descendant);
      }
      public static int WheelScrollLines {
         get { return SystemParameters.WheelScrollLines; }
      }
   }
}
