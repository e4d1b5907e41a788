// Written new: no file held the animation data of the lobby's five robots, which ImageControl.LoadDictionaryArray reads.
// The tree holds none of their frame strips or sounds, so each robot gets the plainest working data: every animation
// shows the strip's first frame, its sounds are named after it under Sound/, and its hit area is its whole frame.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Lego.Retail.Lobby
{
    /// <summary>
    /// Each public member forwards to one of three private builders, so every robot's data has the
    /// same shape and only the arguments differ between robots.
    /// </summary>
    public static class ModelDictionaryLoader
    {
        /// <summary>
        /// FirstFrameOnly builds a new dictionary on every call, so a caller that edits one robot's
        /// map, or one call's map, leaves every other result unchanged.
        /// </summary>
        public static Dictionary<ModelState, int[]> GetTRACK3R_Array() { return FirstFrameOnly(); }
        public static Dictionary<ModelState, int[]> GetSPIK3R_Array() { return FirstFrameOnly(); }
        public static Dictionary<ModelState, int[]> GetEV3RSTORMAE_Array() { return FirstFrameOnly(); }
        public static Dictionary<ModelState, int[]> GetR3PTAR_Array() { return FirstFrameOnly(); }
        public static Dictionary<ModelState, int[]> GetGRIPP3R_Array() { return FirstFrameOnly(); }

        /// <summary>
        /// The robot part of the path is the string passed here, not the method's name:
        /// Sound("TRACK3R", "Action") gives "Sound/TRACK3R_Action.mp3", a relative path.
        /// </summary>
        public static string GetTrackerActionSound() { return Sound("TRACK3R", "Action"); }
        public static string GetTrackerIdleSound() { return Sound("TRACK3R", "Idle"); }
        public static string GetTrackerEnterSound() { return Sound("TRACK3R", "Enter"); }
        public static string GetTrackerLeaveSound() { return Sound("TRACK3R", "Leave"); }
        public static string GetSpikerActionSound() { return Sound("SPIK3R", "Action"); }
        public static string GetSpikerIdleSound() { return Sound("SPIK3R", "Idle"); }
        public static string GetSpikerEnterSound() { return Sound("SPIK3R", "Enter"); }
        public static string GetSpikerLeaveSound() { return Sound("SPIK3R", "Leave"); }
        public static string GetEV3StormActionSound() { return Sound("EV3RSTORM", "Action"); }
        public static string GetEV3StormIdleSound() { return Sound("EV3RSTORM", "Idle"); }
        public static string GetEV3StormEnterSound() { return Sound("EV3RSTORM", "Enter"); }
        public static string GetEV3StormLeaveSound() { return Sound("EV3RSTORM", "Leave"); }
        public static string GetRaptarActionSound() { return Sound("R3PTAR", "Action"); }
        public static string GetRaptarIdleSound() { return Sound("R3PTAR", "Idle"); }
        public static string GetRaptarEnterSound() { return Sound("R3PTAR", "Enter"); }
        public static string GetRaptarLeaveSound() { return Sound("R3PTAR", "Leave"); }
        public static string GetGripperActionSound() { return Sound("GRIPP3R", "Action"); }
        public static string GetGripperIdleSound() { return Sound("GRIPP3R", "Idle"); }
        public static string GetGripperEnterSound() { return Sound("GRIPP3R", "Enter"); }
        public static string GetGripperLeaveSound() { return Sound("GRIPP3R", "Leave"); }

        // The frame sizes are those LoadDictionaryArray gives each robot.
        public static PointCollection GetTrackerPolygonPoints() { return Frame(524, 355); }
        /// <summary>
        /// For example, Frame(773, 675) gives the corners (0,0), (773,0), (773,675) and (0,675), a
        /// rectangle that covers the frame from its top-left corner.
        /// </summary>
        public static PointCollection GetSpikerPolygonPoints() { return Frame(773, 675); }
        public static PointCollection GetEV3StormPolygonPoints() { return Frame(691, 982); }
        public static PointCollection GetRaptarPolygonPoints() { return Frame(696, 904); }
        public static PointCollection GetGripperPolygonPoints() { return Frame(594, 684); }

        /// <summary>
        /// Every state's sequence is the strip's frame 0.
        /// </summary>
        private static Dictionary<ModelState, int[]> FirstFrameOnly()
        {
            Dictionary<ModelState, int[]> frames = new Dictionary<ModelState, int[]>();
            // Enum.GetValues yields every member of ModelState, so the map holds one key per
            // distinct state value and follows the enum when members are added.
            foreach (ModelState state in Enum.GetValues(typeof(ModelState)))
            {
                // The indexer is used rather than Add because Enum.GetValues repeats a value for
                // each name that shares it; Add would throw on the repeat, while the indexer just
                // overwrites it. Each state gets its own one-element array.
                frames[state] = new[] { 0 };
            }
            return frames;
        }

        private static string Sound(string robot, string animation)
        {
            // This is plain concatenation, so a null argument becomes an empty part: a null robot
            // gives, for example, "Sound/_Idle.mp3".
            return "Sound/" + robot + "_" + animation + ".mp3";
        }

        private static PointCollection Frame(double width, double height)
        {
            // The collection initializer adds the four corners in the order top-left, top-right,
            // bottom-right, bottom-left, which runs clockwise on screen, where y grows downward.
            return new PointCollection { new Point(0, 0), new Point(width, 0), new Point(width, height), new Point(0, height) };
        }
    }
}
