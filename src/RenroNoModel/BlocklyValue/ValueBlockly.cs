/*
 * Defines the value blocks that stand for individual screen controls. Each is a subclass of
 * ControlBasicValueBlockly whose constructor passes the canvas position on and stores a display
 * caption in ControlTypeName. Their overrides pair a BlocklyType tag with an ATKControl.wid_type.
 * ControlAttrValueBlockly is a separate value block that turns a selected control, attribute group
 * and attribute into a dotted script reference.
 */
using RenroNo.RenroNoModel.BlocklyValue;
using RenroNo.RenroNoModel.BELMEZAControlAttrInfo;
using System.Collections.Generic;

namespace RenroNo.RenroNoModel.BlocklyValue
{
  class BtnLockBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.BtnLockBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.BtnLock;

    /// <summary>
    /// The caption is stored in ControlTypeName, and x and y go unchanged to the base constructor.
    /// </summary>
    public BtnLockBlockly(int x,int y):base(x,y)
    {
      ControlTypeName = "自锁按钮属性";
    }
  }

  class BtnBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.BtnAttrBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.Btn;
    /// <summary>
    /// The parameterless constructor chains to (0, 0), so the caption is still set when a block is
    /// built without a position.
    /// </summary>
    public BtnBlockly()
      : this(0, 0)
    {
    }

    public BtnBlockly(int x,int y): base(x,y)
    {
      ControlTypeName = "按钮属性";
    }
  }

  /// <summary>
  /// PageBlockly overrides only type, so its M_BlockType is whatever ControlBasicValueBlockly
  /// provides.
  /// </summary>
  class PageBlockly : ControlBasicValueBlockly
  {
    public override ATKControl.wid_type type => ATKControl.wid_type.Page;
    public PageBlockly()
      : this(0, 0)
    {
    }
    public PageBlockly(int x,int y) : base(x,y)
    {
      ControlTypeName = "页面属性";
    }
  }

  class AudioBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.AudioBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.Audio;
    public AudioBlockly(int x, int y) : base(x, y)
    {
      ControlTypeName = "音频";
    }
  }

  class GaugeBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.GaugeBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.Gauge;
    public GaugeBlockly(int x,int y):base(x,y)
    {
      ControlTypeName = "指针";
    }
  }

  class TextDecBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.TextDecBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.TextDec;
    public TextDecBlockly(int x,int y) : base(x,y)
    {
      ControlTypeName = "小数文本";
    }
  }

  class ListBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.ListBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.List;
    public ListBlockly(int x,int y) : base(x,y)
    {
      ControlTypeName = "列表空间";
    }
  }

  class PictureBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.PictureBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.Picture;
    public PictureBlockly(int x,int y):base(x,y)
    {
      ControlTypeName = "图片";
    }
  }

  class RollerBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.RollerBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.Roller;
    public RollerBlockly(int x, int y) : base(x, y)
    {
      ControlTypeName = "滑动选择文本";
    }
  }
  //屏保
  class ScreenBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.ScreenBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.Screensaver;
    public ScreenBlockly(int x, int y) : base(x, y)
    {
      ControlTypeName = "屏保";
    }
  }
  /// <summary>
  /// 滚动条
  /// </summary>
  class ScrollBarBlockly : ControlBasicValueBlockly
  {
    /// <summary>
    /// Only M_BlockType is overridden here, so type keeps the value inherited from
    /// ControlBasicValueBlockly.
    /// </summary>
    public override BlocklyType M_BlockType => BlocklyType.ScrollBarBlock;
    public ScrollBarBlockly(int x, int y) : base(x, y)
    {
      ControlTypeName = "滚动条";
    }
  }
  class CheckBoxBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.CheckBoxBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.CheckBox;
    public CheckBoxBlockly(int x,int y) : base(x,y)
    {
      ControlTypeName = "复选框";
    }    
  }

  /// <summary>
  /// A value block whose script is a path to one control attribute. BlocklyFunType marks it as a
  /// value block, and its M_BlockType is None.
  /// </summary>
  class ControlAttrValueBlockly : BasicBlockly
  {
    public override BlockltFunType BlocklyFunType => BlockltFunType.ValueFunBlock;
    public override BlocklyType M_BlockType => BlocklyType.None;
    
    /// <summary>
    /// The three object fields below are the only inputs to BlocklyToScript, and any of them that
    /// is null simply drops its segment.
    /// </summary>
    public BELMEZAControl.BELMEZAControlAttrStruct.ControlScriptInfo controlScriptInfo;
    public ControlAttrGroupInfo groupInfo;
    public ControlAttrModel controlAttr;

    /// <summary>
    /// BlocklyToScript does not read these string defaults; it uses the object fields above.
    /// </summary>
    public string ControlName = "page";
    public string AttrGroupName = "bg";
    public string AttrName = "color";

    public bool ShowLevel2 = false;

    /// <summary>
    /// Virtual so that subclasses can report their own widget kind; it defaults to Page.
    /// </summary>
    public virtual ATKControl.wid_type type => ATKControl.wid_type.Page;

    /// <summary>
    /// Builds the reference by appending '.'-separated segments in the fixed order control, group,
    /// attribute. For example, name "page", group Script "bg" and attribute Script "color" give
    /// "page.bg.color". With no control info but a group "bg", the result starts with a dot, ".bg".
    /// With all three null, it is the empty string.
    /// </summary>
    public override string BlocklyToScript()
    {
      string ctrlName = string.Empty;
      // Casting to object makes this a plain reference null check that bypasses any == operator
      // the ControlScriptInfo type may overload.
      if((object)controlScriptInfo != null)
      {
        ctrlName += controlScriptInfo.name;
      }
      if(groupInfo != null)
      {
        ctrlName = ctrlName + "." + groupInfo.Script;
      }
      if(controlAttr != null)
      {
        ctrlName = ctrlName + "." + controlAttr.Script;
      }
      return ctrlName;
    }
  }

  class ChartBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.ChartBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.Chart;
    public ChartBlockly(int x,int y) : base(x,y)
    {
      ControlTypeName = "曲线";
    }
  }

  class BarBlockly : ControlBasicValueBlockly
  {
    public override BlocklyType M_BlockType => BlocklyType.BarBlock;
    public override ATKControl.wid_type type => ATKControl.wid_type.BAR;
    public BarBlockly(int x,int y): base(x,y)
    {
      ControlTypeName = "进度条";
    }

  }

  class FsViewBlockly
  {
    public FsViewBlockly()
    {

    }
  }

  class FSBlockly
  {
    public FSBlockly()
    {

    }
  }
}
