// Stand-in for the maker's control library, which cannot be had: a control on a page, with its
// attributes laid out as the designer's property grid shows them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ATKControl;
using ATKControl.ATKControlAttrStruct;

namespace BELMEZAControl
{
    public class ControlBasicCom
    {
        public access_type Access;
    }

    /// <summary>
    /// A control. Each property it shows is an attribute group: the plain group "Basic" holds the
    /// attributes a script names as ctrl.attr, a group "Bg(bg)" those named ctrl.bg.attr. Each
    /// attribute shows as "Name(script)".
    /// </summary>
    public class ControlBasic : CustomTypeDescriptor
    {
        const string Basic = "name type id ", Pub = "pub opa ", Pos = "x y w h ",
            Load = "load:type,time,mode ", Txt = "txt:size,font,alx,aly,color,color2 ",
            Txt2 = "txt:size,font,alx,aly,color,wrap,row,col ", Txt3 = "txt:font,alx,aly,color,wrap,row,col ",
            Roll = "txt:txt,size,font,color,color2 val str show color space mode";

        /// <summary>
        /// The attributes of each kind, in its first variant (bgType 0, Par2 0).
        /// </summary>
        static readonly Dictionary<wid_type, string> kinds = new Dictionary<wid_type, string>
        {
            { wid_type.PAGE, Basic + Pos + "bg:type,color " + Load + "tid bid lid rid" },
            { wid_type.BUTTON, Basic + Pub + Pos + "bg:type,color2,color txt " + Txt + Load + "Trans:type,time,mode,val rad" },
            { wid_type.BUTTON_LOCK, Basic + Pub + Pos + "bg:type,color,color2 " + Load + "txt " + Txt + "Trans:type,time,mode,val rad val" },
            { wid_type.CHECKBOX, Basic + Pub + Pos + "bg:color,color2 " + Load + "sharp val" },
            { wid_type.SWITCH, Basic + Pub + Pos + "bg:color,color2 fg:color,color2 " + Load + "val size" },
            { wid_type.SLIDER, Basic + Pub + Pos + "bg:type,color,color2,color3 " + Load + "val min max dir kshape kw bgw rad" },
            { wid_type.BAR, Basic + Pub + Pos + "bg:type,color,color2 " + Load + "val dir rad" },
            { wid_type.GAUGE, Basic + Pub + Pos + "bg:type,color " + Load + "val start pic" },
            { wid_type.CHART, Basic + Pub + Pos + "bg:type,color " + Load + "ch color1 color2 color3 color4 wid hor ver gcolor gtype gopa dir xnum ymin ymax xzoom yzoom" },
            { wid_type.AUDIO, Basic + "form path size play loop time atime" },
            { wid_type.VIDEO, Basic + Pos + "form path size play loop time atime" },
            { wid_type.TXT, Basic + Pub + Pos + "bg:type,color txt " + Txt2 + "kb pw" },
            { wid_type.TXT_SCROLL, Basic + Pub + Pos + "bg:type,color " + Load + "txt " + Txt + "kb dir speed en" },
            { wid_type.TXT_NUMBER, Basic + Pub + Pos + "bg:type,color " + Load + Txt3 + "val fmt len kb" },
            { wid_type.TXT_FLOAT, Basic + Pub + Pos + "bg:type,color " + Load + Txt3 + "val len kb" },
            { wid_type.TXT_SLIDER, Basic + Pub + Pos + "bg:type,color " + Load + Roll },
            { wid_type.LIST, Basic + Pub + Pos + "bg:type,color,color2 txt:txt,size,font,color,color2 val str show color hid" },
            { wid_type.PICTURE, Basic + Pub + Pos + Load + "mode pic" },
            { wid_type.ROLLER, Basic + Pub + Pos + "bg:type,color " + Load + Roll },
            { wid_type.TIMER, Basic + "time mode en" },
            { wid_type.VAR, Basic + "txt size" },
            { wid_type.QRCODE, Basic + Pub + Pos + "bg:color,color2 " + Load + "str size show pic" },
            { wid_type.RTC, Basic + Pub + Pos + Load + "fmt font color" },
            { wid_type.TOUCH, Basic + Pos },
            { wid_type.SCREEN, Basic + Pos + "bg:type,color" },
            { wid_type.KBFULL, Basic + "font" },
            { wid_type.KBNUM, Basic + Pos + "font" },
        };

        readonly string name;
        readonly wid_type type;
        readonly PropertyDescriptorCollection groups;
        public bool IsPub;
        public ControlBasicCom Basic_Com = new ControlBasicCom();
        public ControlScriptParameter Par = new ControlScriptParameter();

        public ControlBasic(string name, wid_type type, int id, bool isPub)
        {
            this.name = name;
            this.type = type;
            IsPub = isPub;
            Basic_Com.Access = isPub ? access_type.Public : access_type.Private;
            var values = new Dictionary<string, object> { { "name", name }, { "type", (int)type }, { "id", id }, { "pub", isPub ? 1 : 0 } };
            var list = new List<AttrDescriptor>();
            var plain = new AttrDescriptor("Basic", "Basic");
            list.Add(plain);
            foreach (string item in kinds[type].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] part = item.Split(':');
                if (part.Length == 1)
                {
                    plain.Add(part[0], values.TryGetValue(part[0], out object v) ? v : null);
                    continue;
                }
                var group = new AttrDescriptor(part[0], Label(part[0]) + "(" + part[0] + ")");
                foreach (string attr in part[1].Split(','))
                    group.Add(attr, null);
                list.Add(group);
            }
            groups = new PropertyDescriptorCollection(list.ToArray());
        }

        static string Label(string script)
        {
            return char.ToUpperInvariant(script[0]) + script.Substring(1);
        }

        public wid_type GetWidType()
        {
            return type;
        }

        public override string ToString()
        {
            return name;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return groups;
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return groups;
        }

        /// <summary>
        /// An attribute group (its value the group's values by script) or, inside a group, one
        /// attribute (its value read from the group's values).
        /// </summary>
        class AttrDescriptor : PropertyDescriptor
        {
            readonly string display;
            readonly Dictionary<string, object> values = new Dictionary<string, object>();
            readonly List<PropertyDescriptor> children = new List<PropertyDescriptor>();
            readonly Type type;

            public AttrDescriptor(string script, string display, Type type = null) : base(script, null)
            {
                this.display = display;
                this.type = type ?? typeof(Dictionary<string, object>);
            }

            /// <summary>
            /// Text attributes start empty and the others at 0, unless a value is given.
            /// </summary>
            public void Add(string script, object value)
            {
                if (values.ContainsKey(script)) return;
                values[script] = value ?? (script == "txt" || script == "str" || script == "path" ? (object)string.Empty : 0);
                children.Add(new AttrDescriptor(script, Label(script) + "(" + script + ")", values[script].GetType()));
            }

            public override string DisplayName => display;
            public override Type ComponentType => typeof(ControlBasic);
            public override bool IsReadOnly => false;
            public override Type PropertyType => type;
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;

            public override object GetValue(object component)
            {
                var group = component as Dictionary<string, object>;
                return group == null ? values : group[Name];
            }

            public override void SetValue(object component, object value)
            {
                ((Dictionary<string, object>)component)[Name] = value;
            }

            public override PropertyDescriptorCollection GetChildProperties(object instance, Attribute[] filter)
            {
                return new PropertyDescriptorCollection(children.ToArray());
            }
        }
    }
}
