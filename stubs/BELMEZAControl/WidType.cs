// Stand-in for the maker's control library, which cannot be had: the control kinds.
namespace ATKControl
{
    /// <summary>
    /// Control kinds. Each number is the index at which ControlAttrInfo registers the kind's
    /// attribute builder; names that spell the same kind share its number.
    /// </summary>
    public enum wid_type
    {
        PAGE = 0, Page = PAGE,
        BUTTON = 1, Btn = BUTTON,
        BUTTON_LOCK = 2, BtnLock = BUTTON_LOCK,
        CHECKBOX = 3, CheckBox = CHECKBOX,
        SWITCH = 4, wid_switch = SWITCH,
        SLIDER = 5, wid_slider = SLIDER,
        BAR = 6,
        GAUGE = 7, Gauge = GAUGE,
        CHART = 8, Chart = CHART,
        AUDIO = 10, Audio = AUDIO,
        VIDEO = 11,
        TXT = 12, wid_text = TXT,
        TXT_SCROLL = 13, wid_textscroll = TXT_SCROLL,
        TXT_NUMBER = 14,
        TXT_FLOAT = 15, TextDec = TXT_FLOAT,
        TXT_SLIDER = 16, wid_textslider = TXT_SLIDER,
        LIST = 17, List = LIST,
        PICTURE = 19, Picture = PICTURE,
        ROLLER = 20, Roller = ROLLER,
        TIMER = 21, wid_timer = TIMER,
        VAR = 22, wid_val = VAR,
        QRCODE = 23, wid_qrcode = QRCODE,
        RTC = 24,
        TOUCH = 25, wid_touch = TOUCH,
        SCREEN = 26, Screensaver = SCREEN,
        KBFULL = 27,
        KBNUM = 28,
        None = 255
    }

    /// <summary>
    /// Whether other pages may reach a control.
    /// </summary>
    public enum access_type
    {
        Private,
        Public
    }
}
