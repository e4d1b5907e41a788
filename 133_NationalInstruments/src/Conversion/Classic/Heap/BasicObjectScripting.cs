/*
 * Generates C# source text that rebuilds a heap object graph, for tests and debugging.
 * ScriptSingleObject walks an object's tagged properties by reflection and writes simple values
 * inside an object initializer. Nested class-ID objects and lists that cannot be written inline
 * are deferred to statements after the initializer, with a recursive call for each one not yet
 * named. TryScriptInlineValue turns primitives, strings, enums and a few drawing and version types
 * into literal expressions. A name map shared through the recursion keeps each object scripted
 * once per top-level call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using System.Globalization;

namespace NationalInstruments.Conversion.Classic.Heap
{
	/// <summary>
	/// Code to support scripting of heap objects
	/// </summary>
	/// <remarks>
	/// For conformance tests and debugging, it is helpful to be able to generate a code that
	/// pre-initiailizes a set of heap objects.
	/// </remarks>
	public static class BasicObjectScripting
	{
		/// <summary>
		/// Return C# code to create and initialize an object.
		/// </summary>
		/// <param name="obj">basic object to script</param>
		/// <returns>code that script the object</returns>
		public static string ScriptSingleObject(BasicObject obj)
		{
			string variableName;
			// A new name map per call means objects from an earlier call are scripted again, while
			// the static counter keeps variable names distinct across calls.
			return ScriptSingleObject(obj, new Dictionary<object, string>(), out variableName);
		}

		private static string ScriptSingleObject(object obj, Dictionary<object, string> objectNames, out string variableName)
		{
			StringBuilder sb = new StringBuilder();

			Type type = obj.GetType();
			var varName = type.Name.ToCharArray();
			varName[0] = varName[0].PlatformToLower();
			// The name is the type name with a lowercased first letter plus a running number, e.g.
			// type ExpressionInfo with the counter at 3 gives expressionInfo3, and the counter
			// then becomes 4.
			variableName = new string(varName) + _objId++;
			// Registering the name before visiting members lets a member that points back to this
			// object reuse the name instead of recursing without end.
			objectNames[obj] = variableName;

			// declare
			sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0} {1} = new {0}", type.Name, variableName));
			sb.AppendLine("{");

			// Objects and lists that need their own statements are collected here, because new
			// variable declarations cannot appear inside the object initializer.
			var pendingMembers = new List<Tuple<string, object>>();
			var pendingLists = new List<Tuple<string, System.Collections.IList>>();

			var basicObject = obj as BasicObject;
			if (basicObject != null)
			{
				// UniqueID is written for every BasicObject, ahead of the tagged properties.
				sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "    {0} = {1},", "UniqueID", basicObject.UniqueID));
			}

			foreach (var propertyInfo in ReflectionHelpers.GetPropertiesForType(type))
			{
				// Only properties carrying a HeapTagNameAttribute are scripted; all others are
				// left out of the generated initializer.
				if (ReflectionHelpers.GetAttributesForProperty<HeapTagNameAttribute>(propertyInfo).Any())
				{
					var val = propertyInfo.GetValue(obj);
					// A null value is typed as object, so it fails both branches below and
					// IsDefaultOfType then leaves it out of the script.
					var varType = val == null ? typeof(object) : val.GetType();
                    if (ReflectionHelpers.GetAttributesForType<ClassIDAttribute>(varType).Any())
                    {
                        string name;
                        // An object already named in this run is referenced by its variable;
                        // otherwise it is scripted later, after this initializer closes.
                        if (objectNames.TryGetValue(val, out name))
                        {
                            sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "    {0} = {1},", propertyInfo.Name, name));
                        }
                        else
                        {
                            pendingMembers.Add(new Tuple<string, object>(propertyInfo.Name, val));
                        }
                    }
					else if (varType.IsGenericType && varType.GetGenericTypeDefinition() == typeof(List<>))
					{
						System.Collections.IList items = (System.Collections.IList)val;
						// Empty lists produce no output at all.
						if (items.Count > 0)
						{
                            string v;
                            // The first item alone decides whether the whole list is written
                            // inline, e.g. a List<int> holding 1 and 2 becomes new List<Int32>() {
                            // 1, 2 }, since the element type's Name is used.
                            if (TryScriptInlineValue(items[0], out v))
                            {
                                // list of simple values
                                Type elementType = varType.GetGenericArguments()[0];
                                var elementList = string.Join(", ", items.Cast<object>().Select(o =>
                                    {
                                        TryScriptInlineValue(o, out v);
                                        return v;
                                    }));
                                sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "    {0} = new List<{1}>() {{ {2} }},", propertyInfo.Name, elementType.Name, elementList));
                            }
                            else
                            {
                                // A list that is not written inline is queued for Add calls after
                                // the initializer.
                                pendingLists.Add(new Tuple<string, System.Collections.IList>(propertyInfo.Name, items));
                            }
                        }
					}
					else if (!IsDefaultOfType(val))
					{
						// Values equal to their type's default, such as 0, false or a zeroed
						// struct, were filtered out by the condition above; only other values
						// reach here.
						string inline;
						if (TryScriptInlineValue(propertyInfo.GetValue(obj), out inline))
						{
							sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "    {0} = {1},", propertyInfo.Name, inline));
						}
						else if(propertyInfo.PropertyType.Name == "BaseType")
						{
							// If we have a BaseType member variable, then print its Fullname as we dont have specific conversion for BaseType.
							inline = string.Format(CultureInfo.CurrentCulture, "new {0}()", val.GetType().FullName);
							sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "    {0} = {1},", propertyInfo.Name, inline));
						}
						else
						{
							// A value with no literal form becomes a commented-out line naming its
							// type, so the generated code still compiles and shows what was left
							// out.
							sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "    // {0} = {1} (unsupported type),", propertyInfo.Name, varType.Name));
						}
					}
				}
			}
			sb.AppendLine("};");

			// Deferred objects are scripted in full before the assignment that uses their
			// variable; the lookup is repeated because an earlier deferred object may already have
			// scripted this one.
			foreach (var simpleProperty in pendingMembers)
			{
				string pendingVarName;
				if (!objectNames.TryGetValue(simpleProperty.Item2, out pendingVarName))
				{
					sb.Append(ScriptSingleObject(simpleProperty.Item2, objectNames, out pendingVarName));
				}
				sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0}.{1} = {2};", variableName, simpleProperty.Item1, pendingVarName));
			}

			foreach (var pendingList in pendingLists)
			{
				foreach (var item in pendingList.Item2)
				{
					// Generate inline value .Add() calls
					string inline;
					// Each list item becomes an Add call using a literal if it has one, otherwise
					// an existing variable, otherwise a freshly scripted object.
					if (!TryScriptInlineValue(item, out inline))
					{
						if (!objectNames.TryGetValue(item, out inline))
						{
							sb.AppendLine(ScriptSingleObject(item, objectNames, out inline));
						}
					}
					sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "{0}.{1}.Add({2});", variableName, pendingList.Item1, inline));
				}
			}

			return sb.ToString();
		}

		private static string EscapeStringLiteral(string text)
		{
			var result = new StringBuilder("\"");
			foreach (char c in text)
			{
				switch (c)
				{
					case '\\': result.Append("\\\\"); break;
					case '"': result.Append("\\\""); break;
					case '\n': result.Append("\\n"); break;
					case '\r': result.Append("\\r"); break;
					case '\t': result.Append("\\t"); break;
					case '\0': result.Append("\\0"); break;
					default:
						if (char.IsControl(c) || c == '\u2028' || c == '\u2029')
						{
							result.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
						}
						else
						{
							result.Append(c);
						}
						break;
				}
			}
			return result.Append('"').ToString();
		}

		/// <summary>
		/// Null counts as default; a value type is compared with a newly created default instance,
		/// so a Point at 0,0 is default; a non-null reference type is never default.
		/// </summary>
		private static bool IsDefaultOfType(object value)
		{
			if (value == null)
			{
				return true;
			}

			// Note: we can't compare specific field - this is a ValueType to ValueType comparison; there's nothing
			// to restrict the Obj1 fields.
			return value.GetType().IsValueType && Activator.CreateInstance(value.GetType()).Equals(value);
		}

		/// <summary>
		/// Returns false with a null result for any type not listed, which the callers turn into a
		/// variable, an Add of a scripted object or a commented-out line.
		/// </summary>
		private static bool TryScriptInlineValue(object value, out string scripted)
		{
			// bool is checked before the primitive branch so it prints as true or false rather
			// than True or False.
			if (value is bool)
			{
                scripted = value.ToString().ToLowerInvariant();
                return true;
            }
			else if (value.GetType().IsPrimitive) 
			{
				// Invariant culture keeps a period as the decimal separator, and floats get an f
				// suffix, e.g. a float 1.5 becomes 1.5f.
				scripted = Convert.ToString(value, CultureInfo.InvariantCulture) + (value is float ? "f" : string.Empty);
				return true;
			}
			else if (value is string)
			{
				scripted = EscapeStringLiteral((string)value);
				return true;
			}
			else if (value.GetType().IsEnum)
			{
				if (ReflectionHelpers.GetAttributesForType<FlagsAttribute>(value.GetType()).Any())
				{
					// Flags enums print as a combination, e.g. a value of an enum named Mode whose
					// ToString is Read, Write becomes Mode.Read | Mode.Write.
					scripted = string.Join(" | ", value.ToString().Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries)
						.Select(flag => value.GetType().Name + "." + flag));
				}
				else
				{
					scripted = value.GetType().Name + "." + value;
				}
				return true;
			}
			else if (value is System.Drawing.Color)
			{
				var color = (System.Drawing.Color)value;
				scripted = string.Format(CultureInfo.CurrentCulture, "System.Drawing.Color.FromArgb({0}, {1}, {2}, {3})", color.A, color.R, color.G, color.B);
				return true;
			}
			else if (value is System.Drawing.Rectangle)
			{
				var rectangle = (System.Drawing.Rectangle)value;
				scripted = string.Format(CultureInfo.CurrentCulture, "new System.Drawing.Rectangle({0}, {1}, {2}, {3})", rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
				return true;
			}
			else if (value is System.Drawing.Point)
			{
				var point = (System.Drawing.Point)value;
				scripted = string.Format(CultureInfo.CurrentCulture, "new System.Drawing.Point({0}, {1})", point.X, point.Y);
				return true;
			}
			else if (value is LabVIEWVersion)
			{
				var version = (LabVIEWVersion)value;
				scripted = string.Format(CultureInfo.CurrentCulture, "new NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.LabVIEWVersion({0}, {1}, {2}, ReleaseStage.{3}, {4})", version.Major, version.Minor, version.BugFix, version.Stage, version.Build);
				return true;
			}
			scripted = null;
			return false;
		}

		/// <summary>
		/// Shared counter for variable suffixes; it starts at 1 and only grows for the life of the
		/// process.
		/// </summary>
		static int _objId = 1;
	}
}
