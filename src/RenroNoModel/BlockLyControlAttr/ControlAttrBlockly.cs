/*
 * Value block that shows and emits a control attribute reference. Both its displayed text and its
 * script come from the attached ControlScriptInfoModel's GetScript, so InfoModel must be set
 * before the block is drawn or converted. Calculate sizes the block on a single line to the
 * measured text plus 10 pixels, and Draw paints a rounded box containing that text. It reports
 * itself only as a value block and adds no next block to its script.
 */
using System;
using System.Linq;
using RenroNo.Util;
using System.Drawing.Drawing2D;
using System.Drawing;
using RenroNo.RenroNoEventTool;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.Script;
using RenroNo.RenroNoModel.ValueBlockly;
using System.Windows.Forms;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.BlocklySys;
using ATKControl;
using RenroNo.RenroNoModel.BELMEZAControlAttrInfo;

namespace RenroNo.RenroNoModel.BlockLyControlAttr
{
    public class ControlAttrBlockly : BasicBlockly
    {
        public string ControlTypeName = "页面属性";

        public string ControlName = "page";//控件名字
        public string AttrGroupName = "bg";//属性组名字
        public string AttrName = "color";//属性名字

        //用来显示的字符
        public string ShowStr = string.Empty;

        //所选属性的信息
        private ControlScriptInfoModel infoModel;

        //显示模块
        public Rectangle rect1;//控件类型
        public Rectangle rect2;//名字，控件名字属性组名字属性名字
        public Rectangle rect3;//属性

        /// <summary>
        /// Picks which name field an edit through ContentStr changes: 1 the control name, 2 the
        /// attribute group, 3 the attribute name. Any other value changes none of them.
        /// </summary>
        public int clickFlag = 0;

        public ControlAttrBlockly() : this(0, 0) { }

        public ControlAttrBlockly(int x, int y) : base(x, y) { }

        public override BlockltFunType BlocklyFunType
        {
            get { return BlockltFunType.ValueFunBlock; }
        }

        public override BlocklyType M_BlockType
        {
            get
            {
                return BlocklyType.None;
            }
        }

        /// <summary>
        /// Widget type reported by this block. This version always returns None, and subclasses may
        /// override it.
        /// </summary>
        public virtual wid_type type
        {
            get
            {
                return wid_type.None;
            }
        }

        public ControlScriptInfoModel InfoModel
        {
            get { return infoModel; }
            set { infoModel = value; }
        }

        public override string ContentStr
        {
            get
            {
                return base.ContentStr;
            }
            set
            {
                base.ContentStr = value;
                //获取选择的是哪一种并进行赋值
                switch (clickFlag)
                {
                    case 1:
                        ControlName = value;
                        break;
                    case 2:
                        AttrGroupName = value;
                        break;
                    case 3:
                        AttrName = value;
                        break;
                }
            }
        }

        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(M_Rect, 4);
            DrawUtil.DrawGraphicsPathMono(g, graphicsPath, ColorLibrary.BorderLineColor);
            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.VarBgColor);
            DrawBlockly_Frame(g, graphicsPath);

            // Text is drawn at a fixed offset of 5, 3 from the block corner rather than centred.
            TextRenderer.DrawText(g, ShowStr, font, new Point(M_Rect.X + 5, M_Rect.Y + 3), ColorLibrary.StrColor);
            DrawFlag = true;
        }

        public override void Calculate()
        {
            ShowStr = infoModel.GetScript();

            // Width uses the text's real rendered width on the current Graphics, so g must be set
            // before Calculate. For example, text 60 pixels wide gives a block 70 wide.
            M_Rect.Width = CharUtil.GetStringWidth_Real(g, ShowStr, font) + 10;
            M_Rect.Height = LineHeight;

            SetSplicRect();
        }

        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;

            moustState = MoustState.SelectBlock;

            M_BlockState = BlockState.Select;

            // Resetting clickFlag to 0 means a later ContentStr edit leaves ControlName,
            // AttrGroupName and AttrName unchanged.
            clickFlag = 0;

            curBlockly = this;
            return true;
        }

        public override string BlocklyToScript()
        {
            string str = infoModel.GetScript();
            return str;
        }

        //将积木块转换成脚本
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            // The conversion model is ignored, so no indentation, notes, line ending or next block
            // are added and the text fits inline inside a parent statement.
            string str = infoModel.GetScript();
            return str;
        }

        public bool IsStr()
        {
            // Always false, whatever the attribute's data type.
            return false;
        }
    }
}
