using System;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.UsiDotNetApi
{
    /// <summary>
    /// USI data plug-in.
    /// </summary>
    internal class UsiDataPlugin
    {
        #region Fields

        /// <summary>
        /// Name of the USI data plug-in.
        /// </summary>
        private readonly String _name;
        private readonly String _description;
        private readonly List<String> _extensions;

        #endregion

        #region Instance Constructors

        /// <summary>
        /// Extensions are copied into a new list. The Extensions property returns that list itself,
        /// so caller changes persist in this instance.
        /// </summary>
        internal UsiDataPlugin(TELRAVIK.USI.DataPlugin dataPlugin)
        {
            _name = dataPlugin.name;
            _description = dataPlugin.description;
            _extensions = new List<String>();
            foreach (string plugin in dataPlugin.extensions)
            {
                _extensions.Add(plugin);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// File extensions handled by the USI data plug-in.
        /// </summary>
        public List<String> Extensions => _extensions;

        public string Description => _description;

        public string Name => _name;
        #endregion
    }
}
