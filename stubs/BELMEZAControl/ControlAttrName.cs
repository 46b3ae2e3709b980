// Stand-in for the maker's control library, which cannot be had: the attribute labels.
using System.Collections;

namespace ATKControl.ATKLanguage.ControlAttributesName
{
    /// <summary>
    /// The labels of the control attributes, keyed by attribute.
    /// </summary>
    public static class ControlAttrName
    {
        public static Hashtable hashtable = new Hashtable()
        {
            { "Basic_Name", "控件名字" }, { "Basic_Type", "控件类型" }, { "Basic_ID", "控件序号" },
            { "Basic_Pub", "全局访问" }, { "Basic_Opa", "透明度" },
            { "Coord_X", "横坐标" }, { "Coord_Y", "纵坐标" }, { "Coord_W", "宽度" }, { "Coord_H", "高度" },
            { "Txt", "文本" }, { "Txt_Value", "文本内容" }, { "Txt_Size", "文本长度" }, { "Txt_Font", "字库" },
            { "Txt_Alx", "水平对齐" }, { "Txt_Aly", "垂直对齐" }, { "Txt_Color", "文字颜色" },
            { "Txt_Color2", "按下文字颜色" }, { "Txt_Wrap", "自动换行" }, { "Txt_Row", "行间距" },
            { "Txt_Col", "字间距" }, { "Txt_KB", "键盘" }, { "Txt_PW", "密码" },
            { "Load", "加载" }, { "Load_Mode", "加载方式" }, { "Load_Time", "加载时间" }, { "Load_Type", "加载模式" },
            { "Trans", "过渡" }, { "Trans_Type", "过渡方式" }, { "Trans_Time", "过渡时间" },
            { "Trans_Mode", "过渡模式" }, { "Trans_Val", "过渡值" },
            { "Bg", "背景" }, { "Bg_Type", "背景类型" }, { "Bg_Color", "背景颜色" }, { "Bg_Color2", "按下背景颜色" },
            { "Bg_Pic", "背景图片" }, { "Bg_Pic2", "按下背景图片" },
            { "Page_Tid", "上滑页面" }, { "Page_Bid", "下滑页面" }, { "Page_Lid", "左滑页面" }, { "Page_Rid", "右滑页面" },
            { "Btn_Radius", "圆角" }, { "Btn_Lock_Val", "状态" },
            { "Cb_Bg_Color", "背景颜色" }, { "Cb_Fg_Color", "前景颜色" }, { "Cb_Style", "样式" }, { "Cb_Checked", "选中" },
            { "Switch_Bg0", "关闭背景" }, { "Switch_Bg2", "打开背景" }, { "Switch_Color1", "底色" },
            { "Switch_Color2", "滑块颜色" }, { "Switch_Val", "状态" }, { "Switch_Size", "滑块大小" },
            { "Slider_Bg_Type", "背景类型" }, { "Slider_Bg_Color", "背景颜色" }, { "Slider_Bg_Color2", "进度颜色" },
            { "Slider_Bg_Color3", "滑块颜色" }, { "Slider_Bg_Pic", "背景图片" }, { "Slider_Bg_Pic2", "进度图片" },
            { "Slider_Bg_Pic3", "滑块图片" }, { "Slider_Val", "当前值" }, { "Slider_Min", "最小值" },
            { "Slider_Max", "最大值" }, { "Slider_Dir", "方向" }, { "Slider_Kshape", "滑块形状" },
            { "Slider_Size", "滑块宽度" }, { "Slider_Bgw", "背景宽度" }, { "Slider_Radius", "圆角" },
            { "Bar_Bg_Type", "背景类型" }, { "Bar_Bg_Color", "背景颜色" }, { "Bar_Bg_Color2", "进度颜色" },
            { "Bar_Bg_Pic", "背景图片" }, { "Bar_Bg_Pic2", "进度图片" }, { "Bar_Val", "进度值" },
            { "Bar_Dir", "方向" }, { "Bar_Rad", "圆角" },
            { "Guage_Val", "角度" }, { "Guage_Start", "起始角度" }, { "Guage_Type", "指针类型" },
            { "Guage_Pic", "指针图片" }, { "Guage_Px", "指针横坐标" }, { "Guage_Py", "指针纵坐标" },
            { "Guage_Color", "指针颜色" }, { "Guage_Rofs", "指针偏移" },
            { "Chart_Ch", "通道数" }, { "Chart_Ch_Color1", "通道一颜色" }, { "Chart_Ch_Color2", "通道二颜色" },
            { "Chart_Ch_Color3", "通道三颜色" }, { "Chart_Ch_Color4", "通道四颜色" }, { "Chart_Ch_Width", "线宽" },
            { "Chart_Hor_Div", "水平网格" }, { "Chart_Ver_Div", "垂直网格" }, { "Chart_GColor", "网格颜色" },
            { "Chart_GType", "网格类型" }, { "Chart_GOpa", "网格透明度" }, { "Chart_Dir", "方向" },
            { "Chart_Xnum", "点数" }, { "Chart_Ymin", "最小值" }, { "Chart_YMax", "最大值" },
            { "Chart_XZoom", "水平缩放" }, { "Chart_YZoom", "垂直缩放" },
            { "Qrcode_Bg_Color1", "背景颜色" }, { "Qrcode_Bg_Color2", "前景颜色" }, { "Qrcode_Str", "内容" },
            { "Qrcode_Size", "内容长度" }, { "Qrcode_Show", "显示图片" }, { "Qrcode_Pic", "图片" },
            { "Audio_From", "来源" }, { "Audio_Path", "路径" }, { "Audio_Size", "路径长度" }, { "Audio_Play", "播放" },
            { "Audio_Loop", "循环" }, { "Audio_Time", "当前时间" }, { "Audio_Atime", "总时间" }, { "Audio_Num", "编号" },
            { "Txt_Scroll_KB", "键盘" }, { "Txt_Scroll_Dir", "滚动方向" }, { "Txt_Scroll_Speed", "滚动速度" },
            { "Txt_Scroll_En", "滚动使能" },
            { "Txt_Num_Val", "数值" }, { "Txt_Num_Fmt", "格式" }, { "Txt_Num_Len", "位数" }, { "Txt_Num_Kb", "键盘" },
            { "Txt_Float_Val", "数值" }, { "Txt_Float_Len", "小数位数" }, { "Txt_Float_Kb", "键盘" },
            { "Txt_Roller_Val", "选中项" }, { "Txt_Roller_Str", "选项" }, { "Txt_Roller_Show", "显示行数" },
            { "Txt_Roller_Color", "选中背景颜色" }, { "Txt_Roller_Space", "行间距" },
            { "Txt_Roller_SelColor", "选中文字颜色" }, { "Txt_Roller_Mode", "滚动模式" },
            { "Txt_List_Val", "选中项" }, { "Txt_List_Show", "显示行数" }, { "Txt_List_Color", "选中背景颜色" },
            { "Txt_List_Hid", "隐藏列表" },
            { "Pic_Mode", "显示模式" }, { "Pic_Id", "图片" },
            { "Timer_Time", "周期" }, { "Tiemr_Mode", "模式" }, { "Timer_En", "使能" },
            { "Val_Type", "变量类型" }, { "Val_Txt", "字符串" }, { "Val_Size", "长度" }, { "Val_Val", "数值" },
            { "RTC_Fmt", "格式" }, { "RTC_Font", "字库" }, { "RTC_Color", "文字颜色" }, { "RTC_Str", "分隔符" },
            { "RTC_SEC", "秒" }, { "RTC_Mode", "模式" }, { "RTC_State", "状态" },
        };
    }
}
