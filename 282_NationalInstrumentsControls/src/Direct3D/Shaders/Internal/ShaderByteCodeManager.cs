/*
 * Finds compiled shaders embedded as .cso resources in this assembly and groups them into vertex,
 * geometry and pixel stages for each drawing style. A caller's group name, optional element type
 * and polar flag form a key, such as Intensity.Single, into a fixed table of stage names. Each
 * stage name maps to a resource path and is loaded into bytes on first use. All three lookups are
 * built lazily per thread and never cleared, so each thread pays its own first-load cost but needs
 * no locking.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using SharpDX;
using SharpDX.D3DCompiler;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal static class ShaderByteCodeManager
    {
        /// <summary>
        /// Base group names for TryGetShaderByteCode, optionally combined with a type name and the
        /// Polar suffix.
        /// </summary>
        internal static readonly string Bar = LocalizationHelpers.NotLocalized("Bar");
        internal static readonly string Intensity = LocalizationHelpers.NotLocalized("Intensity");
        internal static readonly string NoGeometry = LocalizationHelpers.NotLocalized("NoGeometryShading");
        internal static readonly string PointChannel = LocalizationHelpers.NotLocalized("PointChannel");
        internal static readonly string PointSample = LocalizationHelpers.NotLocalized("PointSample");
        internal static readonly string PatternedLine = LocalizationHelpers.NotLocalized("PatternedLine");
        internal static readonly string ThickLine = LocalizationHelpers.NotLocalized("ThickLine");
        internal static readonly string Fallback = LocalizationHelpers.NotLocalized("Fallback");
        internal static readonly string PhosphorAging = LocalizationHelpers.NotLocalized("PhosphorAging");
        internal static readonly string PhosphorColoring = LocalizationHelpers.NotLocalized("PhosphorColoring");

        private const string PolarGroupSuffix = "Polar";
        /// <summary>
        /// These two pixel shaders are loaded by name, outside any group.
        /// </summary>
        private const string PhosphorPixelShaderName = "ps_color_phosphor_zindex_filter";
        private const string ChannelPhosphorPixelShaderName = "ps_color_channel_point_phosphor_zindex_filter";

        private struct ShaderNamesGroup
        {
            public string Vertex { get; }

            public string Geometry { get; }

            public string Pixel { get; }

            public ShaderNamesGroup(string vertex, string geometry, string pixel)
            {
                Vertex = vertex;
                Geometry = geometry;
                Pixel = pixel;
            }

            [Conditional("DEBUG")]
            private static void DebugValidate(string expectedPrefix, string shaderName)
            {
            }
        }

        /// <summary>
        /// These ThreadStatic fields have no initializer because one would run only for the first
        /// thread; the properties below create each dictionary on first access instead.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<string, string> _shaderResourceNames;
        [ThreadStatic]
        private static Dictionary<string, ShaderNamesGroup> _shaderNamesGroups;
        [ThreadStatic]
        private static Dictionary<string, byte[]> _individualShaderByteCode;

        public static bool TryGetShaderByteCode(string groupName, Type type, bool isPolar, out ShaderByteCodeGroup group)
        {
            var shaderName = GetShaderName(groupName, type, isPolar);
            // Combinations absent from the table, such as a polar Bar, a polar Intensity or
            // Intensity with double, return false instead of throwing.
            if (!ShaderNamesGroups.TryGetValue(shaderName, out var namesGroup))
            {
                group = default(ShaderByteCodeGroup);
                return false;
            }
            // Building the group loads any stage bytes not yet cached on this thread.
            group = GetShaderByteCodeGroup(namesGroup);
            return true;
        }

        public static ShaderByteCode GetPhosphorPixelShader()
        {
            return GetShaderByteCode(PhosphorPixelShaderName);
        }

        public static ShaderByteCode GetChannelPhosphorPixelShader()
        {
            return GetShaderByteCode(ChannelPhosphorPixelShaderName);
        }

        private static Dictionary<string, string> ShaderResourceNames { get { return _shaderResourceNames ?? (_shaderResourceNames = PopulateShaderResourceNames()); } }
        private static Dictionary<string, ShaderNamesGroup> ShaderNamesGroups { get { return _shaderNamesGroups ?? (_shaderNamesGroups = GetAllShaderNamesGroups()); } }
        private static Dictionary<string, byte[]> IndividualShaderByteCode { get { return _individualShaderByteCode ?? (_individualShaderByteCode = new Dictionary<string, byte[]>()); } }

        private static string GetShaderName(string baseName, Type type, bool isPolar)
        {
            var result = GetTypedName(baseName, type);
            // For example, Intensity with float and isPolar true gives Intensity.SinglePolar,
            // since the CLR name of float is Single.
            return !isPolar ? result : (result + PolarGroupSuffix);
        }

        private static ShaderByteCodeGroup GetShaderByteCodeGroup(ShaderNamesGroup namesGroup)
        {
            var vertex = GetShaderByteCode(namesGroup.Vertex);
            var geometry = GetShaderByteCode(namesGroup.Geometry);
            var pixel = GetShaderByteCode(namesGroup.Pixel);
            return new ShaderByteCodeGroup(vertex, geometry, pixel);
        }

        private static ShaderByteCode GetShaderByteCode(string shaderName)
        {
            // Groups leave unused stages null, and those stages become Empty code instead of
            // triggering a resource lookup.
            if (string.IsNullOrEmpty(shaderName))
            {
                return ShaderByteCode.Empty;
            }

            byte[] code;
            if (!IndividualShaderByteCode.TryGetValue(shaderName, out code))
            {
                var assembly = typeof(ShaderByteCodeManager).Assembly;
                // A name with no matching .cso resource throws KeyNotFoundException here, and
                // bytes are cached only after a successful load.
                var path = ShaderResourceNames[shaderName];
                using (var stream = assembly.GetManifestResourceStream(path))
                {
                    code = (byte[])ShaderBytecode.FromStream(stream);
                    IndividualShaderByteCode[shaderName] = code;
                }
            }
            return new ShaderByteCode(shaderName, code);
        }

        private static string GetTypedName(string name, Type type)
        {
            // A null type leaves the name unchanged; otherwise the type's short name is appended
            // after a dot, as in ps_intensity.Int32.
            return type != null
                ? "{0}.{1}".FormatWithCurrentCulture(name, type.Name)
                : name;
        }

        private static Dictionary<string, string> PopulateShaderResourceNames()
        {
            // ToDictionary throws if two resources reduce to the same shader name.
            return typeof(ShaderByteCodeManager).Assembly.GetManifestResourceNames()
                .Where(name => name.OrdinalEndsWith(".cso", false))
                .ToDictionary(GetShaderNameFromResourcePath, path => path);
        }

        private static string GetShaderNameFromResourcePath(string path)
        {
            // Steps back one character from the last s_ to keep the stage letter, and drops the
            // four-character .cso suffix: a path ending in .vs_clip.cso yields vs_clip. Shader
            // names must therefore not contain s_ after their prefix, or the cut starts too late.
            var start = path.LastIndexOf("s_", StringComparison.Ordinal) - 1;
            var length = path.Length - 4 - start;
            return path.Substring(start, length);
        }

        private static Dictionary<string, ShaderNamesGroup> GetAllShaderNamesGroups()
        {
            // Add throws on a duplicate key, so each group name can appear only once.
            var groups = new Dictionary<string, ShaderNamesGroup>();
            // Null entries give an Empty ShaderByteCode for that stage.
            groups.Add(Fallback, new ShaderNamesGroup("vs_clip", null, "ps_color"));
            groups.Add(Fallback + PolarGroupSuffix, new ShaderNamesGroup("vs_clip_polar", null, "ps_color"));
            groups.Add(NoGeometry, new ShaderNamesGroup(null, null, null));
            groups.Add(NoGeometry + PolarGroupSuffix, new ShaderNamesGroup(null, null, null));
            groups.Add(ThickLine, new ShaderNamesGroup(null, "gs_thick_line", null));
            groups.Add(ThickLine + PolarGroupSuffix, new ShaderNamesGroup(null, "gs_thick_line", null));
            groups.Add(PatternedLine, new ShaderNamesGroup("vs_line_pattern", "gs_line_pattern", "ps_line_pattern"));
            groups.Add(PatternedLine + PolarGroupSuffix, new ShaderNamesGroup("vs_line_pattern", "gs_line_pattern_polar", "ps_line_pattern"));
            groups.Add(PointChannel, new ShaderNamesGroup("vs_point", "gs_point", "ps_point_channel"));
            groups.Add(PointChannel + PolarGroupSuffix, new ShaderNamesGroup("vs_point_polar", "gs_point", "ps_point_channel"));
            groups.Add(PointSample, new ShaderNamesGroup("vs_point", "gs_point", "ps_point_sample"));
            groups.Add(PointSample + PolarGroupSuffix, new ShaderNamesGroup("vs_point_polar", "gs_point", "ps_point_sample"));
            groups.Add(Bar, new ShaderNamesGroup(null, "gs_bar", null));
            // Adds one Intensity group for each SupportedFormats key, seven in all. For example,
            // Intensity.Int16 uses vs_intensity and ps_intensity.Int16, and double has no group.
            foreach (var format in CpuWritableShaderTextureBase.SupportedFormats.Keys)
            {
                groups.Add(GetTypedName(Intensity, format), new ShaderNamesGroup("vs_intensity", null, GetTypedName("ps_intensity", format)));
            }

            groups.Add(PhosphorAging, new ShaderNamesGroup("vs_phosphor_texture", null, "ps_phosphor_aging"));
            groups.Add(PhosphorAging + PolarGroupSuffix, new ShaderNamesGroup("vs_phosphor_texture", null, "ps_phosphor_aging"));
            groups.Add(PhosphorColoring, new ShaderNamesGroup("vs_phosphor_texture", null, "ps_phosphor_coloring"));
            groups.Add(PhosphorColoring + PolarGroupSuffix, new ShaderNamesGroup("vs_phosphor_texture", null, "ps_phosphor_coloring"));

            return groups;
        }
    }
}
