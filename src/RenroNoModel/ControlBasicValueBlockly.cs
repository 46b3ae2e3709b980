/*
 * Models a value block that names one attribute of a control as a chain of up to three boxes:
 * control name, attribute group, and attribute. Calculate fills the box texts from the selected
 * models and lays the boxes out left to right by text width, and Draw paints them. MouseClick
 * records which box was hit in clickFlag. GetCMBShowList then builds the dropdown for that box and
 * caches it, and CMBChangeValue maps the picked item back to a model through that cache, so the
 * two must be called in that order with clickFlag unchanged. BlocklyToScript joins the chosen
 * script names with dots.
 */
using RenroNo.RenroNoModel.BELMEZAControlAttrInfo;
using RenroNo.SynoTro;
using RenroNo.Util;
using BELMEZAControl.BELMEZAControlAttrStruct;
using System.Drawing;
using System.Drawing.Drawing2D;
using BELMEZAControl;
using ATKControl;
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.OtherModel;
using System.Collections.Generic;
namespace RenroNo.RenroNoModel
{
    public   class ControlBasicValueBlockly : BasicBlockly, IEditBlocklyInterface
    {

        /// <summary>
        /// The referenced control; GetCMBShowList needs it non-null when the group box is being
        /// edited, since it reads its type and par.
        /// </summary>
        public ControlScriptInfo controlScriptInfo;

        /// <summary>
        /// The chosen attribute group; a non-null attrModels list on it is what makes the third box
        /// appear.
        /// </summary>
        public ControlAttrGroupInfo groupInfo;

        /// <summary>
        /// The chosen attribute inside groupInfo; CMBChangeValue clears it when the group changes.
        /// </summary>
        public ControlAttrModel controlAttr;

        public override BlockltFunType BlocklyFunType
        {
            get
            {
                return BlockltFunType.ValueFunBlock;
            }
        }
        public override BlocklyType M_BlockType
        {
            get
            {
                return BlocklyType.None;
            }
        }
        /// <summary>
        /// Virtual and 0 in this class.
        /// </summary>
        public virtual wid_type type
        {
            get
            {
                return 0;
            }

        }




        /// <summary>
        /// Starting texts only; Calculate overwrites ControlName, AttrGroupName and AttrName from
        /// the models on every layout.
        /// </summary>
        public string ControlTypeName = "页面属性";
        public string ControlName = "page";
        public string AttrGroupName = "bg";
        public string AttrName = "color";
        public ControlBasicValueBlockly() : this(0, 0)
        {

        }

        /// <summary>
        /// Set by Calculate; decides whether rect3 is drawn and counted in the block width.
        /// </summary>
        public bool ShowLevel2 = false;
       

        public ControlBasicValueBlockly(int x, int y) : base(x, y)
        {

        }


        /// <summary>
        /// Calculate runs first so the rectangles always match the current texts before anything is
        /// painted.
        /// </summary>
        public override void Draw()//绘制方法
        {
            Calculate();

            graphicsPath = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(M_Rect, 4);

            DrawUtil.FillGraphicsPathMone(g, graphicsPath, ColorLibrary.VarBgColor);
            DrawUtil.DrawRectangle_Text_Left(g, rect1, ControlName, ColorLibrary.StrColor, font);


            GraphicsPath gp = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rect2, 4);

            DrawUtil.FillGraphicsPathMone(g, gp, ColorLibrary.VarContentBgColor);
            DrawUtil.DrawRectangle_Text_Left(g, rect2, AttrGroupName, ColorLibrary.StrColor, font);

            DrawUtil.FillGraphicsPathMone(g, GraphicsScopeUtils.GetGraphicsPath_Triangle(rect2), Color.White);

            if (ShowLevel2)
            {
                gp = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(rect3, 4);
                DrawUtil.FillGraphicsPathMone(g, gp, ColorLibrary.VarContentBgColor);
                DrawUtil.DrawRectangle_Text_Left(g, rect3, AttrName, ColorLibrary.StrColor, font);
                DrawUtil.FillGraphicsPathMone(g, GraphicsScopeUtils.GetGraphicsPath_Triangle(rect3), Color.White);

            }




            DrawFlag = true;
        }
        public Rectangle rect1;
        public Rectangle rect2;
        public Rectangle rect3;
        /// <summary>
        /// Widths come from measured text: rect1 is text+10, rect2 starts 10 past rect1 and is
        /// text+10, rect3 starts 10 past rect2 and is text+20. E.g. rect1.Right 60 and a 30-wide
        /// group text give rect2 from 70 to 110, and without level 2 M_Rect.Width is 110 - X + 20.
        /// </summary>
        public override void Calculate()//计算区域
        {
            if (controlScriptInfo != null)
            {
                // A cross-page control with a nonzero type is prefixed with its page name, the
                // same prefix BlocklyToScript writes.
                if (controlScriptInfo.CrossPageFlag && (uint)controlScriptInfo.type > 0)
                {
                    ControlName = controlScriptInfo.pageName + "." + controlScriptInfo.ToString();

                }
                else
                {

                    ControlName = controlScriptInfo.ToString();
                }

            }
            else
            {
                ControlName = "异常";
            }

            rect1 = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y + LeftBlankY, RenroNo.Util.CharUtil.GetStringWidth(g, ControlName, font) + 10, StrLineHeight);
            if (groupInfo != null)
            {
                AttrGroupName = groupInfo.ShowStr;
               
            }
            else
            {
                AttrGroupName = "选择属性";
            }

            rect2 = new Rectangle(rect1.Right + 10, rect1.Y, RenroNo.Util.CharUtil.GetStringWidth(g, AttrGroupName, font) + 10, rect1.Height);
            // An empty but non-null attrModels list still shows the third box.
            if(groupInfo==null || groupInfo.attrModels == null)
            {
                ShowLevel2 = false;
            }
            else
            {
                ShowLevel2 = true;
                if (controlAttr == null)
                {
                    AttrName = "选择";
                }
                else
                {
                    AttrName = controlAttr.ShowStr;
                }
            }

            if (ShowLevel2)
            {
                rect3 = new Rectangle(rect2.Right + 10, rect2.Y, RenroNo.Util.CharUtil.GetStringWidth(g, AttrName, font) + 20, rect1.Height);
                M_Rect.Width = rect3.Right - M_Rect.X + 20;
                M_Rect.Height = LineHeight;
            }
            else
            {
                // An empty rect3 can contain no point, so MouseClick never routes a click to the
                // hidden attribute box.
                rect3 = Rectangle.Empty;
                M_Rect.Width = rect2.Right - M_Rect.X + 20;
                M_Rect.Height = LineHeight;
            }

            // Called only after M_Rect's final size is set.
            SetSplicRect();
        }

        /// <summary>
        /// 0 for a plain selection, 2 for the group box, 3 for the attribute box; 1 is handled in
        /// ContentStr but not set in this class.
        /// </summary>
        public int clickFlag = 0;

        public override string ContentStr
        {
            get => base.ContentStr; set
            {
                base.ContentStr = value;
                // Writes the edited text into the box chosen by clickFlag; Calculate later
                // replaces it with the model's text.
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
        /// <summary>
        /// Any hit selects the block and resets clickFlag; a hit on rect2 or rect3 switches to
        /// dropdown editing and stores that box in ContentRec. A hit on rect1 stays a plain
        /// selection.
        /// </summary>
        public override bool MouseClick(Point point, ref MoustState moustState, ref BasicBlockly curBlockly)
        {

            if(M_Rect.Contains(point))
            {
                moustState = MoustState.SelectBlock;
                M_BlockState = BlockState.Select;
                clickFlag = 0;
                if (rect1.Contains(point))
                {

                }
                else if (rect2.Contains(point))
                {
                    ContentRec = rect2;
                    moustState = MoustState.EditBlock;
                    M_BlockState = BlockState.EditContentCmb;
                    clickFlag = 2;
                }
                else if (rect3.Contains(point))
                {
                    ContentRec = rect3;
                    moustState = MoustState.EditBlock;
                    M_BlockState = BlockState.EditContentCmb;
                    clickFlag = 3;
                }
                curBlockly = this;
                return true;

            }
            return false;
        }

        /// <summary>
        /// Joins the parts with dots, e.g. name "btn", group "bg" and attribute "color" give
        /// "btn.bg.color". With no control but a group the result starts with a dot.
        /// </summary>
        public override string BlocklyToScript()
        {

            string r = string.Empty;
            if(controlScriptInfo!=null)
            {
                // A control of another page is named "page.name", as Calculate shows it.
                if (controlScriptInfo.CrossPageFlag && (uint)controlScriptInfo.type > 0) r += controlScriptInfo.pageName + ".";
                r += controlScriptInfo.name;
            }
            if(groupInfo!=null)
            {
                r = r +"."+ groupInfo.Script;
            }
            if(controlAttr!=null)
            {
                r =r+ "." + controlAttr.Script;
            }


            return r;
        }

        /// <summary>
        /// Shared by all instances; gAttrDelegates is indexed by the control type and returns the
        /// attribute groups for that kind of control.
        /// </summary>
        private static ControlAttrInfo controlAttrInfo = new ControlAttrInfo();
        private List<ControlAttrGroupInfo> cmbGroups;
        private List<ParItemModel> cmbList;

        /// <summary>
        /// 下拉列表：属性组框(clickFlag 2)列出本类控件的属性组，属性框(clickFlag 3)列出所选组的属性
        /// </summary>
        public List<ParItemModel> GetCMBShowList()
        {
            // A fresh list on each call, so CMBChangeValue must use the list from the most recent
            // call.
            cmbList = new List<ParItemModel>();
            if (clickFlag == 2)
            {
                cmbGroups = controlAttrInfo.gAttrDelegates[(int)controlScriptInfo.type](controlScriptInfo.par).attrGroups;
                foreach (ControlAttrGroupInfo group in cmbGroups)
                    cmbList.Add(new ParItemModel(group.ShowStr, group.Script));
            }
            else if (clickFlag == 3)
            {
                foreach (ControlAttrModel attr in groupInfo.attrModels)
                    cmbList.Add(new ParItemModel(attr.ShowStr, attr.Script));
            }
            return cmbList;
        }

        /// <summary>
        /// 选中列表中的一项；换了属性组就清除原来的属性
        /// </summary>
        public void CMBChangeValue(object value)
        {
            // The item is found by lookup in cmbList, so it must come from that list; any other
            // value gives -1, and the indexing below throws.
            int index = cmbList.IndexOf(value as ParItemModel);
            if (clickFlag == 2)
            {
                groupInfo = cmbGroups[index];
                // The old attribute belongs to the previous group, so it is dropped.
                controlAttr = null;
            }
            else if (clickFlag == 3)
            {
                controlAttr = groupInfo.attrModels[index];
            }
            // Goes through the ContentStr setter, which updates the box text chosen by clickFlag.
            ContentStr = value.ToString();
        }
    }
}
