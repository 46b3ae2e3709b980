/*
 * These tests exercise the script converter and the project control info loaded by a new main
 * window from sample-project.txt. GraphicsScriptConvert turns a script into a GraphicsScript of
 * blocks, and BlocklyToScript writes it back. The tests cover exact round trips, text that is
 * rewritten into a standard form, and which block type a control or system name becomes. They also
 * cover MesageProjectControlInfo lookups of attributes, system values, controls and attribute
 * groups.
 */
using System.ComponentModel;
using System.Linq;
using BELMEZAControl.BELMEZAControlAttrStruct;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoModel.BELMEZAControlAttrInfo;
using RenroNo.RenroNoModel.BlockLyControlAttr;
using RenroNo.RenroNoModel.BlocklySys;
using RenroNo.RenroNoModel.Script;
using Xunit;

namespace RenroNo.Tests
{
    public class ScriptTests
    {
        /// <summary>
        /// The info must be set before ScriptToBlockly, because the project's controls decide which
        /// block a name such as t0.txt or page1.t1 becomes.
        /// </summary>
        static GraphicsScript Convert(string script, MesageProjectControlInfo info)
        {
            GraphicsScriptConvert convert = new GraphicsScriptConvert();
            convert.mesageProjectControlInfo = info;
            convert.ScriptToBlockly(script);
            return convert.graphicsScript;
        }

        [Fact]
        public void ScriptInBlocklyToScriptFormComesBackUnchanged()
        {
            // This script is already in the written form: two-space indents, comments kept on
            // their own lines or after a statement, a blank line, "else " with its trailing space,
            // spacing inside calls such as printf, and a final empty entry that ends the text with
            // \r\n. Any change to the writer's formatting breaks the exact comparison.
            string script = string.Join("\r\n",
                "int a,b",
                "//lead",
                "a=1",
                "b=a+1      //after",
                "a=(a+b)*2-b/3%4",
                "if((a>1&&b<2)||a>=3)//mid",
                "",
                "{",
                "//  inner",
                "  a=b==1",
                "}",
                "else if(a!=2)",
                "{",
                "  t0.txt=\"ok\"",
                "}",
                "else ",
                "{",
                "  t0.txt+=\"a\"",
                "}      //tail",
                "while(1)",
                "{",
                "  a++",
                "}",
                "for(a=0;a<5;a++)",
                "{",
                "  b=a",
                "}",
                "page(1)",
                "printf(\"x\" )",
                "play(1,0)",
                "get(a)",
                "move(b0,1,2,3,4,5)",
                "a+=2",
                "click(b0,0)",
                "vis(b0,1)",
                "tsw(b0,1)",
                "a-=2",
                "t0.txt-=\"y\"      //c2",
                "cadd(1,0,a)",
                "caddt(1,0,100)",
                "covx(a,b,0,0)",
                "cclear(1,0)",
                "rest()",
                "a*=2",
                "ack()",
                "a/=2",
                "rtcs(1,2,3,4,5,6)",
                "beep(1,2)",
                "a%=2",
                "version()",
                "a--",
                "randset(0,100)",
                "print(a)",
                "printh(1 )",
                "get_code()",
                "b0.bg.color=sys.dim",
                "wid[a].x=page1.t1.txt",
                "page0.bg.color=t0.txt",
                "");
            GraphicsScript blocks = Convert(script, Ui.NewMainForm().workSpace.mesageProjectControlInfo);
            // CheckBocklySplice must report the blocks as one joined stack before the written text
            // is compared.
            Assert.True(blocks.CheckBocklySplice());
            Assert.Equal(script, blocks.BlocklyToScript());
        }

        /// <summary>
        /// Each case gives input, the written output and blocks.Count. A tab indent becomes two
        /// spaces, and an unreadable get argument is dropped, leaving get() with 1 block.
        /// get(a+b+c) gives 6 blocks. int b=1,c=2 is split into a declaration written first and two
        /// assignments.
        /// </summary>
        [Theory]
        [InlineData("if(a==1)\r\n{\r\n\tb=1\r\n}\r\n", "if(a==1)\r\n{\r\n  b=1\r\n}\r\n", 5)]
        [InlineData("if(a>100000)\r\n{\r\n}\r\n", "if(a>100000)\r\n{\r\n}\r\n", 3)]
        [InlineData("get(0x1G)\r\n", "get()\r\n", 1)]
        [InlineData("get(a+b+c)\r\n", "get(a+b+c)\r\n", 6)]
        [InlineData("a=1\r\nint b=1,c=2\r\nb=c\r\n", "int b,c\r\na=1\r\nb=1\r\nc=2\r\nb=c\r\n", 9)]
        public void OtherScriptFormsBecomeOneStackWithEveryStatement(string script, string written, int count)
        {
            GraphicsScript blocks = Convert(script, Ui.NewMainForm().workSpace.mesageProjectControlInfo);
            Assert.True(blocks.CheckBocklySplice());
            Assert.Equal(written, blocks.BlocklyToScript());
            Assert.Equal(count, blocks.Count);
        }

        [Fact]
        public void ProjectControlsAndSystemValuesBecomeTheirBlocks()
        {
            string script = "t0.txt=\"ok\"\r\nb0.bg.color=sys.dim\r\nclick(page1.t1,0)\r\n";
            GraphicsScript blocks = Convert(script, Ui.NewMainForm().workSpace.mesageProjectControlInfo);
            // Attribute paths become ControlAttrBlockly in script order, a control passed as a
            // click argument becomes ControlNameIDBlockly, and a sys. value becomes SysParBlockly.
            Assert.Equal(new[] { "t0.txt", "b0.bg.color" }, blocks.blocklys.OfType<ControlAttrBlockly>().Select(b => b.BlocklyToScript()));
            Assert.Equal("page1.t1", blocks.blocklys.OfType<ControlNameIDBlockly>().Single().BlocklyToScript());
            Assert.Equal("sys.dim", blocks.blocklys.OfType<SysParBlockly>().Single().BlocklyToScript());
            Assert.Equal(script, blocks.BlocklyToScript());
        }

        [Fact]
        public void AttributeLookUpRules()
        {
            MesageProjectControlInfo info = Ui.NewMainForm().workSpace.mesageProjectControlInfo;
            // Lookups accept name.attr, name.group.attr, a page-qualified control and a page's own
            // attribute, and GetScript returns the same path.
            Assert.Equal("t0.txt", info.GetAttrInfo("t0.txt").GetScript());
            Assert.Equal("b0.txt.font", info.GetAttrInfo("b0.txt.font").GetScript());
            Assert.Equal("page1.t1.txt", info.GetAttrInfo("page1.t1.txt").GetScript());
            Assert.Equal("page0.bid", info.GetAttrInfo("page0.bid").GetScript());
            Assert.Equal(typeof(string), info.GetAttrInfo("t0.txt").DataType);
            PropertyDescriptor basic = TypeDescriptor.GetProperties(info.currentPage.GetControlOfName("t0"))["Basic"];
            // Setting t0's Basic.txt value to null through its property descriptor leaves DataType
            // as string, so the type does not come from the current value.
            basic.GetChildProperties()["txt"].SetValue(basic.GetValue(info.currentPage.GetControlOfName("t0")), null);
            Assert.Equal(typeof(string), info.GetAttrInfo("t0.txt").DataType);
            // Null comes back for an unknown control, an unknown attribute or group member, a bare
            // control name, or a path with an extra segment.
            Assert.Null(info.GetAttrInfo("t9.txt"));
            Assert.Null(info.GetAttrInfo("t0.nope"));
            Assert.Null(info.GetAttrInfo("t0.bg.nope"));
            Assert.Null(info.GetAttrInfo("t0"));
            Assert.Null(info.GetAttrInfo("page1.t1.bg.color.x"));
            Assert.Equal("sys.baud", info.GetSysParModel("sys.baud").GetScript());
            Assert.Null(info.GetSysParModel("sys.nope"));
            Assert.Null(info.GetSysParModel("sys.dim.x"));
            Assert.NotNull(info.GetParModel_Pub("page1.t1"));
            Assert.Null(info.GetParModel_Pub("page1.tm0"));
        }

        [Fact]
        public void ProjectListsControlsByKindAndAttributeGroupsByKind()
        {
            MesageProjectControlInfo info = Ui.NewMainForm().workSpace.mesageProjectControlInfo;
            // Controls of one kind come in page order; CrossPageFlag is set for t1, which is on
            // page1 rather than page0.
            Assert.Equal(new[] { "t0", "t1" }, info.GetControlsScript(ATKControl.wid_type.TXT).Select(c => c.ToString()));
            Assert.Equal(new[] { false, true }, info.GetControlsScript(ATKControl.wid_type.TXT).Select(c => c.CrossPageFlag));
            Assert.Equal(new[] { "page0", "page1" }, info.GetControlsScript(ATKControl.wid_type.PAGE).Select(c => c.ToString()));
            Assert.Equal(new[] { "page0", "page1" }, info.parModels_page.Select(p => p.Str_script));
            Assert.Equal(new[] { "page1.t1" }, info.parModels_pub.Select(p => p.Str_script));
            // The groups offered depend on the control kind: a slider has val, a button does not.
            Assert.Contains("val", info.GetGrouInfos(info.GetControlsScript(ATKControl.wid_type.SLIDER)[0]).Select(g => g.Script));
            Assert.DoesNotContain("val", info.GetGrouInfos(info.GetControlsScript(ATKControl.wid_type.BUTTON)[0]).Select(g => g.Script));
            ControlScriptInfo gauge = new ControlScriptInfo { type = ATKControl.wid_type.GAUGE };
            // With par.Par2 set to 1, a gauge's group list ends with x, y and rofs.
            gauge.par.Par2 = 1;
            Assert.Equal(new[] { "x", "y", "rofs" }, info.GetGrouInfos(gauge).Select(g => g.Script).Reverse().Take(3).Reverse());
            // Even a kind value with no named member still gets a non-empty group list.
            Assert.NotEmpty(info.GetGrouInfos(new ControlScriptInfo { type = (ATKControl.wid_type)18 }));
        }
    }
}
