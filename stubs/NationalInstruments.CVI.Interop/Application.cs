// Stand-in for the automation interface of the CVI development environment, the host program that
// loads the .NET controller generator (366 CVI). No development environment runs here: the
// function-panel tree that the generator builds is kept in memory and saved as a plain text outline
// (not the environment's own panel format), and the project calls only check that the file exists.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NationalInstruments.CVI.Interop
{
    /// <summary>
    /// Trees, panels, parameter controls and inserted functions all take their ids from one counter
    /// that starts at 1, so no two of them ever share an id. A parameter control is kept as one
    /// text line and is copied into a panel when added to it. A panel is turned into text when it
    /// is inserted into a tree, so later changes to the control or the panel, or discarding them,
    /// leave the tree unchanged. Saving needs a rooted path, and an id that is not known gives a
    /// negative code.
    /// </summary>
    public enum CVIFPGenIntrinsicDataType
    {
        Int32
    }

    public enum CVIFPGenFunctionInsertLocation
    {
        FPGenSibling
    }

    public enum CVIFPGenParamDirection
    {
        Input,
        Output,
        InputOutput,
        ReturnValue
    }

    /// <summary>
    /// Every member returns 0 or a positive value on success and a negative error code on failure.
    /// </summary>
    public interface _Application
    {
        int FPGenCreateFunctionTree(string name, string help, out int funcPanelTreeId);
        int FPGenAddCustomDataType(int funcPanelTreeId, string dataType, CVIFPGenIntrinsicDataType intrinsicDataType);
        int FPGenCreateParamCtrl(string name, string dataType, CVIFPGenParamDirection direction, string defaultValue, string help, out int paramCtrlId);
        int FPGenDiscardParamCtrl(int paramCtrlId);
        int FPGenCreateFunctionPanel(string functionName, string description, string origin, string help, out int funcPanelId);
        int FPGenAddParamToFunction(int funcPanelId, int paramCtrlId);
        int FPGenInsertFunctionInTree(int funcPanelTreeId, int funcPanelId, int siblingFuncId, CVIFPGenFunctionInsertLocation location, out int insertedFuncId);
        int FPGenDiscardFunctionPanel(int funcPanelId);
        int FPGenSaveFunctionTree(int funcPanelTreeId, string pathname);
        int FPGenDiscardFunctionTree(int funcPanelTreeId, int removeFromMemory);
        int AddFileToProject(string pathname);
        int LoadInstrument(string pathname);
    }

    public class ApplicationClass : _Application
    {
        private const int FileDoesNotExistError = -2147221499;
        private const int InvalidDataTypeError = -2147221451;
        private const int InvalidParamError = -2147221458;

        private class Tree
        {
            public string Name;
            public string Help;
            public List<string> DataTypes = new List<string>();
            public List<string> Functions = new List<string>();
        }

        private class Panel
        {
            public string Name;
            public string Description;
            public string Help;
            public List<string> Parameters = new List<string>();
        }

        private int _nextId = 1;
        private readonly Dictionary<int, Tree> _trees = new Dictionary<int, Tree>();
        private readonly Dictionary<int, Panel> _panels = new Dictionary<int, Panel>();
        private readonly Dictionary<int, string> _paramCtrls = new Dictionary<int, string>();

        public int FPGenCreateFunctionTree(string name, string help, out int funcPanelTreeId)
        {
            funcPanelTreeId = _nextId++;
            _trees.Add(funcPanelTreeId, new Tree { Name = name, Help = help });
            return 0;
        }

        public int FPGenAddCustomDataType(int funcPanelTreeId, string dataType, CVIFPGenIntrinsicDataType intrinsicDataType)
        {
            Tree tree;
            if (!_trees.TryGetValue(funcPanelTreeId, out tree) || string.IsNullOrEmpty(dataType))
                return InvalidParamError;
            if (!tree.DataTypes.Contains(dataType))
                tree.DataTypes.Add(dataType);
            return 0;
        }

        public int FPGenCreateParamCtrl(string name, string dataType, CVIFPGenParamDirection direction, string defaultValue, string help, out int paramCtrlId)
        {
            paramCtrlId = 0;
            if (string.IsNullOrEmpty(dataType))
                return InvalidDataTypeError;
            paramCtrlId = _nextId++;
            string line = string.Format("{0} {1} {2}", direction, dataType, name);
            if (defaultValue != null)
                line += " = " + defaultValue;
            _paramCtrls.Add(paramCtrlId, line);
            return 0;
        }

        public int FPGenDiscardParamCtrl(int paramCtrlId)
        {
            return _paramCtrls.Remove(paramCtrlId) ? 0 : InvalidParamError;
        }

        public int FPGenCreateFunctionPanel(string functionName, string description, string origin, string help, out int funcPanelId)
        {
            funcPanelId = _nextId++;
            _panels.Add(funcPanelId, new Panel { Name = functionName, Description = description, Help = help });
            return 0;
        }

        public int FPGenAddParamToFunction(int funcPanelId, int paramCtrlId)
        {
            Panel panel;
            string parameter;
            if (!_panels.TryGetValue(funcPanelId, out panel) || !_paramCtrls.TryGetValue(paramCtrlId, out parameter))
                return InvalidParamError;
            panel.Parameters.Add(parameter);
            return 0;
        }

        public int FPGenInsertFunctionInTree(int funcPanelTreeId, int funcPanelId, int siblingFuncId, CVIFPGenFunctionInsertLocation location, out int insertedFuncId)
        {
            insertedFuncId = 0;
            Tree tree;
            Panel panel;
            if (!_trees.TryGetValue(funcPanelTreeId, out tree) || !_panels.TryGetValue(funcPanelId, out panel))
                return InvalidParamError;

            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("Function: {0} ({1})\r\n", panel.Name, panel.Description);
            foreach (string parameter in panel.Parameters)
                builder.AppendFormat("    {0}\r\n", parameter);
            tree.Functions.Add(builder.ToString());
            insertedFuncId = _nextId++;
            return 0;
        }

        public int FPGenDiscardFunctionPanel(int funcPanelId)
        {
            return _panels.Remove(funcPanelId) ? 0 : InvalidParamError;
        }

        public int FPGenSaveFunctionTree(int funcPanelTreeId, string pathname)
        {
            Tree tree;
            if (!_trees.TryGetValue(funcPanelTreeId, out tree) || !Path.IsPathRooted(pathname))
                return InvalidParamError;

            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("Function tree: {0}\r\n{1}\r\n", tree.Name, tree.Help);
            builder.AppendFormat("Data types: {0}\r\n", string.Join(", ", tree.DataTypes.ToArray()));
            foreach (string function in tree.Functions)
                builder.Append(function);
            File.WriteAllText(pathname, builder.ToString());
            return 0;
        }

        public int FPGenDiscardFunctionTree(int funcPanelTreeId, int removeFromMemory)
        {
            return _trees.Remove(funcPanelTreeId) ? 0 : InvalidParamError;
        }

        public int AddFileToProject(string pathname)
        {
            return File.Exists(pathname) ? 0 : FileDoesNotExistError;
        }

        public int LoadInstrument(string pathname)
        {
            return File.Exists(pathname) ? 0 : FileDoesNotExistError;
        }
    }
}
