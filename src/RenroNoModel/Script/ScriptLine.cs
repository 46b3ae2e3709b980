/*
 * Holds one line of script with its index and a list of its parts, for turning script text back
 * into blocks.
 */
using System;
using System.Collections.Generic;
using RenroNo.RenroNoModel;

namespace RenroNo.RenroNoModel.Script
{
    /// <summary>
    /// 脚本行接口，主要用于对脚本转变为图形化算法块的时候使用。
    /// </summary>
    public class ScriptLine
    {

        public int Index;
        public String Script;
        public List<String> ScriptList;
        public ScriptLine() { }
        public ScriptLine(string script, int Index) { }
        
    }
}
