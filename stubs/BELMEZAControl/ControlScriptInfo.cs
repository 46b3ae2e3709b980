// Stand-in for the maker's control library, which cannot be had: what a script knows of a control.
using ATKControl;
using ATKControl.ATKControlAttrStruct;

namespace ATKControl.ATKControlAttrStruct
{
    /// <summary>
    /// The variant of a control's attributes: its background kind and a second kind-specific choice.
    /// </summary>
    public class ControlScriptParameter
    {
        public int bgType;
        public int Par2;
    }
}

namespace BELMEZAControl.BELMEZAControlAttrStruct
{
    /// <summary>
    /// A control as scripts name it: its kind, name, page and attribute variant.
    /// </summary>
    public class ControlScriptInfo
    {
        public wid_type type;
        public string name;
        public string pageName;
        public bool CrossPageFlag;
        public ControlScriptParameter par = new ControlScriptParameter();

        public override string ToString()
        {
            return name;
        }
    }
}
