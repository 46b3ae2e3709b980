/*
 * Fills a list box with one entry for each block type that can be made. Control-attribute blocks
 * are expanded into one entry for each matching control of the project. Each click turns into a
 * new block on the workspace. Init must run before any click, because clicks use the workspace it
 * stores.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELMEZAControl.BELMEZAControlAttrStruct;
using RenroNo.RenroNoModel.FunctionPack;
using RenroNo.SynoTro;

namespace RenroNo.RenroNoModel.Toolbox
{
    /// <summary>
    /// 工具箱：列出能创建的积木；控件属性积木按工程里该类控件逐个列出。单击一项即把积木加到工作空间，并记入撤销
    /// </summary>
    public class BlocklyToolbox : ListBox
    {
        private WorkSpace space;

        public void Init(WorkSpace space)
        {
            this.space = space;
            Items.Clear();
            // 一类控件只列一次：没有自己控件类型的积木(如滚动条)会重复页面的控件
            HashSet<ATKControl.wid_type> kinds = new HashSet<ATKControl.wid_type>();
            foreach (BlocklyType type in Enum.GetValues(typeof(BlocklyType)))
            {
                // This probe block at 0,0 is only inspected and never added to the script; a null
                // result leaves the type out.
                BasicBlockly blockly = CreateBlockly.CreateBlocklyOfType(type, 0, 0);
                if (blockly is ControlBasicValueBlockly control)
                {
                    // The first block type seen for a control kind is the one its entries create.
                    if (!kinds.Add(control.type)) continue;
                    foreach (ControlScriptInfo info in space.mesageProjectControlInfo.GetControlsScript(control.type))
                        Items.Add(new ToolboxItem(type, info, control.ControlTypeName + " " + info.pageName + "." + info));
                }
                else if (blockly != null)
                {
                    Items.Add(new ToolboxItem(type, null, type.ToString()));
                }
            }
        }

        /// <summary>
        /// Each click adds a new block, so clicking the same entry twice adds two blocks.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            AddSelected();
        }

        /// <summary>
        /// 把选中的积木加到工作空间看得见的地方
        /// </summary>
        public BasicBlockly AddSelected()
        {
            ToolboxItem item = SelectedItem as ToolboxItem;
            if (item == null) return null;
            GraphicsScript script = space.graphicsScript;
            // Cascades new blocks 20 px apart. With 0 blocks the offset is 0, with 3 it is 60 and
            // with 9 it is 180; at 10 it wraps back to 0.
            int offset = script.Count % 10 * 20;
            BasicBlockly blockly = CreateBlockly.CreateBlocklyOfType(item.type, space._xAxisStart + 60 + offset, space._yAxisStart + 60 + offset);
            if (blockly is ControlBasicValueBlockly control)
                control.controlScriptInfo = item.info;
            script.AddBlockly(blockly);
            // Recorded as one undo step, after the block is already in the script.
            script.AddCommand_AddBlock(blockly);
            space.RefreshFlag = true;
            return blockly;
        }

        private class ToolboxItem
        {
            public BlocklyType type;
            public ControlScriptInfo info;
            private string text;

            public ToolboxItem(BlocklyType type, ControlScriptInfo info, string text)
            {
                this.type = type;
                this.info = info;
                this.text = text;
            }

            public override string ToString()
            {
                return text;
            }
        }
    }
}
