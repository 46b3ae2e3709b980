/*
 * Plain data holders describing control script properties, plus a builder that turns a chosen
 * control property into script text. ControlAttrModel is one property and ControlAttrGroupInfo is
 * a named group that may hold a list of them. ControlBasicAttr ties a list of groups to a
 * wid_type. ControlScriptInfoModel stores which control, page, group and property were chosen, and
 * assembles a dotted script path from them by taking the second word of the group and property
 * labels as the member names.
 */
using System;
using System.Collections.Generic;
using ATKControl;
namespace RenroNo.RenroNoModel.BELMEZAControlAttrInfo
{
    /// <summary>
    /// 控件属性信息实体类
    /// </summary>
    public class ControlAttrModel
    {
        /// <summary>
        /// 显示的字符
        /// </summary>
        public string ShowStr { get; set; }
        /// <summary>
        /// 脚本属性名
        /// </summary>
        public string Script { get; set; }
        /// <summary>
        /// 可写可读
        /// </summary>
        public bool ReadOnly = false;
        /// <summary>
        /// 属性类型
        /// </summary>
        public AttrValueType valueType;
        /// <summary>
        /// ReadOnly defaults to false, so callers only pass it for properties that cannot be
        /// written.
        /// </summary>
        public ControlAttrModel(string showStr,string script,AttrValueType type,bool ReadOnly=false)
        {
            ShowStr = showStr;
            this.Script = script;
            this.ReadOnly = ReadOnly;
            valueType = type;
        }
        /// <summary>
        /// Returning the display string means anything that prints the object through ToString
        /// shows the label.
        /// </summary>
        public override string ToString()
        {
            return ShowStr;
        }
    }
    /// <summary>
    /// 控件脚本属性组。显示名称、脚本名称
    /// </summary>
    public class ControlAttrGroupInfo
    {
        /// <summary>
        /// 显示的字符
        /// </summary>
        public string ShowStr { get; set; }
        /// <summary>
        /// 脚本属性名
        /// </summary>
        public string Script { get; set; }
        /// <summary>
        /// 可写可读
        /// </summary>
        public bool ReadOnly = false;
        /// <summary>
        /// 属性类型
        /// </summary>
        public AttrValueType valueType;
        /// <summary>
        /// 属性组
        /// </summary>
        public List<ControlAttrModel> attrModels;
        /// <summary>
        /// Builds a group that acts as a single property; attrModels stays null, so callers must
        /// check it before iterating.
        /// </summary>
        public ControlAttrGroupInfo(string showStr, string script, AttrValueType type, bool ReadOnly = false)
        {
            ShowStr = showStr;
            this.Script = script;
            this.ReadOnly = ReadOnly;
            valueType = type;
            attrModels = null;
        }
        /// <summary>
        /// Builds a container group; valueType is left at its default and ReadOnly stays false.
        /// </summary>
        public ControlAttrGroupInfo(string showstr,string script,List<ControlAttrModel> attrModels=null)
        {
            ShowStr = showstr;
            this.Script = script;
            this.attrModels = attrModels;
        }
        public override string ToString()
        {
            return ShowStr;
        }
    }
    /// <summary>
    /// 控件的基础属性列表
    /// </summary>
    public class ControlBasicAttr
    {
        /// <summary>
        /// 属性组
        /// </summary>
        public List<ControlAttrGroupInfo> attrGroups;
        /// <summary>
        /// 控件类型
        /// </summary>
        public wid_type type;
        /// <summary>
        /// Leaves type at its default and attrGroups null until they are assigned.
        /// </summary>
        public ControlBasicAttr()
        {

        }
        public ControlBasicAttr(wid_type type, List<ControlAttrGroupInfo> attrGroups)
        {
            this.type = type;
            this.attrGroups = attrGroups;
        }

    }
    /// <summary>
    /// 控件脚本属性信息——绘制画布并执行脚本
    /// </summary>
    public class ControlScriptInfoModel
    {
        /// <summary>
        /// 控件类型
        /// </summary>
        private wid_type type;
        /// <summary>
        /// 控件名称
        /// </summary>
        private string name;
        /// <summary>
        /// 页面名称
        /// </summary>
        private string pageName;
        /// <summary>
        /// 控件属性组名
        /// </summary>
        private string groupName;
        /// <summary>
        /// 控件属性名称
        /// </summary>
        private string attrName;
        /// <summary>
        /// 访问权限
        /// </summary>
        private access_type access;
        /// <summary>
        /// 跨页访问标识（同一个页面为false，不同页面为true）
        /// </summary>
        private bool crossPageFlag;
        /// <summary>
        /// 数据类型
        /// </summary>
        private Type dataType;

        public wid_type Type { get => type; set => type = value; }
        public string Name { get => name; set => name = value; }
        public string PageName { get => pageName; set => pageName = value; }
        public string GroupName { get => groupName; set => groupName = value; }
        public string AttrName { get => attrName; set => attrName = value; }
        public access_type Access { get => access; set => access = value; }
        public bool CrossPageFlag { get => crossPageFlag; set => crossPageFlag = value; }
        public Type DataType { get => dataType; set => dataType = value; }

        /// <summary>
        /// Splits the text into runs of word characters with (\w+). In .NET these include letters
        /// of any script, digits and underscores, so brackets, spaces and dots act as separators.
        /// </summary>
        private System.Text.RegularExpressions.MatchCollection GetPropertyName(string name)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(\w+)");
            return regex.Matches(name);

        }
        /// <summary>
        /// 通过脚本信息获取脚本
        /// </summary>
        public string GetScript()
        {
            // Builds the path as [page.]control[.group][.property]. Example: crossPageFlag true,
            // pageName "p1", name "btn", groupName "坐标(pos)" and attrName "横向(x)" give the matches
            // {坐标, pos} and {横向, x}, so the result is "p1.btn.pos.x".
            string Script = string.Empty;
            if (crossPageFlag)
            {
                Script += pageName + "." + name;
            }
            else
            {
                Script += name;
            }
            System.Text.RegularExpressions.MatchCollection collection = GetPropertyName(groupName);
            // A part is appended only when its label splits into exactly two words; a label with
            // one word, or three or more, adds nothing, and a null label makes Regex.Matches
            // throw.
            if (collection.Count == 2) Script += "." + collection[1].ToString();
            System.Text.RegularExpressions.MatchCollection collection1 = GetPropertyName(attrName);
            if (collection1.Count == 2) Script += "." + collection1[1].ToString();
            return Script;
        }
        /// <summary>
        /// Returns the second word of the group label under the same two-word rule, or an empty
        /// string otherwise.
        /// </summary>
        public string GetGroupName()
        {
            System.Text.RegularExpressions.MatchCollection collection = GetPropertyName(groupName);
            if (collection.Count == 2) return collection[1].ToString();
            else return string.Empty;
        }
        public string GetAttrName()
        {
            System.Text.RegularExpressions.MatchCollection collection = GetPropertyName(attrName);
            if (collection.Count == 2) return collection[1].ToString();
            else return string.Empty;
        }
    }
}
