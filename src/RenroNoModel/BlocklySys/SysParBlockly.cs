/*
 * Implements a value block for a system parameter chosen from a dropdown. Models holds the choices
 * and model holds the selected one; its GetScript result is both the drawn text and the emitted
 * script. A click inside the block selects it and starts combo editing when it lands on the
 * dropdown. The interface methods list parameter names and select the model whose name matches.
 * SysParModel stores a name and a type and turns the name into a "sys." expression.
 */
using RenroNo.RenroNoEventTool;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.Script;
using RenroNo.Util;
using ATKControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;

namespace RenroNo.RenroNoModel.BlocklySys
{
    /// <summary>
    /// 系统参数 积木
    /// </summary>
    public class SysParBlockly : BasicBlockly,IEditBlocklyInterface
    {
        /// <summary>
        /// Reported as a value, so it can fill other blocks' value slots.
        /// </summary>
        public override BlockltFunType BlocklyFunType => BlockltFunType.ValueFunBlock;

        /// <summary>
        /// The dropdown area; both drawing and click detection use it.
        /// </summary>
        public Rectangle rect1 = new Rectangle();

        /// <summary>
        /// The selected parameter. The constructor does not set it, so it must be assigned through
        /// Model before Calculate or Draw runs, because both read it.
        /// </summary>
        SysParModel model;

        public override BlocklyType M_BlockType => BlocklyType.None;
        /// <summary>
        /// 控制类型
        /// </summary>
        public virtual wid_type type => default(wid_type);
        public SysParModel Model { get => model; set => model = value; }
        /// <summary>
        /// The selectable parameters, starting empty in the constructor and read by the dropdown
        /// methods.
        /// </summary>
        public List<SysParModel> Models
        {
            get;
            set;
        }

        public SysParBlockly() : this(0, 0) 
        {

        }
        /// <summary>
        /// Refreshed from the selected model on every Calculate, then drawn inside the dropdown.
        /// </summary>
        public string ShowStr = string.Empty;

        /// <summary>
        /// Reset to 0 on every click inside the block.
        /// </summary>
        public int clickFlag = 0;
        public SysParBlockly(int x, int y) : base(x, y)
        {
            Models = new List<SysParModel>();
        }

        public override void Draw()
        {
            Calculate();
            graphicsPath = GraphicsScopeUtils.GetFilledRecrangle_RadianPx(M_Rect,4);
            g.FillGraphicsPathMone( graphicsPath, ColorLibrary.VarBgColor);
            DrawBlockly_Frame(g, graphicsPath);
            DrawDrapDownBox(rect1, ShowStr);
            DrawFlag = true;
        }

        /// <summary>
        /// Reassigns the shared graphicsPath field, so after Draw it holds the dropdown shape
        /// rather than the block outline. The text is drawn 2 pixels above the rectangle's top.
        /// </summary>
        public void DrawDrapDownBox(Rectangle rect,string str)
        {
            graphicsPath = GraphicsScopeUtils.GetFilledRecrangle(rect, 50);
            g.DrawGraphicsPathMono(graphicsPath, ColorLibrary.BlocklyBordColor);
            g.FillGraphicsPathMone(graphicsPath, ColorLibrary.AssignBdColor);
            g.DrawRectangle_Text(new Point(rect.X, rect.Y - 2), str, ColorLibrary.StrColor,
                font);
            GraphicsPath gp1 = GraphicsScopeUtils.GetGraphicsPath_Triangle(rect);
            g.FillGraphicsPathMone(gp1, ColorLibrary.DropdownBoxColor);
        }

        /// <summary>
        /// The dropdown width is the text width plus 20 pixels for the triangle, and its top is
        /// M_Rect.Y with no vertical margin. The block is then sized to the dropdown and the
        /// rectangle is adjusted.
        /// </summary>
        public override void Calculate()
        {
            ShowStr = model.GetScript();
            M_Rect.Height = LineHeight;
            rect1 = new Rectangle(M_Rect.X + LeftBlankX, M_Rect.Y, GetStrWidth(ShowStr)+20, this.GetStrHeight(ShowStr));
            SetMRectSize(rect1);
            AgainCalculateRect(ref rect1);
            SetSplicRect();
        }

        /// <summary>
        /// Any point inside M_Rect selects the block and returns true; only a point inside rect1
        /// also switches to combo editing.
        /// </summary>
        public override bool MouseClick(Point point, ref SynoTro.MoustState moustState, ref BasicBlockly curBlockly)
        {
            if (!M_Rect.Contains(point))
                return false;
            moustState = SynoTro.MoustState.SelectBlock;
            M_BlockState = BlockState.Select;
            clickFlag = 0;
            curBlockly = this;
            if (rect1.Contains(point))
            {
                ContentRec = rect1;
                moustState = SynoTro.MoustState.EditBlock;
                M_BlockState = BlockState.EditContentCmb;
                editMode = RenroNoEventTool.EditMode.EditCmb0;
            }
            return true;
        }

        /// <summary>
        /// Returns only the parameter expression, e.g. sys.Volume, for use inside another block's
        /// expression.
        /// </summary>
        public override string BlocklyToScript()
        {
            return model.GetScript();
        }
        /// <summary>
        /// The parameter named model shadows the field, so this.model is the selected parameter.
        /// IsNewLine is set to false and left that way for the blocks rendered after this one.
        /// </summary>
        public override string BlocklyToScript(ScriptConvertModel model)
        {
            var str = GetNoteBef(model);
            str += model.GetIndentStr;
            model.IsNewLine = false;
            str += this.model.GetScript();
            str += GetNoteAft();
            str += GetNextBlocklyToScript(model);
            return str;
        }

        /// <summary>
        /// Always reports false.
        /// </summary>
        public bool IsStr()
        {
            return false;
        }

        /// <summary>
        /// Splits a name into runs of letters, digits and underscores.
        /// </summary>
        private MatchCollection GetPropertyName(string name)
        {
            Regex rx1 = new Regex("(\\w+)");
            MatchCollection matches = rx1.Matches(name);
            return matches;
        }

        /// <summary>
        /// Builds a new list on each call, with one item per entry in Models, made from its
        /// ParName.
        /// </summary>
        List<ParItemModel> IEditBlocklyInterface.GetCMBShowList()
        {
            List<ParItemModel> list = new List<ParItemModel>();
            for (int i = 0; i < this.Models.Count; i++)
            {
                list.Add(new ParItemModel(this.Models[i].ParName));
            }
            return list;
        }

        /// <summary>
        /// Linear search by name: the first model whose ParName equals the chosen item's Str_show
        /// becomes selected. With duplicate names the earliest wins, and with no match the
        /// selection is unchanged.
        /// </summary>
        void IEditBlocklyInterface.CMBChangeValue(object value)
        {
            var vl1 = value as ParItemModel;
            for (int i = 0; i < this.Models.Count; i++)
            {
                var mm1= this.Models[i];
                if (vl1.Str_show== mm1.ParName)
                {
                    this.model = Models[i];
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Holds one system parameter's name and type; only the name is used to build the script.
    /// </summary>
    public class SysParModel
    {
        private string parName;

        private Type dataType;

        public string ParName
        {
            get
            {
                return parName;
            }
            set
            {
                parName = value;
            }
        }

        public Type DataType
        {
            get
            {
                return dataType;
            }
            set => dataType = value;
        }

        private MatchCollection GetPropertyName(string name)
        {
            Regex rx1 = new Regex("(\\w+)");
            MatchCollection matches = rx1.Matches(name);
            return matches;
        }

        /// <summary>
        /// Splits ParName into word runs and, when there are at least two, appends the last one.
        /// "Device.Volume" gives Device and Volume, so the result is sys.Volume. A single run such
        /// as "Volume" leaves just "sys.". A null ParName makes Regex.Matches throw
        /// ArgumentNullException.
        /// </summary>
        public string GetScript()
        {
            string s;
            s = "sys.";
           var coll= GetPropertyName(ParName);
            if (coll.Count >= 2)
                s+= coll[coll.Count - 1]?.ToString();
            return s;
        }

        public SysParModel()
        {
        }
    }

}
