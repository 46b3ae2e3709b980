// Stand-in for the maker's control library, which cannot be had: the pages of a touch-screen
// project, read from a text file with one line a page: the page's name, then its controls as
// name:KIND, a trailing * marking a control that other pages may use; a line starting with # is a
// comment.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using ATKControl;
using BELMEZAControl.BELMEZAControlPage;

namespace BELMEZAControl.BELMEZAControlPage
{
    /// <summary>
    /// A page: its controls, the page itself first.
    /// </summary>
    public class BELMEZAPageUIList : List<ControlBasic>
    {
        readonly string name;

        public BELMEZAPageUIList(string name)
        {
            this.name = name;
            Add(new ControlBasic(name, wid_type.PAGE, 0, false));
        }

        public ControlBasic GetControlOfName(string name)
        {
            return Find(c => c.ToString() == name);
        }

        public override string ToString()
        {
            return name;
        }
    }
}

namespace BELMEZAControl.ProjectInfo
{
    public class PageInfoList : List<BELMEZAPageUIList>
    {
        public BELMEZAPageUIList GetPageOfName(string name)
        {
            return Find(p => p.ToString() == name);
        }

        public static PageInfoList Load(string path)
        {
            PageInfoList pages = new PageInfoList();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#")) continue;
                BELMEZAPageUIList page = new BELMEZAPageUIList(words[0]);
                for (int i = 1; i < words.Length; i++)
                {
                    string[] part = words[i].TrimEnd('*').Split(':');
                    if (part.Length != 2 || !Enum.TryParse(part[1], out wid_type type) || type == wid_type.None)
                        throw new FormatException(path + ": " + words[i] + " is not name:KIND");
                    page.Add(new ControlBasic(part[0], type, page.Count, words[i].EndsWith("*")));
                }
                pages.Add(page);
            }
            return pages;
        }
    }

    /// <summary>
    /// The device's settings that a script reaches as sys.script.
    /// </summary>
    public class HmiSystemConfigEdit
    {
        [DisplayName("背光亮度(dim)")]
        public int Dim { get; set; } = 100;
        [DisplayName("波特率(baud)")]
        public int Baud { get; set; } = 115200;
        [DisplayName("自动睡眠(sleep)")]
        public int Sleep { get; set; }
        [DisplayName("蜂鸣器音量(volume)")]
        public int Volume { get; set; } = 50;
    }

    /// <summary>
    /// The device's own values that a script reaches as sys.script.
    /// </summary>
    public class HmiSystemLocal
    {
        [DisplayName("系统变量(sys0)")]
        public int Sys0 { get; set; }
        [DisplayName("系统变量(sys1)")]
        public int Sys1 { get; set; }
        [DisplayName("固件版本(version)")]
        public string Version { get; set; } = "1.0";
    }
}

namespace BELMEZAControl.FunctionInterface
{
    /// <summary>
    /// An attribute group whose visible attributes depend on its current values.
    /// </summary>
    public interface IRefreshAttributes
    {
        void RefreshAttributesVisible();
    }
}
