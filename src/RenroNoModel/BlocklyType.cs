namespace RenroNo.RenroNoModel
{
    /// <summary>
    /// Member values are implicit and sequential up to ControlAttr, so inserting or reordering a
    /// member there shifts every later value, which breaks anything that stores these numbers.
    /// </summary>
    public enum BlocklyType
    {
        /// <summary>
        /// Zero is the default of an uninitialised field, so None stands for "no block type" and no
        /// real block may take it.
        /// </summary>
        None = 0,
        /// <summary>
        /// กๆถ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ
        /// </summary>
        IntValueBlockly,

        /// <summary>
        /// าณ๏ฟฝ๏ฟฝืช๏ฟฝ๏ฟฝ๏ฟฝ้ฃฌ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุธ๏ฟฝืชาณ๏ฟฝ๏ฟฝ๏ฟฝฦฃ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝWorkSpaceSetBlockly
        /// </summary>
        PageJumpBlockly,

        /// <summary>
        /// ๏ฟฝ๏ฟฝำก๏ฟฝุผ๏ฟฝ
        /// </summary>
        PrintBlock,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝฦต๏ฟฝุผ๏ฟฝ
        /// </summary>
        PlayBlock,

        /// <summary>
        /// ๏ฟฝ๏ฟฝศก๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Get,

        /// <summary>
        /// ๏ฟฝฦถ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Move,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Click,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Vis,

        /// <summary>
        /// ๏ฟฝะป๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Tsw,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝำฟุผ๏ฟฝ
        /// </summary>
        SysAPI_Cadd,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Covx,

        /// <summary>
        /// ฯตอณอจ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Rest,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝึฎ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_ACK,

        /// <summary>
        /// ๏ฟฝ๏ฟฝศก๏ฟฝ๏ฟฝวฐสฑ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Rtcs,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Beep,

        /// <summary>
        /// อจ๏ฟฝ๏ฟฝะญ๏ฟฝ๏ฟฝ๏ฟฝวฐ๏ฟฝๆฑพ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Version,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝอผ๏ฟฝ๏ฟฝฮป๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Randset,

        /// <summary>
        /// ๏ฟฝ๏ฟฝีผ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Cclear,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝำฟุผ๏ฟฝ
        /// </summary>
        SysAPI_Caddt,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Print,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ16๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_Printh,

        /// <summary>
        /// ๏ฟฝ๏ฟฝศก๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        SysAPI_GetCode,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        AssignmentBlock,

        /// <summary>
        /// IF๏ฟฝุผ๏ฟฝ
        /// </summary>
        IFLogicBlockly,

        /// <summary>
        /// ELSE๏ฟฝุผ๏ฟฝ
        /// </summary>
        ElseIFLogicBlockly,

        /// <summary>
        /// ELSE๏ฟฝุผ๏ฟฝ
        /// </summary>
        ElseLogicBlockly,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        BoolBlockly,

        /// <summary>
        /// ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        IFElseLogicBlockly,

        /// <summary>
        /// ึง๏ฟฝ๏ฟฝัญ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        WhileLogicBlockly,

        /// <summary>
        /// ึง๏ฟฝ๏ฟฝัญ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        ForLogicBlockly,

        /// <summary>
        /// ๏ฟฝศฝ๏ฟฝ๏ฟฝ๏ฟฝ๏ฟฝุผ๏ฟฝ
        /// </summary>
        NumOperaAddBlockly,

        StartBlockly,

        BoolAndBlockly,

        AutoAddBlockly,

        AutoLessBlockly,

        NumLessBlockly,

        MultiplyBlockly,

        DivisionBlockly,

        RemainderBlockly,

        NotEqualBlockly,

        MoreBlockly,

        MoreEqualBlockly,

        LessBlockly,

        LessEqualBlockly,

        BoolOrBlockly,

        AssignAddEqualBlockly,

        AssignLessEqualBlockly,

        AssignMultiplicationEqulaBlockly,

        AssignDivisionEqualBlock,

        AssignRemainderEqualBlock,

        AssignStrBlock,

        AssignStrAddEqualBlock,

        StrAddBlock,

        AssignStrLessEqualBlock,

        StrLessBlock,

        /// <summary>
        /// Control attribute kinds are pinned to 255 and up so the numbered block kinds above stay
        /// below them; the block list must stay shorter than 255 members.
        /// </summary>
        ControlAttr=255,
        /// <summary>
        /// Set explicitly to 256, so the members after it run 257 onward no matter how ControlAttr
        /// changes.
        /// </summary>
        PageAttrBlock = 256,
        BtnAttrBlock,
        BtnLockBlock,
        CheckBoxBlock,
        SwitchBlock,
        SliderBlock,
        BarBlock,
        GaugeBlock,
        ChartBlock,
        QrcodeBlock,
        AudioBlock,
        VideoBlock,
        TextBlock,
        TextScrollBlock,
        TextNumBlock,
        TextDecBlock,
        TextSliderBlock,
        ListBlock,
        ScrollBarBlock,
        PictureBlock,
        RollerBlock,
        TimerBlock,
        ValBlock,
        FSBlock,

        FsViewBlock,

        TouchBlock,

        ScreenBlock,

        /// <summary>
        /// Explicit values keep these apart from the control block run, which currently ends well
        /// below 512.
        /// </summary>
        ControlNameID=512,
        /// <summary>
        /// Pinned at 528, leaving 513 to 527 free between the two entries.
        /// </summary>
        ControlGroup=528,

        /// <summary>
        /// Uses the largest ushort value, so the underlying numbers all fit in 16 bits as long as
        /// no member goes above it.
        /// </summary>
        Outout=ushort.MaxValue
    }
}
