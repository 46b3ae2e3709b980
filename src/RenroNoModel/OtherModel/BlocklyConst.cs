/*
 * Shared option lists that pair a label shown to the user with the value written to the script,
 * for play mode, visibility and touch, plus a lookup from a script value back to its option.
 * ParItemModel holds one such pair, and its ToString returns the label, so anything that lists
 * these items as text shows the label.
 */
using System.Collections.Generic;

namespace RenroNo.RenroNoModel.OtherModel
{
    public class BlocklyConst
    {
        public static List<ParItemModel> play_modes = new List<ParItemModel>() {
            new ParItemModel ("单次播放","0"),
            new ParItemModel("循环播放","1")
        };
        public static List<ParItemModel> vis_modes=new List<ParItemModel>() {
            new ParItemModel("隐藏","0"),
            new ParItemModel("显示","1")
        };
        public static List<ParItemModel> tsw_modes = new List<ParItemModel>() {
            new ParItemModel("禁止触摸","0"),
            new ParItemModel("允许触摸","1")
        };

        /// <summary>
        /// Scans the whole list without stopping, so if several items share the script value the
        /// last one wins. If nothing matches, the first item is returned, so GetModel(vis_modes,
        /// "5") gives the "0" item. An empty list throws on parItems[0].
        /// </summary>
        public static ParItemModel GetModel(List<ParItemModel> parItems, string str_script)
        {
            ParItemModel model = parItems[0];
            for (int i = 0; i < parItems.Count; i++)
            {
                if (parItems[i].Str_script == str_script)
                {
                    model = parItems[i];
                }
            }
            return model;
        }
    }
    /// <summary>
    /// 参数组合类型
    /// </summary>
    public class ParItemModel
    {
        //显示文本与脚本值
        private string str_show, str_script;

        public string Str_show { get => str_show; set => str_show = value; }
        public string Str_script { get => str_script; set => str_script = value; }

        public ParItemModel(string str_show, string str_script)
        {
            this.str_show = str_show;
            this.str_script = str_script;
        }
        /// <summary>
        /// Uses the same text as both the shown label and the script value.
        /// </summary>
        public ParItemModel(string str)//默认参数结构体
        {
            this.str_show = str;
            this.str_script = str;
        }
        public override string ToString()
        {
            return str_show;
        }
    }
}
