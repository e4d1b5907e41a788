/*
 * Reads the attributes that tie a compiled VI method to its front-panel xaml, its data-context
 * type and its caller method. Each lookup requires exactly one attribute of its kind on the method
 * and throws ExecutionException otherwise. Type names in the attributes are resolved within the
 * method's own assembly.
 */
using System;
using System.IO;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    static class VIHelper
    {
        public static string GetPanelXaml(System.Reflection.MethodInfo methodInfo)
        {
            object[] attrs = methodInfo.GetCustomAttributes(typeof(PanelXamlAttribute), false);

            if (attrs == null || attrs.Length != 1)
                throw new ExecutionException("VI Assembly not well formed.  Unable to get the VI caller attribute from the VI.");

            PanelXamlAttribute panelInfo = (PanelXamlAttribute)attrs[0];

            // When IsResource is set, Xaml names a manifest resource in the declaring type's
            // assembly, and that stream is read to the end as text.
            if (panelInfo.IsResource)
            {
                Stream stream = methodInfo.DeclaringType.Assembly.GetManifestResourceStream(panelInfo.Xaml);
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            else
            {
                return panelInfo.Xaml;
            }
        }

        public static Type GetDataContextType(System.Reflection.MethodInfo methodInfo)
        {
            object[] attrs = methodInfo.GetCustomAttributes(typeof(DataContextAttribute), false);

            if (attrs == null || attrs.Length != 1)
                throw new ExecutionException("VI Assembly not well formed.  Unable to get the VI caller attribute from the VI.");

            DataContextAttribute info = (DataContextAttribute)attrs[0];
            // Assembly.GetType returns null if the name is not found.
            return methodInfo.Module.Assembly.GetType(info.DataContextType);
        }

        public static System.Reflection.MethodInfo GetVICaller(System.Reflection.MethodInfo methodInfo)
        {
            object[] attrs = methodInfo.GetCustomAttributes(typeof(VICallerAttribute), false);

            if (attrs == null || attrs.Length != 1)
                throw new ExecutionException("VI Assembly not well formed.  Unable to get the VI caller attribute from the VI.");

            VICallerAttribute info = (VICallerAttribute)attrs[0];
            Type viCallerType = methodInfo.Module.Assembly.GetType(info.VIType);

            // GetMethod finds only public methods, returns null when none match, and throws
            // AmbiguousMatchException when the name is overloaded.
            return viCallerType.GetMethod(info.MethodName);
        }
    }
}
