/*
 * Builds the editor window and joins its parts: the toolbox adds blocks to the workspace, two
 * buttons convert between the workspace's blocks and the text box, and messages go to the log box
 * below. The constructor loads the project's pages into the workspace's control info before the
 * toolbox is filled. Repaints go through RefreshFlag: a 40 ms timer invalidates the workspace
 * whenever the flag is set.
 */
using System.Drawing;
using System.Windows.Forms;
using BELMEZAControl.ProjectInfo;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoModel.BELMEZAControlAttrInfo;
using RenroNo.RenroNoModel.Script;
using RenroNo.RenroNoModel.Toolbox;
using RenroNo.SynoTro;
using RenroNo.Util;

namespace RenroNo.RenroNoForm
{
    /// <summary>
    /// 主窗口：左边工具箱，中间工作空间，右边脚本框，下方日志
    /// </summary>
    public class MainForm : Form
    {
        public WorkSpace workSpace = new WorkSpace();
        public BlocklyToolbox toolbox = new BlocklyToolbox();
        public TextBox txb_Script = new TextBox();
        public RichTextBox rtb_Log = new RichTextBox();
        public UpdateLogInfo updateLog;
        private Timer timer = new Timer();

        /// <param name="projectFile">触摸屏工程文件，由替身控件库读入</param>
        public MainForm(string projectFile)
        {
            Text = "RenroNo";
            Size = new Size(1280, 800);
            Button btn_ToScript = new Button() { Text = "积木转脚本", Dock = DockStyle.Top };
            Button btn_ToBlockly = new Button() { Text = "脚本转积木", Dock = DockStyle.Top };
            txb_Script.Multiline = true;
            txb_Script.ScrollBars = ScrollBars.Both;
            txb_Script.WordWrap = false;
            txb_Script.Dock = DockStyle.Fill;
            Panel panel_Script = new Panel() { Dock = DockStyle.Right, Width = 360 };
            // Docking runs in the same reverse order as below, so the to-script button ends up
            // topmost, the to-blocks button sits under it, and the text box fills the rest.
            panel_Script.Controls.AddRange(new Control[] { txb_Script, btn_ToBlockly, btn_ToScript });
            rtb_Log.Dock = DockStyle.Bottom;
            rtb_Log.Height = 150;
            toolbox.Dock = DockStyle.Left;
            toolbox.Width = 200;
            workSpace.Dock = DockStyle.Fill;
            // 停靠从后往前排，填充的工作空间放在最前
            Controls.AddRange(new Control[] { workSpace, toolbox, panel_Script, rtb_Log });

            updateLog = new UpdateLogInfo(this, rtb_Log);
            workSpace.updateLog = updateLog;
            MesageProjectControlInfo info = workSpace.mesageProjectControlInfo;
            info.pageList = PageInfoList.Load(projectFile);
            // The first page becomes the current one, so the project file must yield at least one
            // page.
            info.currentPage = info.pageList[0];
            info.sys = new HmiSystemConfigEdit();
            info.sysLocal = new HmiSystemLocal();
            info.InitControlScriptInfo();
            // Comes after the control info is set up, because Init reads the controls of each kind
            // from it.
            toolbox.Init(workSpace);

            btn_ToScript.Click += (s, e) => BlocklyToScript();
            btn_ToBlockly.Click += (s, e) => ScriptToBlockly();
            // Mono 把焦点留在隐藏了的内嵌编辑框上，画布的快捷键就收不到；点画布或编辑框隐藏时把焦点收回画布
            workSpace.MouseDown += (s, e) => FocusWorkSpace();
            // Only the workspace's child controls that exist at this point get the handler.
            foreach (Control editor in workSpace.Controls)
                editor.VisibleChanged += (s, e) => { if (!((Control)s).Visible) FocusWorkSpace(); };
            // 工作空间只置刷新标志，由定时器重绘；内嵌编辑框打开时标志被清除，以免被覆盖
            timer.Interval = 40;
            // At most 25 repaints a second; the flag is only read here, never cleared.
            timer.Tick += (s, e) => { if (workSpace.RefreshFlag) workSpace.Invalidate(); };
            timer.Start();
        }

        private void FocusWorkSpace()
        {
            if (workSpace.Focused) return;
            toolbox.Focus();
            workSpace.Focus();
        }

        /// <summary>
        /// 积木转脚本
        /// </summary>
        public void BlocklyToScript()
        {
            GraphicsScript script = workSpace.graphicsScript;
            if (!script.CheckBocklySplice())
                updateLog.LogInfo("积木没有拼接成一个完整的脚本", false);
            txb_Script.Text = script.BlocklyToScript();
            updateLog.LogInfo("积木已转成脚本", true);
        }

        /// <summary>
        /// 脚本转积木，新的顶层积木放到看得见的地方
        /// </summary>
        public void ScriptToBlockly()
        {
            GraphicsScriptConvert convert = new GraphicsScriptConvert();
            convert.graphicsScript = workSpace.graphicsScript;
            convert.mesageProjectControlInfo = workSpace.mesageProjectControlInfo;
            // 转换按回车换行(\r\n)分行；Mono 的文本框只用 \n
            convert.ScriptToBlockly(txb_Script.Text.Replace("\r\n", "\n").Replace("\n", "\r\n"));
            int top = 0;
            // Every block with no UpBlockly is placed, whether or not this conversion made it.
            // M_Point is in canvas coordinates, so adding the view origin keeps the blocks in
            // sight after panning: the first lands 60 px in, the second 90, the third 120.
            foreach (BasicBlockly blockly in workSpace.graphicsScript.blocklys)
            {
                if (blockly.UpBlockly != null) continue;
                blockly.M_Point = new Point(workSpace._xAxisStart + 60 + 30 * top, workSpace._yAxisStart + 60 + 30 * top);
                top++;
            }
            workSpace.RefreshFlag = true;
            updateLog.LogInfo("脚本已转成积木：" + workSpace.graphicsScript.Count + " 块");
        }
    }
}
