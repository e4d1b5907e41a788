using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the information a product declares about itself (230's product information,
    // exported with ExportProductInformation), from which its start (230's Main, 021's conversion start) and the
    // conversion tools (133) take the start information and the product's exe.

    /// <summary>The information a product declares about itself.</summary>
    public abstract class ProductInformation
    {
        /// <summary>Creates the start information of the product.</summary>
        /// <returns>The start information.</returns>
        public abstract StartupInfo CreateStartupInfo();

        /// <summary>Gets the path of the product's exe: the process's entry assembly unless overridden.</summary>
        public virtual string ExeName => Assembly.GetEntryAssembly()?.Location;
    }

    /// <summary>Exports a class as the product's <see cref="ProductInformation"/>.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportProductInformationAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportProductInformationAttribute"/> class.</summary>
        public ExportProductInformationAttribute()
            : base(typeof(ProductInformation))
        {
        }
    }

    /// <summary>Finds the product information of the running product.</summary>
    public static class ProductInformationSupport
    {
        /// <summary>
        /// Gets the product information declared (<see cref="ExportProductInformationAttribute"/>) in the assemblies the
        /// process has loaded, the entry assembly's first; null where none declares one.
        /// </summary>
        /// <returns>A new instance of the product information, or null.</returns>
        public static ProductInformation GetProductInformation()
        {
            var entry = Assembly.GetEntryAssembly();
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .OrderBy(assembly => assembly == entry ? 0 : 1)
                .Where(assembly => !assembly.IsDynamic)
                .SelectMany(GetLoadableTypes)
                .FirstOrDefault(IsProductInformation);
            return type != null ? (ProductInformation)Activator.CreateInstance(type) : null;
        }

        private static bool IsProductInformation(Type candidate)
        {
            try
            {
                return !candidate.IsAbstract && typeof(ProductInformation).IsAssignableFrom(candidate)
                    && candidate.IsDefined(typeof(ExportProductInformationAttribute), false);
            }
            catch (TypeLoadException)
            {
                // A type whose base can't be set up (a framework assembly this runtime lacks) declares no product.
                return false;
            }
        }

        private static Type[] GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null).ToArray();
            }
        }
    }
}
