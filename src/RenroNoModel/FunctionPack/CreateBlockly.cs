/*
 * Factory that turns a block kind, an operator string, or a control or system-parameter
 * description into a new block instance. Callers can ask by BlocklyType, with or without a canvas
 * position, or by operator text, which selects a numeric, string or boolean family of blocks.
 * Attribute blocks are built from ControlScriptInfoModel or SysParModel objects, either given
 * directly or looked up by name in a MesageProjectControlInfo. Lookups without a matching case
 * return null rather than throwing, so callers must check the result.
 */
using RenroNo.RenroNoModel.BELMEZAControlAttrInfo;
using RenroNo.RenroNoModel.BlocklyArray;
using RenroNo.RenroNoModel.BlockLyControlAttr;
using RenroNo.RenroNoModel.BlocklyCalculation;
using RenroNo.RenroNoModel.BlocklyLogic;
using RenroNo.RenroNoModel.BlocklyProcess;
using RenroNo.RenroNoModel.BlocklySys;
using RenroNo.RenroNoModel.BlocklySysAPI;
using RenroNo.RenroNoModel.BlocklyValue;
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.ValueBlockly;
using System.Collections.Generic;

namespace RenroNo.RenroNoModel.FunctionPack
{
  // 在 Blockly 的 Library 中实现 Blockly 积木块的创建
  public class CreateBlockly
  {
    // 创建默认的功能块
    public static BasicBlockly CreateBlocklyOfType(BlocklyType blocklyType)
    {
      // Covers only a subset of BlocklyType values and places every block at (0, 0). Anything
      // else, such as BtnAttrBlock, falls through to return null, whereas the positioned overload
      // below handles many more kinds.
      switch(blocklyType)
      {
        case BlocklyType.IntValueBlockly://int变量
          // An int variable block is created with the fixed name "val"; CreatVarBlockly is the way
          // to get any other name.
          return new RenroNo.RenroNoModel.ValueBlockly.VariableBlockly(0, 0, "val");
        case BlocklyType.PageJumpBlockly:
          return new RenroNo.RenroNoModel.ValueBlockly.PageJumpBlockly(0, 0);
        case BlocklyType.PageAttrBlock://page块
          // Here PageAttrBlock yields a plain ControlBasicValueBlockly, while the positioned
          // overload returns a PageBlockly for the same value, so the two overloads are not
          // interchangeable for this kind.
          return new ControlBasicValueBlockly(0, 0);
        case BlocklyType.AssignmentBlock://运算模块之赋值模块
          return new RenroNo.RenroNoModel.CalculationBlockly.AssignmentBlock(0, 0);
        case BlocklyType.IFLogicBlockly://if语句块
          return new RenroNo.RenroNoModel.ValueBlockly.IfLogicBlockly(0, 0);
        case BlocklyType.IFElseLogicBlockly://if/else语句块
          return new RenroNo.RenroNoModel.ValueBlockly.IfElseLogicBlockly(0, 0);
        case BlocklyType.ElseIFLogicBlockly://else/if语句块
          return new ElseIfLogicBlockly(0, 0);
        case BlocklyType.ElseLogicBlockly://else语句块
          return new ElseLogicBlockly(0, 0);
        case BlocklyType.WhileLogicBlockly://while语句块
          return new RenroNo.RenroNoModel.ValueBlockly.WhileLogicBlockly(0, 0);
        case BlocklyType.ForLogicBlockly://for语句块
          return new RenroNo.RenroNoModel.ValueBlockly.ForLogicBlockly(0, 0);
        case BlocklyType.BoolBlockly://bool类型
          return new RenroNo.RenroNoModel.CalculationBlockly.BoolValueBlockly(0, 0);
        case BlocklyType.NumOperaAddBlockly://加运算模块
          return new RenroNo.RenroNoModel.CalculationBlockly.NumOperationAddBlockly(0, 0);
        case BlocklyType.StartBlockly://开始模块
          return new RenroNo.RenroNoModel.ValueBlockly.StartBlockly(0, 0);
        case BlocklyType.BoolAndBlockly://And模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.BoolAndBlockly(0,0);
      }
      // Reached for every BlocklyType not listed above.
      return null;
    }
    // 根据指定的位置创建指定类型的积木块
    public static BasicBlockly CreateBlocklyOfType(BlocklyType blocklyType, int x, int y)
    {
      // Each case forwards x and y unchanged to the block's constructor, with no validation or
      // clamping of the position. The order of cases has no effect, since each value appears once.
      switch (blocklyType)
      {
        case BlocklyType.IntValueBlockly:
          // As in the parameterless overload, the variable is always named "val".
          return new RenroNo.RenroNoModel.ValueBlockly.VariableBlockly(x, y, "val");
        // Control blocks each get the BlocklyValue subclass whose caption and widget type identify
        // that control.
        case BlocklyType.PageAttrBlock://page块
          return new RenroNo.RenroNoModel.BlocklyValue.PageBlockly(x,y);
        case BlocklyType.BtnAttrBlock://Btn块
          return new RenroNo.RenroNoModel.BlocklyValue.BtnBlockly(x, y);
        case BlocklyType.BtnLockBlock://Btn块
          return new RenroNo.RenroNoModel.BlocklyValue.BtnLockBlockly(x, y);
        case BlocklyType.CheckBoxBlock://checkbox块
          return new RenroNo.RenroNoModel.BlocklyValue.CheckBoxBlockly(x,y);
        case BlocklyType.SwitchBlock://switch块
          return new RenroNo.RenroNoModel.BlocklyValue.SwitchBlockly(x, y);
        case BlocklyType.SliderBlock://slider块
          return new RenroNo.RenroNoModel.BlocklyValue.SliderBlockly(x, y);
        case BlocklyType.BarBlock://bar块
          return new RenroNo.RenroNoModel.BlocklyValue.BarBlockly(x, y);
        case BlocklyType.GaugeBlock://Gauge块
          return new RenroNo.RenroNoModel.BlocklyValue.GaugeBlockly(x, y);
        case BlocklyType.ChartBlock://Chart块
          return new RenroNo.RenroNoModel.BlocklyValue.ChartBlockly(x, y);
        case BlocklyType.QrcodeBlock://二维码块
          return new RenroNo.RenroNoModel.BlocklyValue.QrcodeBlockly(x, y);
        case BlocklyType.AudioBlock://音频块
          return new RenroNo.RenroNoModel.BlocklyValue.AudioBlockly(x, y);
        case BlocklyType.VideoBlock://Video块
          return new RenroNo.RenroNoModel.BlocklyValue.VideoBlockly(x, y);
        case BlocklyType.TextBlock://标签块块
          return new RenroNo.RenroNoModel.BlocklyValue.TextBlockly(x, y);
        case BlocklyType.TextScrollBlock://滚动文本块块
          return new RenroNo.RenroNoModel.BlocklyValue.TextScrollBlockly(x, y);
        case BlocklyType.TextNumBlock://整数文本块块
          return new RenroNo.RenroNoModel.BlocklyValue.TextNumBlockly(x, y);
        case BlocklyType.TextDecBlock://小数文本块块
          return new RenroNo.RenroNoModel.BlocklyValue.TextDecBlockly(x, y);
        case BlocklyType.TextSliderBlock://滚动选择文本块块
          return new RenroNo.RenroNoModel.BlocklyValue.TextSliderBlockly(x, y);
        case BlocklyType.ListBlock://列表块
          return new RenroNo.RenroNoModel.BlocklyValue.ListBlockly(x, y);
        case BlocklyType.ScrollBarBlock://滚动条块
          return new RenroNo.RenroNoModel.BlocklyValue.ScrollBarBlockly(x, y);
        case BlocklyType.PictureBlock://图片块
          return new RenroNo.RenroNoModel.BlocklyValue.PictureBlockly(x, y);
        case BlocklyType.RollerBlock://滚动块
          return new RenroNo.RenroNoModel.BlocklyValue.RollerBlockly(x, y);
        case BlocklyType.TimerBlock://定时器块
          return new RenroNo.RenroNoModel.BlocklyValue.TimerBlockly(x, y);
        case BlocklyType.ValBlock:
          return new RenroNo.RenroNoModel.BlocklyValue.ValBlockly(x, y);
        case BlocklyType.TouchBlock:
          return new RenroNo.RenroNoModel.BlocklyValue.TouchBlockly(x, y);
        case BlocklyType.ScreenBlock:
          return new RenroNo.RenroNoModel.BlocklyValue.ScreenBlockly(x, y);
        case BlocklyType.AssignmentBlock://运算模块之赋值模块
          return new RenroNo.RenroNoModel.CalculationBlockly.AssignmentBlock(x,y);
        case BlocklyType.IFLogicBlockly://if语句块
          return new RenroNo.RenroNoModel.ValueBlockly.IfLogicBlockly(x, y);
        case BlocklyType.IFElseLogicBlockly://if/else语句块
          return new RenroNo.RenroNoModel.ValueBlockly.IfElseLogicBlockly(x, y);
        case BlocklyType.ElseIFLogicBlockly://else/if语句块
          return new ElseIfLogicBlockly(x,y);
        case BlocklyType.ElseLogicBlockly://else语句块
          return new ElseLogicBlockly(x,y);
        case BlocklyType.WhileLogicBlockly://while语句块
          return new RenroNo.RenroNoModel.ValueBlockly.WhileLogicBlockly(x,y);
        case BlocklyType.ForLogicBlockly://for语句块
          return new RenroNo.RenroNoModel.ValueBlockly.ForLogicBlockly(x,y);
        case BlocklyType.BoolBlockly://bool类型
          return new RenroNo.RenroNoModel.CalculationBlockly.BoolValueBlockly(x,y);
        case BlocklyType.NumOperaAddBlockly://加运算模块
          return new RenroNo.RenroNoModel.CalculationBlockly.NumOperationAddBlockly(x,y);
        case BlocklyType.StartBlockly://开始模块
          return new RenroNo.RenroNoModel.ValueBlockly.StartBlockly(x,y);
        case BlocklyType.BoolAndBlockly://And模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.BoolAndBlockly(x,y);
        case BlocklyType.AutoAddBlockly://自加运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.AutoAddBlockly(x,y);
        case BlocklyType.AutoLessBlockly://自减运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.AutoLessBlockly(x,y);
        case BlocklyType.NumLessBlockly://减运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.NumLessBlockly(x,y);
        case BlocklyType.MultiplyBlockly://乘运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.MultiplyBlockly(x,y);
        case BlocklyType.DivisionBlockly://除运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.DivisionBlockly(x,y);
        case BlocklyType.RemainderBlockly://余数运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.RemainderBlockly(x,y);
        case BlocklyType.NotEqualBlockly://不等于运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.NotEqualBlockly(x,y);
        case BlocklyType.MoreBlockly://大于运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.MoreBlockly(x,y);
        case BlocklyType.MoreEqualBlockly://大于等于运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.MoreEqualBlockly(x,y);
        case BlocklyType.LessBlockly://小于运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.LessBlockly(x,y);
        case BlocklyType.LessEqualBlockly://小于等于运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.LessEqualBlockly(x,y);
        case BlocklyType.BoolOrBlockly://或运算模块
          return new RenroNo.RenroNoModel.BlocklyCalculation.BoolOrBlockly(x,y);
        case BlocklyType.AssignAddEqualBlockly://赋值加等运算模块
          return new RenroNo.RenroNoModel.BlocklyProcess.AssignAddEqualBlockly(x,y);
        case BlocklyType.AssignLessEqualBlockly://赋值减等运算模块
          return new RenroNo.RenroNoModel.BlocklyProcess.AssignLessEqualBlockly(x,y);
        case BlocklyType.AssignMultiplicationEqulaBlockly://赋值乘等运算模块
          return new RenroNo.RenroNoModel.BlocklyProcess.AssignMultiplicationEqulaBlockly(x,y);
        case BlocklyType.AssignRemainderEqualBlock://赋值取余等运算类
          return new RenroNo.RenroNoModel.BlocklyProcess.AssignRemainderEqualBlock(x,y);
        case BlocklyType.AssignDivisionEqualBlock://赋值除等运算类
          return new RenroNo.RenroNoModel.BlocklyProcess.AssignDivisionEqualBlock(x,y);
        case BlocklyType.StrAddBlock://字符串加运算
          return new RenroNo.RenroNoModel.BlocklyProcess.StrAddBlockly(x, y);
        case BlocklyType.StrLessBlock://字符串减运算
          return new RenroNo.RenroNoModel.BlocklyProcess.StrLessBlockly(x, y);
        case BlocklyType.AssignStrAddEqualBlock://字符串加等运算模块
          return new RenroNo.RenroNoModel.BlocklyProcess.AssignStrAddEqulaBlockly(x, y);
        case BlocklyType.AssignStrLessEqualBlock://字符串减等运算模块
          return new RenroNo.RenroNoModel.BlocklyProcess.AssignStrLessEqulaBlockly(x, y);
        case BlocklyType.AssignStrBlock://字符串赋值运算类
          return new RenroNo.RenroNoModel.BlocklyProcess.AssignStrBlockly(x, y);
        case BlocklyType.PageJumpBlockly:
          return new RenroNo.RenroNoModel.ValueBlockly.PageJumpBlockly(x, y);
        case BlocklyType.PrintBlock://printf方法类
          return new RenroNo.RenroNoModel.BlocklyProcess.PrintfBlockly(x, y);
        case BlocklyType.PlayBlock://play方法类
          return new RenroNo.RenroNoModel.BlocklyProcess.PlayBlockly(x, y);
        case BlocklyType.SysAPI_ACK://SYS系统函数
          // The system API blocks, like the other cases, are given only a position; no model or
          // name is attached here.
          return new SysAPIACKBlcokly(x, y);
        case BlocklyType.SysAPI_Version:
          return new SysAPIVersionBlockly(x, y);
        case BlocklyType.SysAPI_Rest:
          return new SysAPIRestBlockly(x, y);
        case BlocklyType.SysAPI_Get:
          return new SysAPItGetBlockly(x, y);
        case BlocklyType.SysAPI_Move:
          return new SysAPIMoveBlockly(x, y);
        case BlocklyType.SysAPI_Click:
          return new SysAPIClickBlcokly(x, y);
        case BlocklyType.SysAPI_Vis:
          return new SysAPIVisBlockly(x, y);
        case BlocklyType.SysAPI_Tsw:
          return new SysAPITswBlockly(x, y);
        case BlocklyType.SysAPI_Cadd:
          return new SysAPICaddBlockly(x, y);
        case BlocklyType.SysAPI_Covx:
          return new SysAPICovxBlockly(x, y);
        case BlocklyType.SysAPI_Beep:
          return new SysAPIBeepBlockly(x, y);
        case BlocklyType.SysAPI_Rtcs:
          return new SysAPIRtcsBlockly(x, y);
        case BlocklyType.ControlNameID://控件名称
          return new ControlNameIDBlockly(x,y);
        case BlocklyType.SysAPI_Randset:
          return new SysAPIRandsetBlockly(x,y);
        case BlocklyType.SysAPI_Cclear:
          return new SysAPICclearBlockly(x, y);
        case BlocklyType.SysAPI_Caddt:
          return new SysAPICaddtBlockly(x, y);
        case BlocklyType.SysAPI_Print:
          return new SysAPIPrint(x, y);
        case BlocklyType.SysAPI_Printh:
          return new SysAPIPrinth(x, y);
        case BlocklyType.SysAPI_GetCode:
          return new SysAPIGetCode(x, y);
        case BlocklyType.ControlGroup:
          return new ControlGroupBlockly(x, y);
      }
      // Unlisted kinds return null, so a new BlocklyType needs a case here before blocks of it can
      // be created this way.
      return null;
    }

    /// <summary>
    /// Unlike the BlocklyType overloads, this lets the caller pick the variable's name.
    /// </summary>
    public static BasicBlockly CreatVarBlockly(string name, int x,int y)
    {
      return new VariableBlockly(x, y, name);
    }

    /// <summary>
    /// 指定运算符和强类型
    /// </summary>
    public static RenroNo.RenroNoModel.CalculationBlockly.AssignmentBlock CreatAssignmentBlock(string operat,bool strFlag)
    {
      // strFlag selects the string operator table, and neither table falls back to the other, so
      // CreatAssignmentBlock("*", true) returns null even though the numeric table has "*".
      if (strFlag)
        return CreatStrAssignmentBlock(operat);
      else
        return CreatAssignmentBlock(operat);
    }

    /// <summary>
    /// 指定运算符生成赋值模块
    /// </summary>
    public static RenroNo.RenroNoModel.CalculationBlockly.AssignmentBlock CreatAssignmentBlock(string operat)
    {
      // Every class returned here, including the comparison and logic blocks, is usable as an
      // AssignmentBlock, which is why the common base can be the return type. Matching is an exact
      // string comparison, so " +" with a space or any unknown symbol returns null.
      switch (operat)
      {
        case "&&":
          return new BoolAndBlockly();
        case "||":
          return new BoolOrBlockly();
        case "==":
          // Equality maps to BoolValueBlockly itself, the type that CreatBoolBlock returns all
          // comparison blocks as.
          return new BoolValueBlockly();
        case "!=":
          return new NotEqualBlockly();
        case ">":
          return new MoreBlockly();
        case ">=":
          return new MoreEqualBlockly();
        case "<":
          return new LessBlockly();
        case "<=":
          return new LessEqualBlockly();
        case "+":
          // Arithmetic operators map to the numeric blocks; the same symbols "+" and "-" give
          // string blocks only through CreatStrAssignmentBlock.
          return new NumOperationAddBlockly();
        case "-":
          return new NumLessBlockly();
        case "*":
          return new MultiplyBlockly();
        case "/":
          return new DivisionBlockly();
        case "%":
          return new RemainderBlockly();
        case "=":
          // Plain "=" gives the base AssignmentBlock built with its parameterless constructor.
          return new AssignmentBlock();
        case "+=":
          // Compound assignments map to the same class names that the positioned
          // CreateBlocklyOfType builds for the matching Assign* kinds, here without a position.
          return new AssignAddEqualBlockly();
        case "-=":
          return new AssignLessEqualBlockly();
        case "*=":
          return new AssignMultiplicationEqulaBlockly();
        case "/=":
          return new AssignDivisionEqualBlock();
        case "%=":
          return new AssignRemainderEqualBlock();
      }
      return null;
    }

    /// <summary>
    /// Only five operators have string forms; any other text, including "*" or "==", returns null.
    /// "+" and "-" return operator blocks (StrAddBlockly, StrLessBlockly), while the others return
    /// compound or plain assignment blocks.
    /// </summary>
    public static RenroNo.RenroNoModel.CalculationBlockly.AssignmentBlock CreatStrAssignmentBlock(string operat)
    {
      switch (operat)
      {
        case "=":
          return new AssignStrBlockly();
        case "+=":
          return new AssignStrAddEqulaBlockly();
        case "-=":
          return new AssignStrLessEqulaBlockly();
        case "+":
          return new StrAddBlockly();
        case "-":
          return new StrLessBlockly();
      }
      return null;
    }

    /// <summary>
    /// Restricted to logic and comparison operators, all returned as BoolValueBlockly. Arithmetic
    /// or assignment operators such as "+" or "=" return null, so CreatAssignmentBlock is needed
    /// for those.
    /// </summary>
    public static RenroNo.RenroNoModel.CalculationBlockly.BoolValueBlockly CreatBoolBlock(string operat)
    {
      switch (operat)
      {
        case "&&":
          return new RenroNo.RenroNoModel.BlocklyCalculation.BoolAndBlockly();
        case "||":
          return new RenroNo.RenroNoModel.BlocklyCalculation.BoolOrBlockly();
        case "==":
          return new BoolValueBlockly();
        case "!=":
          return new NotEqualBlockly();
        case ">":
          return new MoreBlockly();
        case ">=":
          return new MoreEqualBlockly();
        case "<":
          return new LessBlockly();
        case "<=":
          return new LessEqualBlockly();
      }
      return null;
    }
    /// <summary>
    /// Maps a call name to its block: "page" gives a PageJumpBlockly and "printf" gives a
    /// PrintfBlockly, which is therefore a kind of PageJumpBlockly. Every other name returns null.
    /// </summary>
    public static RenroNo.RenroNoModel.ValueBlockly.PageJumpBlockly CreatAPIBlock(string name)
    {
      switch (name)
      {
        case "page":
          // Both results use parameterless constructors, so no position is set here.
          return new PageJumpBlockly();
        case "printf":
          return new RenroNo.RenroNoModel.BlocklyProcess.PrintfBlockly();
        case "play":
          break;
      }
      return null;
    }

    /// <summary>
    /// The model is assigned after construction, so the block holds the same ControlScriptInfoModel
    /// instance the caller passed in.
    /// </summary>
    public static ControlAttrBlockly CreatControlAttrBlockly(ControlScriptInfoModel model,int x,int y)
    {
      ControlAttrBlockly qq = new ControlAttrBlockly(x,y);
      qq.InfoModel = model;
      return qq;
    }

    /// <summary>
    /// 创建设置控件属性块
    /// </summary>
    public static ControlAttrAssignBlockly CreatControlAttrAssignBlockly(ControlScriptInfoModel model, int x, int y)
    {
      // Same pattern as the read block: the position comes from x and y, then the given model is
      // attached to InfoModel.
      ControlAttrAssignBlockly qq = new ControlAttrAssignBlockly(x, y);
      qq.InfoModel = model;
      return qq;
    }

    /// <summary>
    /// Looks the attribute up in info by str and places the block at (0, 0). The lookup result is
    /// not checked, so a block is built even when GetAttrInfo returns null.
    /// </summary>
    public static ControlAttrAssignBlockly CreatControlAttrAssignBlockly(MesageProjectControlInfo info,string str)
    {
      ControlScriptInfoModel modle = info.GetAttrInfo(str);
      return CreatControlAttrAssignBlockly(modle,0,0);
    }

    public static ControlAttrBlockly CreatControlAttrBlockly(MesageProjectControlInfo info, string str)
    {
      ControlScriptInfoModel modle = info.GetAttrInfo(str);
      // An unknown attribute name gives no block at all, rather than a block with an empty model.
      if (modle == null)
        return null;
      return CreatControlAttrBlockly(modle, 0, 0);
    }

    /// <summary>
    /// Models holds the full choice list and Model the current selection, which defaults to the
    /// first entry. With a null or empty list, Model is left at whatever SysParBlockly sets by
    /// default.
    /// </summary>
    public static SysParBlockly CreatSysAttrBlockly(List<SysParModel> models, int x, int y)
    {
      SysParBlockly qq = new SysParBlockly(x, y);
      // The list is stored by reference, so later changes the caller makes to it are seen through
      // qq.Models.
      qq.Models = models;
      if(qq.Models != null && qq.Models.Count > 0)
      {
        // Index 0 is read only after the count check, which keeps an empty list from throwing.
        qq.Model = models[0];
      }
      return qq;
    }

    public static SysParBlockly CreatSysAttrBlockly(MesageProjectControlInfo info, string str)
    {
      // Global parameters come first and local ones are appended after them, so the combined list,
      // which also becomes qq.Models, keeps that order.
      List<SysParModel> models = info.GetSysPar(info.sys);
      models.AddRange(info.GetSysLocalPar(info.sysLocal));
      SysParBlockly qq = CreatSysAttrBlockly(models, 0, 0);
      
      // The loop has no break, so when several entries share the script text str the last one
      // wins; with no match, Model stays at the first entry chosen above. For example, scripts
      // ["a", "b", "b"] and str "b" select index 2.
      for(int i = 0;i < models.Count;i++)
      {
        // GetScript is called on every entry, so each SysParModel in the merged list must be
        // non-null.
        if (models[i].GetScript() == str)
          qq.Model = models[i];
      }
      return qq;
    }

    /// <summary>
    /// 创建设置全局变量属性块
    /// </summary>
    public static SysParAssignBlockly CreatSysAttrAssignBlockly(SysParModel model, int x, int y)
    {
      // The assign block receives a single model through InfoModel rather than a list.
      SysParAssignBlockly qq = new SysParAssignBlockly(x, y);
      qq.InfoModel = model;
      return qq;
    }

    /// <summary>
    /// Resolves str to one SysParModel through GetSysParModel and builds the block at (0, 0) around
    /// it.
    /// </summary>
    public static SysParAssignBlockly CreatSysAttrAssignBlockly(MesageProjectControlInfo info, string str)
    {
      SysParModel modle = info.GetSysParModel(str);
      return CreatSysAttrAssignBlockly(modle, 0, 0);
    }   
  }
}
