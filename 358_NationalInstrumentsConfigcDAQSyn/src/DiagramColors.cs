/*
 * Maps each connection status to the solid brush that strokes connection lines: green for
 * connected, orange for unknown and black for disconnected. The named properties and GetBrush all
 * read this one table.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace NationalInstruments.Config.cDAQSync
{
    public class DiagramColors
    {
        /// <summary>
        /// Each status has one brush instance, so every caller and every path drawn with that
        /// status share the same object.
        /// </summary>
        private Dictionary<ConnectionStatus, SolidColorBrush> _connectionColors = new Dictionary<ConnectionStatus, SolidColorBrush>
        {
            //Green
            {ConnectionStatus.Connected, new SolidColorBrush(Color.FromArgb(255, (byte)6, (byte)163, (byte)73))},

            //Orange
            {ConnectionStatus.Unknown, new SolidColorBrush(Color.FromArgb(255, (byte)240, (byte)107, (byte)9))},

            //Black
            {ConnectionStatus.Disconnected, new SolidColorBrush(Color.FromArgb(255, (byte)0, (byte)0, (byte)0))}
        };

        public Brush Connected
        {
            get { return _connectionColors[ConnectionStatus.Connected]; }
        }
        
        public Brush Disconnected
        {
            get { return _connectionColors[ConnectionStatus.Disconnected]; }
        }

        public Brush Unknown
        {
            get { return _connectionColors[ConnectionStatus.Unknown]; }
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for any status other than the three
        /// keys in the table.
        /// </summary>
        public Brush GetBrush(ConnectionStatus connectionStatus)
        {
            return _connectionColors[connectionStatus];
        }
    }
}
