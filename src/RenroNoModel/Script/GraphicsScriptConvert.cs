/*
 * Turns script text into a linked structure of block objects held in graphicsScript.
 * ScriptToBlockly first cuts the text into tokens with SplitScript, then calls ParseProcess once
 * per statement. ParseProcess dispatches on a keyword or operator token to a Parse method, which
 * reads forward through the token list with an index passed by ref and leaves that index on the
 * last token it read. Statements are chained through UpBlockly and NextBlock, while operands and
 * bodies hang off their owner's fields and point back to it through UpBlockly. Expressions are
 * split at the first operator found in a fixed order and parsed recursively, and comments wait in
 * note_bef until the next block takes them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using RenroNo.Util;
using System.Diagnostics;
using System.Text.RegularExpressions;

using RenroNo.RenroNoModel.FunctionPack;
using RenroNo.RenroNoModel.ValueBlockly;
using RenroNo.RenroNoModel.BlocklyLogic;
using RenroNo.RenroNoModel.CalculationBlockly;
using RenroNo.RenroNoModel.BlocklyProcess;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoModel.BlocklySys;
using RenroNo.RenroNoModel.BlocklySysAPI;
using RenroNo.RenroNoModel.BlocklyArray;
using RenroNo.RenroNoModel.BlocklyCalculation;
using RenroNo.RenroNoModel.BlockLyControlAttr;
using RenroNo.RenroNoModel.BELMEZAControlAttrInfo;

namespace RenroNo.RenroNoModel.Script
{
    /// <summary>
    /// Keeps its parse state in fields (the result store, pending comments and project lookups), so
    /// one instance converts one script at a time. ScriptToBlockly is the entry point, and every
    /// other member works on the token list it builds.
    /// </summary>
    public class GraphicsScriptConvert
    {
        /// <summary>
        /// Receives every block built here through AddBlockly, plus the variable names declared by
        /// int lines. It is created once in the constructor and is cleared at the start of each
        /// ScriptToBlockly call.
        /// </summary>
        public GraphicsScript graphicsScript;
        /// <summary>
        /// Project control data that ParseValue uses to resolve names and dotted tokens. Nothing in
        /// this class assigns it, so it has to be set before a script containing an identifier or a
        /// dotted name is parsed; otherwise ParseValue dereferences null.
        /// </summary>
        public MesageProjectControlInfo mesageProjectControlInfo;
        /// <summary>
        /// Argument separator handed to SplitOperator by the call parsers. Only the ASCII comma
        /// splits arguments, because the tokenizer emits the full-width comma as a separate token.
        /// </summary>
        public const string operatcomma = ",";
        /// <summary>
        /// Characters that end a token; every one except the space, tab, newline and NUL is also
        /// emitted as a token of its own.
        /// </summary>
        string segFlag = "(){}[]+-*/%=><&|!,，; \t\n\0";
        /// <summary>
        /// Delimiters that end a token but are never emitted. SplitScript checks this list before
        /// it adds a delimiter to the token list.
        /// </summary>
        string inValidFlag = "\n \t \0 ";

        /// <summary>
        /// First token of a control-group expression such as wid [ 3 ] .x. SplitOperat and
        /// SplitOperator keep this token together with its bracket as a single operand, and
        /// ParseValue(List) passes any group that starts with it to ParseControlGroupBlockly.
        /// </summary>
        string str_wid = "wid";
        /// <summary>
        /// Comments read before a statement and still waiting for an owner. ParseProcess hands the
        /// whole list to the next non-null block and then starts a new list.
        /// </summary>
        List<string> note_bef = new List<string>();

        public GraphicsScriptConvert()
        {
            graphicsScript = new GraphicsScript();
        }

        /// <summary>
        /// Each parser leaves i on the last token it read, so the i++ in this loop moves to the
        /// first unread token. A token that starts no statement, such as the a in a = 1, makes
        /// ParseProcess return null and leaves upBlock unchanged. The loop then reaches =, and
        /// ParseAssign reads a back from the tokens before it.
        /// </summary>
        public void ScriptToBlockly(string script)
        {
            graphicsScript.Clear();
            // Clears comments left over from a previous call, such as those at the end of a script
            // with no statement after them. Without this, they would be given to this run's first
            // block.
            note_bef.Clear();
            int i = 0;

            List<string> processList = SplitScript(script);

            // Last top-level block built so far. ParseProcess links the next statement after it.
            BasicBlockly upBlock = null;

            while (i < processList.Count)
            {
                BasicBlockly b = ParseProcess(processList, upBlock, ref i);
                if (b != null)
                {
                    upBlock = b;
                }

                i++;
            }
        }

        /// <summary>
        /// 将脚本分割为有解析意义的单元
        /// </summary>
        /// <param name="script">原始脚本</param>
        /// <returns>切割单元</returns>
        List<string> SplitScript(string script)
        {
            // Tokens come out in source order. Worked example: a+=1;\r yields a, +=, 1, ; and \r.
            // Line-based steps (int declarations, assignment values and comments) stop only at \r
            // tokens, because \n is dropped here like a space.
            List<string> cell = new List<string>();

            // Gathers the characters of the current name or number. It is flushed when a
            // delimiter, a quote or \r is met, or when the last character of the script is
            // reached.
            string words = string.Empty;

            for (int i = 0; i < script.Length; i++)
            {
                char ch = script[i];

                if (ch == '\"')
                {
                    // Text already in words is not flushed first, so it becomes the start of the
                    // quoted token: ab"x" yields the single token ab"x". SplitQuotes leaves i on
                    // the closing quote, or just before a \r, and the for loop's step moves past
                    // it.
                    i = SplitQuotes(i, script, ref words);
                    cell.Add(words);
                    words = string.Empty;
                }
                else if (segFlag.IndexOf(script[i]) >= 0)
                {
                    if (words != string.Empty)
                    {
                        cell.Add(words);
                        words = string.Empty;
                    }

                    // Drops the tab, newline and NUL (which are in both lists) and the space, so
                    // only real operators and brackets are emitted.
                    if (inValidFlag.IndexOf(ch) < 0 && ch != ' ')
                    {
                        // The delimiter becomes the token, and SplitOperation may append the
                        // following character and move i onto it. This is how == and // come out
                        // as single tokens.
                        words += ch.ToString();
                        SplitOperation(script, ref words, ref i);
                        cell.Add(words);
                    }

                    words = string.Empty;
                }
                else if (script[i] == '\r')//回车时要单列，不然逻辑会混淆
                {

                    if (words != string.Empty)
                    {
                        cell.Add(words);
                        words = string.Empty;
                    }
                    words += ch.ToString();
                    cell.Add(words);
                    words = string.Empty;

                }
                else
                {
                    words += script[i].ToString();
                    // Only a delimiter flushes words, so without this the last name or number
                    // would be lost. It adds the token when the script ends inside one, as with
                    // the 5 in x=5.
                    if (i == script.Length - 1)
                    {
                        cell.Add(words);
                    }
                }
            }
            return cell;

        }

        /// <summary>
        /// Appends from the opening quote up to the closing quote, or up to a '\r' (the '\r' is not
        /// appended, and the index before it is returned so that the caller's step reaches it).
        /// Returns the index to resume from. If neither is found, it returns the starting index.
        /// </summary>
        int SplitQuotes(int index, string script, ref string str)
        {
            // The loop starts on the opening quote, so that quote is appended first. The i !=
            // index test stops that same quote from ending the token at once.
            for (int i = index; i < script.Length; i++)
            {
                if (script[i] == '\r')
                {
                    // Worked example: for "ab\r the token is "ab and i - 1 is the index of b. The
                    // caller adds the token, and its next step lands on \r, which is then emitted
                    // as a line token.
                    return i - 1;
                }
                str += script[i].ToString();

                if (script[i] == '\"' && i != index)
                {
                    return i;
                }
            }

            return index;
        }

        /// <summary>
        /// Looks one character past i and, for a known pair, appends that character and advances i
        /// so the caller skips it. + and - pair with = or with themselves (+=, ++, -=, --), &amp;
        /// and | pair only with themselves, and the seven characters * / % &gt; &lt; = ! pair with
        /// = or /.
        /// </summary>
        void SplitOperation(string script, ref string str, ref int i)
        {
            // With no next character there is nothing to pair, and reading script[i + 1] would go
            // out of range.
            if (script.Length <= i + 1)
                return;
            switch (str)
            {
                case "+":
                    if (script[i + 1] == '=')
                    {
                        str += "=";
                        i++;
                    }
                    else if (script[i + 1] == '+')
                    {
                        str += "+";
                        i++;
                    }
                    break;
                case "-":
                    if (script[i + 1] == '=')
                    {
                        str += "=";
                        i++;
                    }
                    else if (script[i + 1] == '-')
                    {
                        str += "-";
                        i++;
                    }
                    break;
                case "*":
                case "/":
                case "%":
                case ">":
                case "<":
                case "=":
                case "!":
                    if (script[i + 1] == '=')
                    {
                        str += "=";
                        i++;
                    }
                    else if (script[i + 1] == '/')
                    {
                        str += "/";
                        i++;
                    }
                    break;
                case "&":
                    if (script[i + 1] == '&')
                    {
                        str += "&";
                        i++;
                    }
                    break;
                case "|":
                    if (script[i + 1] == '|')
                    {
                        str += "|";
                        i++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Top-level form: besides getting upBlock as its UpBlockly, the new block is set as
        /// upBlock's NextBlock.
        /// </summary>
        BasicBlockly ParseProcess(List<string> scriptList, BasicBlockly upBlock, ref int i)
        {
            return ParseProcess(scriptList, upBlock, true, ref i);
        }

        /// <summary>
        /// flagNext is false only for the first statement of a body or clause. That statement gets
        /// its container as UpBlockly but does not become the container's NextBlock.
        /// </summary>
        BasicBlockly ParseProcess(List<string> scriptList, BasicBlockly upBlock, bool flagNext, ref int i)
        {
            BasicBlockly basciBlockly = null;
            // string.Contains tests for a substring, so this skips line-break, tab, NUL and brace
            // tokens. Braces are skipped because bodies are handed over still wrapped in their
            // braces.
            while ("\r\n\t\0{}".Contains(scriptList[i]))
            {
                i++;

                // Running off the end while skipping, as after a trailing } or \r, ends the
                // statement with no block.
                if (i >= scriptList.Count)
                    return null;
            }

            // Tokens not listed here (names, numbers, ;, parentheses and the rest) give null. The
            // caller's loop then steps over them one at a time until it reaches a keyword or
            // operator it knows.
            switch (scriptList[i])
            {
                case "int":
                    basciBlockly = ParseInt(scriptList, upBlock, ref i);
                    break;
                case "if":
                    basciBlockly = ParseIF(scriptList, ref i);
                    break;
                case "else":
                    basciBlockly = ParseElse(scriptList, ref i);
                    break;
                case "while":
                    basciBlockly = ParseWhile(scriptList, ref i);
                    break;
                case "for":
                    basciBlockly = ParseFor(scriptList, ref i);
                    break;
                case "page":
                    basciBlockly = ParseAPI(scriptList, scriptList[i], ref i);
                    break;
                case "printf":
                    basciBlockly = ParseSysAPI_Printf(scriptList, ref i);
                    break;
                case "play":
                    basciBlockly = ParsePlay(scriptList, ref i);
                    break;
                case "get":
                    basciBlockly = ParseSysAPI_Get(scriptList, ref i);
                    break;
                case "move":
                    basciBlockly = ParseSysAPI_Move(scriptList, ref i);
                    break;
                case "click":
                    basciBlockly = ParseSysAPI_Click(scriptList, ref i);
                    break;
                case "vis":
                    basciBlockly = ParseSysAPI_VIS(scriptList, ref i);
                    break;
                case "tsw":
                    basciBlockly = ParseSysAPI_TSW(scriptList, ref i);
                    break;
                case "cadd"://cadd(控件值,显示,数值);
                    basciBlockly = ParsSysAPI_Cadd(scriptList, ref i);
                    break;
                case "covx"://covx(str_attr0, str_attr1)```填充被框选数据
                    basciBlockly = ParsSysAPI_Covx(scriptList, ref i);
                    break;
                case "rest":
                    basciBlockly = ParsSysAPI_Rest(scriptList, ref i);
                    break;
                case "ack":
                    basciBlockly = ParsSysAPI_ACK(scriptList, ref i);
                    break;
                case "rtcs":
                    basciBlockly = ParsSysAPI_RTC(scriptList, ref i);
                    break;
                case "beep":
                    basciBlockly = ParsSysAPI_Beep(scriptList, ref i);
                    break;
                case "version":
                    basciBlockly = ParsSysAPI_Version(scriptList, ref i);
                    break;
                case "randset":
                    basciBlockly = ParsSysAPI_Randset(scriptList, ref i);
                    break;
                case "cclear":
                    basciBlockly = ParsSysAPI_Cclear(scriptList, ref i);
                    break;
                case "caddt":
                    basciBlockly = ParsSysAPI_Caddt(scriptList, ref i);
                    break;
                case "print":
                    basciBlockly = ParsSysAPI_Print(scriptList, ref i);
                    break;
                case "printh":
                    basciBlockly = ParsSysAPI_Printh(scriptList, ref i);
                    break;
                case "get_code":
                    basciBlockly = ParsSysAPI_GetCode(scriptList, ref i);
                    break;
                // Postfix only: ParseAutoAdd takes its operand from the token before ++. So x++
                // works, while ++x reads whatever token precedes the operator.
                case "++":
                    basciBlockly = ParseAutoAdd(scriptList, ref i);
                    break;
                case "--":
                    basciBlockly = ParseAutoLess(scriptList, ref i);
                    break;
                // Reached after the left-hand tokens were stepped over as nulls. The assignment
                // reads them back with SplitStartLine and takes the rest of the line as the value.
                case "=":
                case "+=":
                case "-=":
                case "*=":
                case "/=":
                case "%=":
                    basciBlockly = ParseAssign(scriptList, scriptList[i], ref i);
                    break;
                // The comment text is queued rather than attached, because the block it belongs to
                // has not been parsed yet. It produces no block, so the caller's upBlock stays as
                // it was.
                case "//"://暂存注释
                    note_bef.Add(ParseNote_bef(scriptList, ref i));
                    break;
            }

            if (upBlock != null && basciBlockly != null)
            {
                // An int line returns the last of its chained assignments; the first is linked.
                BasicBlockly topBlockly = graphicsScript.FindTopBlockly(basciBlockly);
                topBlockly.UpBlockly = upBlock;
                // ParseSubProcess passes false for a body's first statement, so a while or if
                // block does not get its own body as NextBlock.
                if (flagNext)
                    upBlock.NextBlock = topBlockly;
            }

            if (basciBlockly != null)
            {
                // The block keeps this exact list, so a new list is started instead of clearing
                // the old one. Clearing it would empty the comments just stored on the block.
                basciBlockly._note_bef = note_bef;
                note_bef = new List<string>();
                // Picks up a comment on the same line. ParseNote_After looks at the token after i,
                // which is why each parser has to stop on its own last token.
                ParseNote_After(basciBlockly, scriptList, ref i);
            }

            return basciBlockly;
        }

        /// <summary>
        /// Parses a token slice as a run of statements and returns the first block, which the
        /// caller stores on its container. Callers pass bodies and the init and step clauses of
        /// for. The first block is tied to upBlock, the container, only through UpBlockly; the
        /// later blocks are chained to one another through NextBlock.
        /// </summary>
        BasicBlockly ParseSubProcess(List<string> process, BasicBlockly upBlock)
        {
            int i = 0;
            BasicBlockly upSubBlock = null;
            BasicBlockly firstBlock = null;

            while (i < process.Count)
            {
                // Stays on this branch until some block is returned, so leading null tokens, like
                // the x in x = 1, do not take the first slot.
                if (upSubBlock == null)
                {
                    firstBlock = ParseProcess(process, upBlock, false, ref i);
                    upSubBlock = firstBlock;
                }
                else
                {
                    BasicBlockly b = ParseProcess(process, upSubBlock, ref i);
                    if (b != null)
                    {
                        upSubBlock = b;
                    }
                }

                i++;
            }

            return firstBlock;
        }

        /// <summary>
        /// Splits the tokens into operand groups and one-token operator groups, then picks the
        /// first operator found in a fixed order, from || through %. It splits the list at every
        /// top-level occurrence of that operator and parses the operands recursively, so operators
        /// checked later bind tighter. Worked example: a + b * c gives [a] [+] [b] [*] [c]; + is
        /// found before *, so the result is a + block whose right side is the block for b * c. The
        /// caller's list loses any enclosing parentheses in place.
        /// </summary>
        BasicBlockly ParseExpression(List<string> scriptList)
        {
            List<List<string>> waitingList = SplitOperat(scriptList);

            // A single group is a plain operand, a wid group or a constant. ParseValue turns a
            // constant into null, so the caller can keep its text instead.
            if (waitingList.Count == 1)
                return ParseValue(waitingList[0]);

            if (waitingList.Any(e => e[0].Contains("||")))
                return ParseOperat(scriptList, "||");
            if (waitingList.Any(e => e[0].Contains("&&")))
                return ParseOperat(scriptList, "&&");
            if (waitingList.Any(e => e[0].Contains("==")))
                return ParsOperatEqualSign(scriptList, "==");
            if (waitingList.Any(e => e[0].Contains("!=")))
                return ParsOperatEqualSign(scriptList, "!=");
            // Equals rather than Contains is used for > and <, so that >= and <= tokens are not
            // taken as > or <.
            if (waitingList.Any(e => e[0].Equals(">")))
                return ParsOperatBool(scriptList, ">");
            if (waitingList.Any(e => e[0].Equals(">=")))
                return ParsOperatBool(scriptList, ">=");
            if (waitingList.Any(e => e[0].Equals("<")))
                return ParsOperatBool(scriptList, "<");
            if (waitingList.Any(e => e[0].Equals("<=")))
                return ParsOperatBool(scriptList, "<=");
            if (waitingList.Any(e => e[0].Contains("+")))
                return ParseOperat(scriptList, "+");
            if (waitingList.Any(e => e[0].Contains("-")))
                return ParseOperat(scriptList, "-");
            if (waitingList.Any(e => e[0].Contains("*")))
                return ParseOperat(scriptList, "*");
            if (waitingList.Any(e => e[0].Contains("/")))
                return ParseOperat(scriptList, "/");
            if (waitingList.Any(e => e[0].Contains("%")))
                return ParseOperat(scriptList, "%");

            // Reached when the groups hold no operator listed here, for instance two operands side
            // by side. The caller then gets null.
            return null;
        }
        /// <summary>
        /// 字符串表达式
        /// </summary>
        /// <param name="scriptList"></param>
        /// <returns></returns>
        BasicBlockly ParseStrExpression(List<string> scriptList)
        {
            // Only + and - are recognised in string expressions. Each operand is parsed again as a
            // string expression.
            List<List<string>> waitingList = SplitOperat(scriptList);

            if (waitingList.Count == 1)
                return ParseValue(waitingList[0]);

            if (waitingList.Any(e => e[0].Contains("+")))
                return ParseOperatAdd(scriptList, "+");
            if (waitingList.Any(e => e[0].Contains("-")))
                return ParseOperatLess(scriptList, "-");

            return null;
        }

        /// <summary>
        /// Builds a left-leaning chain for a &amp;&amp; b &amp;&amp; c. The first &amp;&amp; makes
        /// a block from both of its neighbours. Each further &amp;&amp; makes a new block that
        /// holds the current one as leftBlock and the next operand on its right. For the first
        /// &amp;&amp; only, a one-token operand that parses to null is kept as strLeft or strRight
        /// text.
        /// </summary>
        BasicBlockly ParseBoolAnd(List<string> scriptList)
        {
            BoolAndBlockly boolAnd = new BoolAndBlockly();
            List<List<string>> waitingList = SplitOperator(scriptList, "&&");
            bool isflag = false;

            for (int i = 0; i < waitingList.Count; i++)
            {
                if (waitingList[i].Count == 1 && waitingList[i][0] == "&&")
                {
                    if (isflag)
                    {
                        BoolAndBlockly left = new BoolAndBlockly();
                        left.leftBlock = boolAnd;
                        boolAnd.UpBlockly = left;

                        // An && at the end, or one followed directly by another &&, has no right
                        // operand.
                        if (i == waitingList.Count - 1 || waitingList[i + 1][0] == "&&")
                            left.rightBlock = null;
                        else
                        {
                            BasicBlockly r = ParseExpression(waitingList[i + 1]);
                            left.rightBlock = r;
                            r.UpBlockly = left;
                        }

                        boolAnd = left;
                    }
                    else
                    {
                        isflag = true;

                        boolAnd = new BoolAndBlockly();

                        if (i == 0 || waitingList[i - 1][0] == "&&")
                        {
                            boolAnd.leftBlock = null;
                        }
                        else
                        {
                            BasicBlockly l = ParseExpression(waitingList[i - 1]);
                            boolAnd.leftBlock = l;
                            if (l != null)
                                l.UpBlockly = boolAnd;

                            if (l == null && waitingList[i - 1].Count == 1)
                                boolAnd.strLeft = waitingList[i - 1][0];
                        }

                        if (i == waitingList.Count - 1 || waitingList[i + 1][0] == "&&")
                        {
                            boolAnd.rightBlock = null;
                        }
                        else
                        {
                            BasicBlockly r = ParseExpression(waitingList[i + 1]);
                            boolAnd.rightBlock = r;
                            if (r != null)
                                r.UpBlockly = boolAnd;

                            if (r == null && waitingList[i + 1].Count == 1)
                                boolAnd.strRight = waitingList[i + 1][0];
                        }
                    }

                }
            }

            // Of this chain's own blocks, only the outermost one is registered here, and it is
            // returned as the root.
            graphicsScript.AddBlockly(boolAnd);

            return boolAnd;
        }

        /// <summary>
        /// Compares the operands on each side of == or !=. A single numeric or quoted token is kept
        /// as strLeft or strRight text, and anything else is parsed into a block. Each occurrence
        /// of the operator replaces boolValue with a new block; for a == b one pass builds the
        /// result, and the block of the last occurrence is the one registered and returned.
        /// </summary>
        BasicBlockly ParsOperatEqualSign(List<string> scriptList, string operat)
        {
            List<List<string>> waitingList = SplitOperator(scriptList, operat);
            BoolValueBlockly boolValue = CreateBlockly.CreatBoolBlock(operat);

            for (int i = 0; i < waitingList.Count; i++)
            {
                if (waitingList[i].Count == 1 && waitingList[i][0] == operat)
                {
                    boolValue = CreateBlockly.CreatBoolBlock(operat);

                    if (i == 0 || waitingList[i - 1][0] == operat)
                    {
                        boolValue.leftBlock = null;
                    }
                    else
                    {
                        // Both numeric and quoted literals count as text here, so "on" == t is
                        // compared as text against a block.
                        if (IsConstant(waitingList[i - 1]))
                            boolValue.strLeft = waitingList[i - 1][0];
                        else if (IsStrConstant(waitingList[i - 1]))
                            boolValue.strLeft = waitingList[i - 1][0];
                        else
                        {
                            BasicBlockly l = ParseExpression(waitingList[i - 1]);
                            boolValue.leftBlock = l;
                            if (l != null)
                                l.UpBlockly = boolValue;
                        }
                    }

                    if (i == waitingList.Count - 1 || waitingList[i + 1][0] == operat)
                    {
                        boolValue.rightBlock = null;
                    }
                    else
                    {
                        if (IsConstant(waitingList[i + 1]))
                            boolValue.strRight = waitingList[i + 1][0];
                        else if (IsStrConstant(waitingList[i + 1]))
                            boolValue.strRight = waitingList[i + 1][0];
                        else
                        {
                            BasicBlockly r = ParseExpression(waitingList[i + 1]);
                            boolValue.rightBlock = r;
                            if (r != null)
                                r.UpBlockly = boolValue;
                        }
                    }
                }
            }

            graphicsScript.AddBlockly(boolValue);

            return boolValue;
        }
        /// <summary>
        /// Same shape as ParsOperatEqualSign, but only numeric constants are kept as text. A quoted
        /// operand goes through ParseExpression, which yields null for it.
        /// </summary>
        BasicBlockly ParsOperatBool(List<string> scriptList, string operat)
        {
            List<List<string>> waitingList = SplitOperator(scriptList, operat);
            BoolValueBlockly boolValue = CreateBlockly.CreatBoolBlock(operat);

            for (int i = 0; i < waitingList.Count; i++)
            {
                if (waitingList[i].Count == 1 && waitingList[i][0] == operat)
                {
                    boolValue = CreateBlockly.CreatBoolBlock(operat);

                    if (i == 0 || waitingList[i - 1][0] == operat)
                    {
                        boolValue.leftBlock = null;
                    }
                    else
                    {
                        if (IsConstant(waitingList[i - 1]))
                            boolValue.strLeft = waitingList[i - 1][0];
                        else
                        {
                            BasicBlockly l = ParseExpression(waitingList[i - 1]);
                            boolValue.leftBlock = l;
                            if (l != null)
                                l.UpBlockly = boolValue;
                        }
                    }

                    if (i == waitingList.Count - 1 || waitingList[i + 1][0] == operat)
                    {
                        boolValue.rightBlock = null;
                    }
                    else
                    {
                        if (IsConstant(waitingList[i + 1]))
                            boolValue.strRight = waitingList[i + 1][0];
                        else
                        {
                            BasicBlockly r = ParseExpression(waitingList[i + 1]);
                            boolValue.rightBlock = r;
                            if (r != null)
                                r.UpBlockly = boolValue;
                        }
                    }
                }
            }

            graphicsScript.AddBlockly(boolValue);

            return boolValue;
        }

        /// <summary>
        /// Builds arithmetic, || and &amp;&amp; blocks as a left-leaning chain, so a - b - c
        /// becomes (a - b) - c. The first occurrence makes a block from its two neighbours. Each
        /// later occurrence makes a new block with the previous one as leftBlock and the next
        /// operand on its right. Every block in the chain is registered, and the last one built,
        /// the outermost, is returned.
        /// </summary>
        BasicBlockly ParseOperat(List<string> scriptList, string operat)
        {
            List<List<string>> waitingList = SplitOperator(scriptList, operat);
            BasicBlockly firstBlock = null;
            BasicBlockly basicBlock = null;

            bool isflag = false;

            for (int i = 0; i < waitingList.Count; i++)
            {
                if (waitingList[i].Count == 1 && waitingList[i][0] == operat)
                {
                    if (isflag)
                    {
                        AssignmentBlock left = CreateBlockly.CreatAssignmentBlock(operat);
                        left.leftBlock = basicBlock;
                        basicBlock.UpBlockly = left;

                        // Worked example: in a - b - c the groups are [a] [-] [b] [-] [c], so at i
                        // = 3 the right operand is [c]. An operator at the end, or one followed by
                        // another operator, gets a null right side.
                        if (i == waitingList.Count - 1 || waitingList[i + 1][0] == operat)
                            left.rightBlock = null;
                        else
                        {
                            // A numeric constant is stored as text instead of a block; ParseValue
                            // would give null for it anyway.
                            if (IsConstant(waitingList[i + 1]))
                            {
                                left.strRight = waitingList[i + 1][0];
                            }
                            else
                            {
                                BasicBlockly r = ParseExpression(waitingList[i + 1]);
                                left.rightBlock = r;
                                if (r != null)
                                    r.UpBlockly = left;
                            }
                        }

                        firstBlock = left;
                        basicBlock = firstBlock;
                        graphicsScript.AddBlockly(left);
                    }
                    else
                    {
                        isflag = true;

                        AssignmentBlock assignment = CreateBlockly.CreatAssignmentBlock(operat);

                        if (i == 0 || waitingList[i - 1][0] == operat)
                        {
                            assignment.leftBlock = null;
                        }
                        else
                        {
                            if (IsConstant(waitingList[i - 1]))
                            {
                                assignment.strLeft = scriptList[i - 1];
                            }
                            else
                            {
                                BasicBlockly l = ParseExpression(waitingList[i - 1]);
                                assignment.leftBlock = l;
                                if (l != null)
                                    l.UpBlockly = assignment;
                            }
                        }

                        if (i == waitingList.Count - 1 || waitingList[i + 1][0] == operat)
                        {
                            assignment.rightBlock = null;
                        }
                        else
                        {
                            if (IsConstant(waitingList[i + 1]))
                            {
                                assignment.strRight = waitingList[i + 1][0];
                            }
                            else
                            {
                                BasicBlockly r = ParseExpression(waitingList[i + 1]);
                                assignment.rightBlock = r;
                                if (r != null)
                                    r.UpBlockly = assignment;
                            }
                        }

                        firstBlock = assignment;
                        basicBlock = assignment;
                        graphicsScript.AddBlockly(assignment);
                    }
                }
            }

            return firstBlock;
        }

        /// <summary>
        /// String concatenation with the same left-leaning chain as ParseOperat, using string
        /// assignment blocks. A token that IsStrConstant accepts becomes strLeft or strRight text,
        /// and any other operand goes through ParseStrExpression. Of the chain's own blocks, only
        /// the returned outermost one is passed to AddBlockly.
        /// </summary>
        BasicBlockly ParseOperatAdd(List<string> scriptList, string operat)
        {
            AssignmentBlock assignment = CreateBlockly.CreatStrAssignmentBlock(operat);
            List<List<string>> waitingList = SplitOperator(scriptList, operat);
            bool isflag = false;

            for (int i = 0; i < waitingList.Count; i++)
            {
                if (waitingList[i].Count == 1 && waitingList[i][0] == operat)
                {
                    if (isflag)
                    {
                        AssignmentBlock left = CreateBlockly.CreatStrAssignmentBlock(operat);
                        left.leftBlock = assignment;
                        assignment.UpBlockly = left;

                        if (i == waitingList.Count - 1 || waitingList[i + 1][0] == operat)
                            left.rightBlock = null;
                        else
                        {
                            if (IsStrConstant(waitingList[i + 1]))
                            {
                                left.strRight = waitingList[i + 1][0];
                            }
                            else
                            {
                                BasicBlockly r = ParseStrExpression(waitingList[i + 1]);
                                left.rightBlock = r;
                                if (r != null)
                                    r.UpBlockly = left;
                            }
                        }

                        assignment = left;
                    }
                    else
                    {
                        isflag = true;

                        assignment = CreateBlockly.CreatStrAssignmentBlock(operat);

                        if (i == 0 || waitingList[i - 1][0] == operat)
                        {
                            assignment.leftBlock = null;
                        }
                        else
                        {
                            // The first left operand is read only when something follows the
                            // operator in the group list.
                            if (waitingList.Count > i + 1)
                                if (IsStrConstant(waitingList[i - 1]))
                                {
                                    assignment.strLeft = waitingList[i - 1][0];
                                }
                                else
                                {
                                    BasicBlockly l = ParseStrExpression(waitingList[i - 1]);

                                    if (l != null)
                                    {
                                        assignment.leftBlock = l;
                                        l.UpBlockly = assignment;
                                    }
                                }
                        }

                        if (i == waitingList.Count - 1 || waitingList[i + 1][0] == operat)
                        {
                            assignment.rightBlock = null;
                        }
                        else
                        {
                            if (IsStrConstant(waitingList[i + 1]))
                            {
                                assignment.strRight = waitingList[i + 1][0];
                            }
                            else
                            {
                                BasicBlockly r = ParseStrExpression(waitingList[i + 1]);
                                if (r != null)
                                {
                                    assignment.rightBlock = r;
                                    r.UpBlockly = assignment;
                                }
                            }
                        }
                    }
                }
            }

            graphicsScript.AddBlockly(assignment);

            return assignment;
        }
        /// <summary>
        /// The same chain for - in string expressions, except that operand text is kept only for
        /// numeric constants. The first left operand is parsed with ParseStrExpression rather than
        /// kept as text.
        /// </summary>
        BasicBlockly ParseOperatLess(List<string> scriptList, string operat)
        {
            AssignmentBlock assignment = CreateBlockly.CreatStrAssignmentBlock(operat);
            List<List<string>> waitingList = SplitOperator(scriptList, operat);
            bool isflag = false;

            for (int i = 0; i < waitingList.Count; i++)
            {
                if (waitingList[i].Count == 1 && waitingList[i][0] == operat)
                {
                    if (isflag)
                    {
                        AssignmentBlock left = CreateBlockly.CreatStrAssignmentBlock(operat);
                        left.leftBlock = assignment;
                        assignment.UpBlockly = left;

                        if (i == waitingList.Count - 1 || waitingList[i + 1][0] == operat)
                            left.rightBlock = null;
                        else
                        {
                            if (IsConstant(waitingList[i + 1]))
                            {
                                left.strRight = waitingList[i + 1][0];
                            }
                            else
                            {
                                BasicBlockly r = ParseStrExpression(waitingList[i + 1]);
                                left.rightBlock = r;
                                if (r != null)
                                    r.UpBlockly = left;
                            }
                        }

                        assignment = left;
                    }
                    else
                    {
                        isflag = true;

                        assignment = CreateBlockly.CreatStrAssignmentBlock(operat);

                        if (i == 0 || waitingList[i - 1][0] == operat)
                        {
                            assignment.leftBlock = null;
                        }
                        else
                        {
                            if (waitingList.Count > i + 1)
                            {
                                BasicBlockly l = ParseStrExpression(waitingList[i - 1]);

                                if (l != null)
                                {
                                    assignment.leftBlock = l;
                                    l.UpBlockly = assignment;
                                }
                            }
                        }

                        if (i == waitingList.Count - 1 || waitingList[i + 1][0] == operat)
                        {
                            assignment.rightBlock = null;
                        }
                        else
                        {
                            if (IsConstant(waitingList[i + 1]))
                            {
                                assignment.strRight = waitingList[i + 1][0];
                            }
                            else
                            {
                                BasicBlockly r = ParseStrExpression(waitingList[i + 1]);
                                if (r != null)
                                {
                                    assignment.rightBlock = r;
                                    r.UpBlockly = assignment;
                                }
                            }
                        }
                    }
                }
            }

            graphicsScript.AddBlockly(assignment);

            return assignment;
        }

        /// <summary>
        /// 解析单个字符
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        BasicBlockly ParseValue(string value)
        {
            // A name is 1 to 20 letters followed by up to 20 letters or digits, so x1 matches
            // while a_b and 1x do not. A name the project knows becomes a control block; any other
            // name becomes a variable block.
            if (Regex.IsMatch(value, @"^[a-zA-Z]{1,20}[a-zA-Z0-9]{0,20}$"))//变量格式 flag
            {
                ParItemModel parItemModel = mesageProjectControlInfo.GetParModel(value);
                if (parItemModel != null)
                {
                    ControlNameIDBlockly d = new ControlNameIDBlockly(parItemModel);
                    graphicsScript.AddBlockly(d);
                    return d;
                }
                else
                {
                    VariableBlockly variable = new VariableBlockly(value);
                    graphicsScript.AddBlockly(variable);
                    return variable;
                }
            }
            else if (Regex.IsMatch(value, @"^[0-9]{1,5}$"))//常量
            {
                // Numbers of one to five digits give null. Callers keep constants as text and use
                // this null to choose that path, as ParseIF does when it sets Str_Bool.
                Debug.WriteLine("常量 " + value);
                return null;
            }
            else if (value.IndexOf('.') >= 0)//对象
            {
                // The tokenizer keeps a dot inside a token, so name.attr arrives here whole. It is
                // first looked up as a whole in the project. Otherwise sys followed by exactly one
                // dotted part becomes a system attribute block, and any other dotted text becomes
                // a control attribute block.
                ParItemModel parItemModel = mesageProjectControlInfo.GetParModel_Pub(value);
                if (parItemModel != null)
                {
                    ControlNameIDBlockly d = new ControlNameIDBlockly(parItemModel);
                    graphicsScript.AddBlockly(d);
                    return d;
                }
                else
                {
                    string[] s = value.Split('.');

                    if (s.Length == 2 && s[0] == "sys")
                    {
                        SysParBlockly sys = CreateBlockly.CreatSysAttrBlockly(mesageProjectControlInfo, value);
                        graphicsScript.AddBlockly(sys);
                        return sys;
                    }

                    ControlAttrBlockly controlAttr = CreateBlockly.CreatControlAttrBlockly(mesageProjectControlInfo, value);
                    graphicsScript.AddBlockly(controlAttr);
                    return controlAttr;
                }
            }

            // Anything else gives null, such as a quoted string, a six-digit number or a name with
            // an underscore.
            return null;
        }

        /// <summary>
        /// 解析表达式合并后的单个block
        /// </summary>
        /// <param name="scriptList"></param>
        /// <returns></returns>
        BasicBlockly ParseValue(List<string> scriptList)
        {
            // An empty group gives null and a single token goes to the string overload. A group
            // starting with wid becomes a control group, and any other multi-token group gives
            // null.
            if (scriptList.Count == 0)
                return null;

            if (scriptList.Count == 1)
                return ParseValue(scriptList[0]);

            if (scriptList[0] == str_wid)//数组表达式
                return ParseControlGroupBlockly(scriptList);

            return null;
        }

        /// <summary>
        /// 数组表达式
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        BasicBlockly ParseControlGroupBlockly(List<string> script)
        {
            // Reads a group like wid [ 3 ] .x: the tokens inside the brackets give the ID, and a
            // following token that starts with a dot gives the attribute. Worked example: the
            // inner list is [3], and ParseExpression gives null for that constant, so Str_ID is
            // "3". index ends on the ] at position 3, and script[4] gives Str_Attr "x".
            ControlGroupBlockly controlGroup = new ControlGroupBlockly();

            // A group of fewer than five tokens, such as wid [ 3 ] with no attribute, gets ID "0"
            // and attribute "x" without its index being read.
            if (script.Count < 5)
            {
                controlGroup.Str_ID = "0";
                controlGroup.Str_Attr = "x";
                graphicsScript.AddBlockly(controlGroup);
                return controlGroup;
            }

            int index = 1;
            List<string> idScr = SplitMidBracket(script, ref index);

            var basicBlockly = ParseExpression(idScr);
            if (basicBlockly != null)
            {
                controlGroup.block_id = basicBlockly;
                basicBlockly.UpBlockly = controlGroup;
            }
            else
            {
                // Takes the token right after [, which is the whole ID only when the index is a
                // single token.
                controlGroup.Str_ID = script[2];
            }

            // index is left on the closing ], so index + 1 is the attribute token when there is
            // one.
            if (index + 1 < script.Count)
            {
                if (script[index + 1].StartsWith("."))
                    controlGroup.Str_Attr = script[index + 1].Remove(0, 1);
            }

            graphicsScript.AddBlockly(controlGroup);

            return controlGroup;
        }

        /// <summary>
        /// Parses "int" declarations up to the end of the line. Names are registered as user
        /// variables. Each "=" on the line adds an assignment chained after the previous one.
        /// </summary>
        BasicBlockly ParseInt(List<string> scriptList, BasicBlockly basicBlockly, ref int i)
        {
            BasicBlockly firstBlock = null;
            BasicBlockly assignBlock = null;
            // Steps past the int keyword so that i is on the first name.
            i += 1;

            for (; i < scriptList.Count; i++)
            {
                if (scriptList[i] == "\r")
                {
                    // Returns the last assignment on the line, or null if there was none. The
                    // caller then links the first one after upBlock.
                    return assignBlock;
                }

                // Worked example: int a = 1, b = 2 followed by \r builds a = 1 and then b = 2 and
                // links the first to the second through NextBlock. It returns b = 2 with i left on
                // the \r.
                if (scriptList[i] == "=")
                {
                    // The one-token form of ParseAssign reads only the tokens just before and just
                    // after =, so in int a = b + 1 the value is b alone.
                    assignBlock = ParseAssign(scriptList, ref i);

                    if (firstBlock != null && assignBlock != null)
                    {
                        firstBlock.NextBlock = assignBlock;
                        assignBlock.UpBlockly = firstBlock;
                    }

                    firstBlock = assignBlock;
                }
                else if (RegexUtil.IsVarName(scriptList[i]) && scriptList[i - 1] != "=")
                {
                    // Registers each variable name only once; a name after "=" is a value.
                    if (!graphicsScript.userValueName.Contains(scriptList[i]))
                        graphicsScript.AddUserValue(scriptList[i]);

                    System.Diagnostics.Debug.WriteLine("解析变量" + scriptList[i]);
                }
            }

            // Reached when the declaration is on the last line with no \r. i is then past the end,
            // which also ends the caller's loop.
            return assignBlock;
        }
        /// <summary>
        /// 逻辑判断IF
        /// </summary>
        /// <param name="scriptList"></param>
        /// <returns></returns>
        BasicBlockly ParseIF(List<string> script, ref int i)
        {
            IfLogicBlockly IfLogic = new IfLogicBlockly();
            BasicBlockly subBlock_Bool = null;
            BasicBlockly subBlock_Process = null;

            // Walks to the opening parenthesis; if the script ends first, there is no block.
            while (script[i] != "(")
            {
                i++;
                if (i >= script.Count)
                    return null;
            }

            // equations includes both parentheses, and i ends on the closing one. ParseExpression
            // strips the parentheses from this same list in place.
            List<string> equations = SplitBracket(script, ref i);
            subBlock_Bool = ParseExpression(equations);
            IfLogic.subBlock_Bool = subBlock_Bool;
            // Worked example: for if (1), equations becomes [1] after the stripping, and
            // ParseValue gives null for the constant, so the condition is kept as Str_Bool "1".
            if (subBlock_Bool == null && equations.Count == 1)
                IfLogic.Str_Bool = equations[0];

            List<string> _note_cen = new List<string>();

            // Comments between ) and { become the block's middle comments. ParseNote_bef takes i
            // by value, so this loop steps over the comment's tokens itself.
            while (script[i] != "{")
            {
                if (script[i] == "//")
                {
                    _note_cen.Add(ParseNote_bef(script, i));
                }

                i++;

                if (i >= script.Count)
                    return null;
            }

            if (_note_cen.Count > 0)
                IfLogic._note_cen = _note_cen;

            // The body slice keeps its braces, which ParseProcess skips, and i ends on the closing
            // brace.
            List<string> truePath = SplitcurlyBraces(script, ref i);
            // The if block is passed as upBlock, so the first statement of the body points back to
            // it without becoming its NextBlock.
            subBlock_Process = ParseSubProcess(truePath, IfLogic);
            IfLogic.subBlock_Process = subBlock_Process;

            // Steps over the line breaks after }, leaving i on the last of them. A comment at the
            // start of the next non-blank line is then what ParseNote_After sees, and it is stored
            // as this block's trailing comment.
            while (i < script.Count - 1)
            {
                if (script[i + 1] != "\r")
                    break;
                i++;
            }

            if (subBlock_Bool != null)
                subBlock_Bool.UpBlockly = IfLogic;
            if (subBlock_Process != null)
                subBlock_Process.UpBlockly = IfLogic;

            graphicsScript.AddBlockly(IfLogic);

            return IfLogic;
        }

        /// <summary>
        /// 逻辑判断ELSE
        /// </summary>
        /// <param name="scriptList"></param>
        /// <returns></returns>
        BasicBlockly ParseElse(List<string> script, ref int i)
        {
            // else if is handed whole to ParseElseIF, whose scan for ( passes over the if token.
            if (script.Count() > i + 1)
                if (script[i + 1] == "if")
                    return ParseElseIF(script, ref i);

            // A plain else is returned as a statement of its own. ParseProcess links it after the
            // preceding if block through NextBlock, not inside that block.
            ElseLogicBlockly elseLogic = new ElseLogicBlockly();
            BasicBlockly subBlock_Process = null;

            List<string> _note_cen = new List<string>();

            while (script[i] != "{")
            {
                if (script[i] == "//")
                    _note_cen.Add(ParseNote_bef(script, i));

                i++;

                if (i >= script.Count)
                    return null;
            }

            if (_note_cen.Count > 0)
                elseLogic._note_cen = _note_cen;

            List<string> elsePath = SplitcurlyBraces(script, ref i);
            subBlock_Process = ParseSubProcess(elsePath, elseLogic);
            elseLogic.subBlock_Process = subBlock_Process;

            while (i < script.Count - 1)
            {
                if (script[i + 1] != "\r")
                    break;
                i++;
            }

            if (subBlock_Process != null)
                subBlock_Process.UpBlockly = elseLogic;

            graphicsScript.AddBlockly(elseLogic);

            return elseLogic;
        }

        /// <summary>
        /// Same steps as ParseIF, but with an else-if block. It starts on the else token, and its
        /// scan for ( passes over the if.
        /// </summary>
        BasicBlockly ParseElseIF(List<string> script, ref int i)
        {
            ElseIfLogicBlockly elseifLogic = new ElseIfLogicBlockly();
            BasicBlockly subBlock_Bool = null;
            BasicBlockly subBlock_Process = null;

            while (script[i] != "(")
            {
                i++;
                if (i >= script.Count)
                    return null;
            }

            List<string> equations = SplitBracket(script, ref i);
            subBlock_Bool = ParseExpression(equations);
            elseifLogic.subBlock_Bool = subBlock_Bool;

            if (subBlock_Bool == null && equations.Count == 1)
                elseifLogic.Str_Bool = equations[0];

            List<string> _note_cen = new List<string>();

            while (script[i] != "{")
            {
                if (script[i] == "//")
                    _note_cen.Add(ParseNote_bef(script, i));

                i++;
                if (i >= script.Count)
                    return null;
            }

            if (_note_cen.Count > 0)
                elseifLogic._note_cen = _note_cen;

            List<string> truePath = SplitcurlyBraces(script, ref i);
            subBlock_Process = ParseSubProcess(truePath, elseifLogic);
            elseifLogic.subBlock_Process = subBlock_Process;

            while (i < script.Count - 1)
            {
                if (script[i + 1] != "\r")
                    break;
                i++;
            }

            if (subBlock_Bool != null)
                subBlock_Bool.UpBlockly = elseifLogic;
            if (subBlock_Process != null)
                subBlock_Process.UpBlockly = elseifLogic;

            graphicsScript.AddBlockly(elseifLogic);
            return elseifLogic;
        }

        /// <summary>
        /// WHILE循环
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        BasicBlockly ParseWhile(List<string> script, ref int i)
        {
            // Steps from while to the next token, which has to be the opening parenthesis.
            // SplitBracket started on any other token returns that token alone.
            i++;

            WhileLogicBlockly whileLogic = new WhileLogicBlockly();
            BasicBlockly subBlock_Bool = null;
            BasicBlockly subBlock_Process = null;

            List<string> equations = SplitBracket(script, ref i);
            subBlock_Bool = ParseExpression(equations);
            whileLogic.subBlock_Bool = subBlock_Bool;
            if (subBlock_Bool == null && equations.Count == 1)
                whileLogic.Str_Bool = equations[0];

            // Moves past the closing ) so that ParseNote_Cen can scan forward to the { and collect
            // comments on the way.
            i++;
            ParseNote_Cen(whileLogic, script, ref i);

            List<string> process = SplitcurlyBraces(script, ref i);
            subBlock_Process = ParseSubProcess(process, whileLogic);

            whileLogic.subBlock_Process = subBlock_Process;

            if (subBlock_Bool != null)
                subBlock_Bool.UpBlockly = whileLogic;
            if (subBlock_Process != null)
                subBlock_Process.UpBlockly = whileLogic;

            graphicsScript.AddBlockly(whileLogic);

            return whileLogic;
        }

        /// <summary>
        /// FOR循环
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        BasicBlockly ParseFor(List<string> script, ref int i)
        {
            i++;

            ForLogicBlockly forLogic = new ForLogicBlockly();
            BasicBlockly subBlock_Init = null;
            BasicBlockly subBlock_Bool = null;
            BasicBlockly subBlock_Calculate = null;
            BasicBlockly subBlock_Process = null;

            // The clause list keeps its parentheses, and SplitOperator below strips them.
            List<string> argument = SplitBracket(script, ref i);
            // The clauses come back as groups, with each ; as a group of its own. Worked example:
            // for (i = 0; i < 10; i++) gives [i = 0] [;] [i < 10] [;] [i ++], and the semicolon
            // count sends the groups to init, condition and step.
            List<List<string>> bracketGroup = SplitOperator(argument, ";");

            int numSub = 0;
            for (int j = 0; j < bracketGroup.Count; j++)
            {
                if (bracketGroup[j].Count > 0 && bracketGroup[j][0] == ";")
                {
                    numSub++;
                    continue;
                }

                switch (numSub)
                {
                    case 0:
                        // Init and step are statements, so they go through ParseSubProcess with
                        // the for block as container. The condition is parsed as an expression.
                        subBlock_Init = ParseSubProcess(bracketGroup[j], forLogic);
                        break;
                    case 1:
                        subBlock_Bool = ParseExpression(bracketGroup[j]);
                        if (subBlock_Bool == null && bracketGroup[j].Count == 1)
                            forLogic.Str_Bool = bracketGroup[j][0];
                        break;
                    case 2:
                        subBlock_Calculate = ParseSubProcess(bracketGroup[j], forLogic);
                        break;
                }
            }

            // Moves past the closing ) before ParseNote_Cen scans to the { for comments.
            i++;
            ParseNote_Cen(forLogic, script, ref i);

            List<string> process = SplitcurlyBraces(script, ref i);
            subBlock_Process = ParseSubProcess(process, forLogic);

            if (subBlock_Init != null)
                forLogic.subBlock_Init = subBlock_Init;
            if (subBlock_Bool != null)
            {
                forLogic.subBlock_Bool = subBlock_Bool;
                subBlock_Bool.UpBlockly = forLogic;
            }
            if (subBlock_Calculate != null)
                forLogic.subBlock_Calculate = subBlock_Calculate;
            if (subBlock_Process != null)
            {
                subBlock_Process.UpBlockly = forLogic;
                forLogic.subBlock_Process = subBlock_Process;
            }

            graphicsScript.AddBlockly(forLogic);

            return forLogic;
        }

        /// <summary>
        /// Handles page(...). arguments keeps its parentheses, so two tokens mean an empty call and
        /// three mean a single token inside. Worked example: page(2) gives ( 2 ), a constant, so
        /// PageID is "2"; page(n+1) has five tokens and becomes an expression block.
        /// </summary>
        BasicBlockly ParseAPI(List<string> script, string apiName, ref int i)
        {
            i++;

            PageJumpBlockly pageJump = CreateBlockly.CreatAPIBlock(apiName);
            BasicBlockly pageID = null;

            List<string> arguments = SplitBracket(script, ref i);

            if (arguments.Count == 2)//函数名+空
            {
            }
            else if (arguments.Count == 3)//函数名+ID 或 函数名+表达式
            {
                if (IsConstant(arguments[1]))//常量
                {
                    pageJump.PageID = arguments[1];
                }
                else if (arguments[1].StartsWith("\"") && arguments[1].EndsWith("\""))
                {
                    pageJump.PageID = arguments[1];
                }
                else//表达式
                {
                    // ParseExpression is given all three tokens, strips the parentheses and parses
                    // the single token that remains.
                    pageID = ParseExpression(arguments);
                    pageJump.subBlock_PageID = pageID;
                }
            }
            else if (arguments.Count > 3)//函数+表达式
            {
                pageID = ParseExpression(arguments);
                pageJump.subBlock_PageID = pageID;
            }

            if (pageID != null)
                pageID.UpBlockly = pageJump;

            graphicsScript.AddBlockly(pageJump);

            return pageJump;
        }

        /// <summary>
        /// Reads one token on each side of the = at i and does not move i. The left token becomes a
        /// block if ParseValue resolves it. On the right, a constant is kept as strRight text and
        /// anything else goes through ParseValue.
        /// </summary>
        BasicBlockly ParseAssign(List<string> script, ref int i)
        {
            AssignmentBlock assignment = new AssignmentBlock();

            //左边必定是自定义变量和控件属性

            if (i > 0)
            {
                BasicBlockly b = ParseValue(script[i - 1]);
                if (b != null)
                {
                    assignment.leftBlock = b;
                    b.UpBlockly = assignment;
                }
            }

            //右边可能是常量、自定义变量和控件属性
            if (i + 1 < script.Count)
            {
                if (RegexUtil.IsConstant(script[i + 1]))
                {
                    assignment.strRight = script[i + 1];
                }
                else
                {
                    BasicBlockly b = ParseValue(script[i + 1]);
                    if (b != null)
                    {
                        assignment.rightBlock = b;
                        b.UpBlockly = assignment;
                    }
                }
            }

            graphicsScript.AddBlockly(assignment);

            return assignment;
        }
        /// <summary>
        /// 等式右边是表达式
        /// </summary>
        /// <param name="script"></param>
        /// <param name="opera"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        BasicBlockly ParseAssign(List<string> script, string opera, ref int i)
        {
            // Handles = and the compound forms when they start a statement. The left side is every
            // token from the start of the line up to the operator, read back with SplitStartLine,
            // and the right side is every token up to the line end or a comment. Worked example:
            // wid [ 1 ] .x = n + 1 has the left side [wid [ 1 ] .x], a control group, and the
            // right side [n + 1], which ParseExpression turns into a + block.
            AssignmentBlock assignment = null;

            BasicBlockly subBlockly = null;
            BasicBlockly subBlockly2 = null;

            string constr = string.Empty;
            List<string> str_right = null;
            bool isStr = false;

            if (i > 0)
            {
                List<string> str_left =  SplitStartLine(script, i - 1);
                //判断左边是否是字符串
                subBlockly = ParseValue(str_left);
                // If the left side is a control attribute with a string type, the assignment is a
                // string assignment. IsStrBlockly gives false for other kinds of block.
                if (subBlockly != null)
                    isStr = IsStrBlockly(subBlockly);
            }
            // SplitNewLine leaves i on the last value token. ParseNote_After can then see a //
            // after it, and the caller's step lands on the \r.
            str_right = SplitNewLine(script, ref i);

            // A quoted literal on the right also makes it a string assignment: some token must
            // hold a quote after its first character, so "ab" counts and a lone quote mark does
            // not.
            if (str_right.Any(e => e.Contains("\"")) && str_right.Any(e2 => e2.LastIndexOf("\"") > 0))
                isStr = true;

            // A single value token wrapped in quotes also counts as a string when the left side
            // gave no block.
            if (str_right.Count == 1)
            {
                if (str_right[0][0] == '"' && str_right[0][str_right[0].Length - 1] == '"')
                    if (subBlockly == null)
                        isStr = true;

                // A string value or a numeric constant is kept as text; any other single token
                // becomes a value block.
                if (isStr)
                    if (opera == "+=" || opera == "=")
                        constr = str_right[0];
                    else
                        constr = str_right[0];
                else if (RegexUtil.IsConstant(str_right[0]) && !isStr)
                    constr = str_right[0];
                else
                    subBlockly2 = ParseValue(str_right[0]);
            }
            else if (str_right.Count > 1)
            {
                if (isStr)
                {
                    subBlockly2 = ParseStrExpression(str_right);
                }
                else
                {
                    subBlockly2 = ParseExpression(str_right);
                }
            }

            // The kind of block is chosen from the operator and the string flag.
            assignment = CreateBlockly.CreatAssignmentBlock(opera, isStr);

            if (subBlockly != null)
            {
                assignment.leftBlock = subBlockly;
                subBlockly.UpBlockly = assignment;
            }

            if (subBlockly2 != null)
            {
                assignment.rightBlock = subBlockly2;
                subBlockly2.UpBlockly = assignment;
            }
            else
            {
                // With no value block, strRight gets the kept text. That text is empty when the
                // right side was missing or parsed to null.
                assignment.strRight = constr;
            }
            graphicsScript.AddBlockly(assignment);
            return assignment;
        }

        /// <summary>
        /// x++ arrives here on the ++ token, after x was stepped over at the top level. The operand
        /// is the single token just before the operator.
        /// </summary>
        BasicBlockly ParseAutoAdd(List<string> script, ref int i)
        {
            AutoAddBlockly auto = new AutoAddBlockly();

            if (i > 0)
                auto.subBlock = ParseValue(script[i - 1]);

            if (auto.subBlock != null)
                auto.subBlock.UpBlockly = auto;

            graphicsScript.AddBlockly(auto);

            return auto;
        }

        /// <summary>
        /// Same as ParseAutoAdd for --, with the operand taken from the token before it.
        /// </summary>
        BasicBlockly ParseAutoLess(List<string> script, ref int i)
        {
            AutoLessBlockly less = new AutoLessBlockly();

            if (i > 0)
                less.subBlock = ParseValue(script[i - 1]);

            if (less.subBlock != null)
                less.subBlock.UpBlockly = less;

            graphicsScript.AddBlockly(less);

            return less;
        }

        /// <summary>
        /// 将表达式拆分
        /// </summary>
        /// <param name="scriptList"></param>
        /// <returns></returns>
        List<List<string>> SplitOperat(List<string> scriptList)
        {
            // Builds the groups for ParseExpression. Worked example: a * (b + c) gives [a] [*] [(
            // b + c )]: operators become one-token groups, a parenthesised part becomes one group
            // with its parentheses, and a wid group stays inside the current operand.
            List<List<string>> wait = new List<List<string>>();
            List<string> words = new List<string>();

            // Strips one pair of parentheses that encloses the whole list, removing them from the
            // caller's list too. (a + b) becomes a + b, while (a) + (b) is left alone.
            if (IsFirstAndLastPair(scriptList))
            {
                scriptList.RemoveAt(0);
                scriptList.RemoveAt(scriptList.Count - 1);
            }

            for (int i = 0; i < scriptList.Count; i++)
            {
                string str = scriptList[i];

                if (str == str_wid)
                {
                    words.Add(str);
                    // Moves i onto the [ so SplitMidBracket_All starts there. That method leaves i
                    // on the matching ], and the loop's step moves past it.
                    i++;
                    //左[
                    words.AddRange(SplitMidBracket_All(scriptList, ref i));
                    continue;
                }


                switch (str)
                {
                    case "+":
                    case "-":
                    case "*":
                    case "/":
                    case "%":
                    case "==":
                    case "!=":
                    case ">":
                    case ">=":
                    case "<":
                    case "<=":
                    case "&&":
                    case "||":
                        if (words.Count > 0)
                            wait.Add(words);

                        words = new List<string>();
                        wait.Add(new List<string>() { str });
                        break;
                    case "(":
                        if (words.Count > 0)
                        {
                            wait.Add(words);
                            words = new List<string>();
                        }
                        // SplitBracket leaves i on the matching ), so the group's tokens are not
                        // read again.
                        List<string> bracket = SplitBracket(scriptList, ref i);
                        wait.Add(bracket);
                        break;
                    default:
                        words.Add(str);
                        // An operand is flushed only by an operator, by a parenthesised part or at
                        // the end of the list.
                        if (i == scriptList.Count - 1)
                        {
                            wait.Add(words);
                            words = new List<string>();
                        }
                        break;
                }
            }

            return wait;
        }
        /// <summary>
        /// 用指定符号对拆分的语句块
        /// </summary>
        /// <param name="scriptList"></param>
        /// <param name="operat"></param>
        /// <returns></returns>
        List<List<string>> SplitOperator(List<string> scriptList, string operat)
        {
            // Unlike SplitOperat, this splits only at operat and keeps everything else inside the
            // operands, including parenthesised parts and other operators. Worked example:
            // splitting a + b * c at + gives [a] [+] [b * c], and splitting the arguments ( x , y
            // + 1 ) at the comma gives [x] [,] [y + 1].
            List<List<string>> wait = new List<List<string>>();
            List<string> words = new List<string>();

            if (IsFirstAndLastPair(scriptList))
            {
                scriptList.RemoveAt(0);
                scriptList.RemoveAt(scriptList.Count - 1);
            }

            for (int i = 0; i < scriptList.Count; i++)
            {
                string str = scriptList[i];

                if (str == str_wid)
                {
                    words.Add(str);
                    i++;
                    //左[
                    words.AddRange(SplitMidBracket_All(scriptList, ref i));
                    continue;
                }

                if (str == operat)
                {
                    if (words.Count > 0)
                        wait.Add(words);

                    words = new List<string>();
                    wait.Add(new List<string>() { str });
                }
                else if (str == "(")
                {
                    if (words.Count > 0)
                    {
                        wait.Add(words);
                        words = new List<string>();
                    }
                    // A parenthesised part is added to the current operand together with its
                    // parentheses. SplitBracket leaves i on the ).
                    words.AddRange(SplitBracket(scriptList, ref i));
                }
                else
                {
                    words.Add(str);
                    if (i == scriptList.Count - 1)
                    {
                        wait.Add(words);
                        words = new List<string>();
                    }
                }
            }

            // Adds the pending operand only if something was already split, so a list with no
            // operator returns an empty result; an empty operand after the last one is not added.
            if (words.Count > 0 && wait.Count > 0)
            {
                wait.Add(words);
            }

            return wait;
        }

        /// <summary>
        /// 拆分大括号部分
        /// </summary>
        /// <param name="scriptList"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        List<string> SplitcurlyBraces(List<string> scriptList, ref int i)
        {
            // Tokens before the first { are skipped. From there, tokens are copied until the depth
            // falls back to zero, so the slice holds both braces and i ends on the closing }. An
            // unbalanced body gives null.
            bool isflag = false;
            List<string> str = new List<string>();
            int num = 0;

            while (i < scriptList.Count())
            {
                if (scriptList[i] == "{")
                {
                    isflag = true;
                    num++;
                }

                if (scriptList[i] == "}")
                {
                    num--;
                }

                if (isflag)
                    str.Add(scriptList[i]);

                if (str.Count > 0 && num == 0)
                {
                    return str;
                }

                i++;
            }

            return null;
        }

        /// <summary>
        /// 拆分小括号部分
        /// </summary>
        /// <param name="scriptList"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        List<string> SplitBracket(List<string> scriptList, ref int i)
        {
            // Copies from i onwards while counting depth and returns when the depth is back to
            // zero, with i on the matching ). If script[i] is not (, the depth is still zero after
            // one token, so that token alone is returned. Null means no matching ) was found.
            List<string> str = new List<string>();
            int num = 0;

            while (i < scriptList.Count())
            {
                if (scriptList[i] == "(")
                {
                    num++;
                }

                if (scriptList[i] == ")")
                {
                    num--;
                }

                str.Add(scriptList[i]);
                if (str.Count > 0 && num == 0)
                {
                    return str;
                }

                i++;
            }

            return null;
        }

        /// <summary>
        /// 拆分中括号中的数据
        /// </summary>
        /// <param name="scriptList"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        List<string> SplitMidBracket(List<string> scriptList, ref int i)
        {
            // Returns the tokens inside [ ] without the brackets themselves; nested brackets are
            // dropped too. i ends on the closing ]. Worked example: from [ 3 ] the result is [3].
            List<string> str = new List<string>();
            int num = 0;

            while (i < scriptList.Count())
            {
                if (scriptList[i] == "[")
                {
                    num++;
                }
                else if (scriptList[i] == "]")
                {
                    num--;
                }
                else
                {
                    str.Add(scriptList[i]);
                }

                if (str.Count > 0 && num == 0)
                    return str;

                i++;
            }

            return null;
        }

        /// <summary>
        /// 拆分中括号
        /// </summary>
        /// <param name="scriptList"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        List<string> SplitMidBracket_All(List<string> scriptList, ref int i)
        {
            // Same walk as SplitMidBracket, but the brackets are kept, so wid [ 3 ] stays whole
            // inside an operand.
            List<string> str = new List<string>();
            int num = 0;

            while (i < scriptList.Count())
            {
                if (scriptList[i] == "[")
                {
                    num++;
                }
                else if (scriptList[i] == "]")
                {
                    num--;
                }

                str.Add(scriptList[i]);

                if (str.Count > 0 && num == 0)
                    return str;

                i++;
            }

            return null;
        }
        /// <summary>
        /// 拆分表达式之间的部分
        /// </summary>
        /// <param name="scriptList"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        List<string> SplitNewLine(List<string> scriptList, ref int i)
        {
            // Starts after the operator at i. It stops before a \r or //, and in either case steps
            // i back by one. i therefore ends on the last token copied, or on the operator itself
            // if nothing was copied.
            i++;

            List<string> str = new List<string>();
            while (i < scriptList.Count)
            {
                if (scriptList[i] == "\r" || scriptList[i] == "//")
                {
                    i--;
                    return str;
                }
                str.Add(scriptList[i]);
                i++;
            }
            i--;
            return str;
        }

        /// <summary>
        /// 拆分注释部分
        /// </summary>
        /// <param name="scriptList"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        List<string> SplitNote(List<string> scriptList, ref int i)
        {
            // Starts after i and stops on the \r, which is not copied; i is left on that \r, or
            // past the end on the last line. When called with i on a block's last token, the first
            // token copied is // itself.
            i++;

            List<string> str = new List<string>();
            while (i < scriptList.Count)
            {
                if (scriptList[i] == "\r")
                    return str;
                str.Add(scriptList[i]);
                i++;
            }
            return str;
        }
        /// <summary>
        /// 拆分从i开始，至行首的切片内容
        /// </summary>
        /// <param name="scriptList"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        List<string> SplitStartLine(List<string> scriptList, int i)
        {
            // Walks backwards from i and inserts each token at the front, so the tokens stay in
            // source order. It stops at a \r, or at index 0, which in a body or clause slice is
            // the slice's first token.
            List<string> str = new List<string>();
            while (i >= 0)
            {
                if (scriptList[i] == "\r")
                    return str;
                str.Insert(0, scriptList[i]);
                i--;
            }
            return str;
        }
        /// <summary>
        /// True only for a single token that RegexUtil.IsConstant takes: 1 to 9 digits or a hex
        /// number. Negative numbers and decimals do not count.
        /// </summary>
        bool IsConstant(List<string> script)
        {
            return script.Count == 1 && script[0].IsConstant();
        }
        /// <summary>
        /// True only for a single token that RegexUtil.IsStrConstant accepts.
        /// </summary>
        bool IsStrConstant(List<string> script)
        {
            return script.Count == 1 && RegexUtil.IsStrConstant(script[0]);
        }
        /// <summary>
        /// 判断是否有小括号将表达式扩住
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        bool IsFirstAndLastPair(List<string> script)
        {
            // script[0] is read without a length check, so the list must not be empty.
            if (script[0] == "(" && script[script.Count - 1] == ")")
            {
                int Num = 0;

                for (int i = 0; i < script.Count; i++)
                {
                    if (script[i] == "(")
                    {
                        Num++;
                    }
                    else if (script[i] == ")")
                    {
                        Num--;

                        // The first parenthesis has to close at the very end. In (a) + (b) it
                        // closes at index 2, so this returns false and nothing is stripped.
                        if (Num == 0)
                        {
                            if (i == script.Count - 1)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        bool IsConstant(string str)
        {
            return str.IsConstant();
        }

        /// <summary>
        /// 判断等式左边是否为字符串，在只有表达式块不为零的情况下使用，否则会误判
        /// </summary>
        /// <param name="blockly"></param>
        /// <returns></returns>
        bool IsStrBlockly(BasicBlockly blockly)
        {
            // Decides from the type the block resolved to. A control value checks its attribute's
            // valueType, and a control attribute block checks whether its DataType is string.
            // Variables and all other blocks count as not string.
            ControlBasicValueBlockly c = null;
            if (blockly is ControlBasicValueBlockly)
            {
                c = blockly as ControlBasicValueBlockly;
                return c.controlAttr.valueType == AttrValueType.String;
            }
            else if (blockly is ControlAttrBlockly)
            {
                ControlAttrBlockly a = blockly as ControlAttrBlockly;
                return a.InfoModel.DataType == typeof(string);
            }

            return false;
        }

        /// <summary>
        /// Joins the tokens after "//" to the line end into one string and advances i. It returns
        /// an empty string when the comment has no tokens.
        /// </summary>
        string ParseNote_bef(List<string> script, ref int i)
        {
            string str = "";
            if (script[i] == "//")
            {
                // SplitNote starts after the //, so the marker is not part of the text, and i ends
                // on the line's \r. Tokens are joined with nothing between them, and the tokenizer
                // has already dropped spaces, so // set a yields "seta".
                List<string> noteList = SplitNote(script, ref i);

                if (noteList.Count < 1)
                    return str;

                for (int j = 0; j < noteList.Count; j++)
                {
                    str += noteList[j];
                }
            }
            return str;
        }

        /// <summary>
        /// Builds the same text as the ref form, but the caller's index does not move. The loops in
        /// ParseIF, ParseElse and ParseNote_Cen step over the comment's tokens themselves.
        /// </summary>
        string ParseNote_bef(List<string> script, int i)
        {
            string str = "";
            if (script[i] == "//")
            {
                List<string> noteList = SplitNote(script, ref i);

                if (noteList.Count < 1)
                    return str;

                for (int j = 0; j < noteList.Count; j++)
                {
                    str += noteList[j];
                }
            }
            return str;
        }

        /// <summary>
        /// Attaches a comment that follows the block's last token. SplitNote is called with i on
        /// that token, so the first token copied is // itself. That is why the loop starts at 1 and
        /// why fewer than two tokens means there is nothing to store. i then ends on the \r.
        /// </summary>
        void ParseNote_After(BasicBlockly blockly, List<string> script, ref int i)
        {
            if (i + 1 >= script.Count)
                return;

            if (script[i + 1] == "//")
            {
                List<string> noteList = SplitNote(script, ref i);

                if (noteList.Count < 2)
                    return;

                for (int j = 1; j < noteList.Count; j++)
                {
                    blockly._note_aft += noteList[j];
                }
            }
        }

        /// <summary>
        /// Walks from i to the {, keeping any comments found on the way as middle comments;
        /// ParseNote_bef does not move i here. If the script ends first, i is past the end and no
        /// comments are stored.
        /// </summary>
        void ParseNote_Cen(BasicBlockly blockly, List<string> script, ref int i)
        {
            List<string> _note_cen = new List<string>();

            while (script[i] != "{")
            {
                if (script[i] == "//")
                    _note_cen.Add(ParseNote_bef(script, i));

                i++;

                if (i >= script.Count)
                    return;
            }

            if (_note_cen.Count > 0)
                blockly._note_cen = _note_cen;
        }

        /// <summary>
        /// Keeps the arguments as one text rather than as blocks: every token of every group,
        /// commas included, is followed by a space. Worked example: printf("v",a) gives the text
        /// "v" , a with a trailing space.
        /// </summary>
        PrintfBlockly ParseSysAPI_Printf(List<string> script, ref int i)
        {
            i++;

            PrintfBlockly printd = new PrintfBlockly();
            
            List<string> numList = SplitBracket(script, ref i);
            
            List<List<string>> splitList = SplitOperator(numList, operatcomma);

            string str = string.Empty;
            for (int j = 0; j < splitList.Count; j++)
            {
                for (int k = 0; k < splitList[j].Count; k++)
                {
                    str += splitList[j][k] + " ";
                }
            }

            if (str != string.Empty)
                printd.PageID = str;

            graphicsScript.AddBlockly(printd);

            return printd;
        }

        /// <summary>
        /// Slot 0 is the path, parsed by ParseValueConst. Slot 1 is a mode looked up by its first
        /// token in BlocklyConst.play_modes. Arguments after the second comma are ignored.
        /// </summary>
        PlayBlockly ParsePlay(List<string> script, ref int i)
        {
            i++;

            PlayBlockly play = new PlayBlockly();
            BasicBlockly value1 = null;
            string str1 = "0";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            // seg counts the commas seen so far, so it is the zero-based number of the argument
            // that the current group belongs to.
            int seg = 0;
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        play.mode = BlocklyConst.GetModel(BlocklyConst.play_modes, numList[j][0]);
                        break;
                }
            }

            play.path = str1;

            if (value1 != null)
            {
                play.leftBlockly = value1;
                value1.UpBlockly = play;
            }

            graphicsScript.AddBlockly(play);


            return play;
        }

        /// <summary>
        /// Looks at the tokens between the parentheses. Constants and quoted strings set PageID,
        /// with the last one winning. The first token of any other kind turns the whole argument
        /// list into one expression and ends the loop.
        /// </summary>
        SysAPItGetBlockly ParseSysAPI_Get(List<string> script, ref int i)
        {
            i++;

            SysAPItGetBlockly get = new SysAPItGetBlockly();
            BasicBlockly subBlock_PageID = null;

            List<string> arguments = SplitBracket(script, ref i);

            for (int j = 1; j < arguments.Count - 1; j++)
            {
                if (IsConstant(arguments[j]))
                {
                    get.PageID = arguments[j];//常量
                }
                else if (arguments[j].StartsWith("\"") && arguments[j].EndsWith("\""))
                {
                    get.PageID = arguments[j];//字符串常量
                }
                else//表达式
                {
                    // Worked example: for get(a + 1), the token a lands here, and ParseExpression
                    // strips the parentheses from [( a + 1 )] and builds a + block.
                    subBlock_PageID = ParseExpression(arguments);
                    get.subBlock_PageID = subBlock_PageID;
                    if (subBlock_PageID != null)
                        subBlock_PageID.UpBlockly = get;
                    break;
                }
            }

            graphicsScript.AddBlockly(get);

            return get;
        }

        /// <summary>
        /// Takes six arguments in order: control, x1, y1, x2, y2 and time. Each text slot starts as
        /// "0", keeps a constant or quoted text, or the argument becomes a block for a name or
        /// expression. Missing arguments keep "0" and extra ones are ignored. Worked example:
        /// move(n, x + 10, 20) sets block_ControlID from n, block_x1 from the + expression and
        /// str_y1 to "20".
        /// </summary>
        SysAPIMoveBlockly ParseSysAPI_Move(List<string> script, ref int i)
        {
            i++;

            SysAPIMoveBlockly move = new SysAPIMoveBlockly();
            BasicBlockly value1 = null;
            BasicBlockly value2 = null;
            BasicBlockly value3 = null;
            BasicBlockly value4 = null;
            BasicBlockly value5 = null;
            BasicBlockly value6 = null;

            string str1 = "0";
            string str2 = "0";
            string str3 = "0";
            string str4 = "0";
            string str5 = "0";
            string str6 = "0";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);
            int seg = 0;

            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        ParseValueConst(ref value2, ref str2, numList[j]);
                        break;
                    case 2:
                        ParseValueConst(ref value3, ref str3, numList[j]);
                        break;
                    case 3:
                        ParseValueConst(ref value4, ref str4, numList[j]);
                        break;
                    case 4:
                        ParseValueConst(ref value5, ref str5, numList[j]);
                        break;
                    case 5:
                        ParseValueConst(ref value6, ref str6, numList[j]);
                        break;
                }
            }

            // The text slots are set even when a block was parsed for the same argument; in that
            // case the text stays "0".
            move.str_ControlID = str1;
            move.str_x1 = str2;
            move.str_y1 = str3;
            move.str_x2 = str4;
            move.str_y2 = str5;
            move.str_time = str6;

            if (value1 != null)
            {
                move.block_ControlID = value1;
                value1.UpBlockly = move;
            }

            if (value2 != null)
            {
                move.block_x1 = value2;
                value2.UpBlockly = move;
            }

            if (value3 != null)
            {
                move.block_y1 = value3;
                value3.UpBlockly = move;
            }

            if (value4 != null)
            {
                move.block_x2 = value4;
                value4.UpBlockly = move;
            }

            if (value5 != null)
            {
                move.block_y2 = value5;
                value5.UpBlockly = move;
            }

            if (value6 != null)
            {
                move.block_time = value6;
                value6.UpBlockly = move;
            }

            graphicsScript.AddBlockly(move);

            return move;
        }

        /// <summary>
        /// Takes two arguments, the control and the event ID, each read as text or as a block the
        /// same way as in move.
        /// </summary>
        SysAPIClickBlcokly ParseSysAPI_Click(List<string> script, ref int i)
        {
            i++;

            SysAPIClickBlcokly click = new SysAPIClickBlcokly();
            BasicBlockly value1 = null;
            BasicBlockly value2 = null;
            string str1 = "0";
            string str2 = "0";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);
            int seg = 0;

            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        ParseValueConst(ref value2, ref str2, numList[j]);
                        break;
                }
            }

            click.str_ControlID = str1;
            click.str_event_id = str2;

            if (value1 != null)
            {
                click.block_ControlID = value1;
                value1.UpBlockly = click;
            }

            if (value2 != null)
            {
                click.block_EventID = value2;
                value2.UpBlockly = click;
            }

            graphicsScript.AddBlockly(click);

            return click;
        }

        /// <summary>
        /// Slot 0 is the control, read as text or block. Slot 1 is a mode looked up by its first
        /// token in BlocklyConst.vis_modes.
        /// </summary>
        SysAPIVisBlockly ParseSysAPI_VIS(List<string> script, ref int i)
        {
            i++;

            SysAPIVisBlockly vis = new SysAPIVisBlockly();
            BasicBlockly value1 = null;
            string str1 = "0";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            int seg = 0;
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        vis.model = BlocklyConst.GetModel(BlocklyConst.vis_modes, numList[j][0]);
                        break;
                }
            }

            vis.str_ControlID = str1;

            if (value1 != null)
            {
                vis.block_ControlID = value1;
                value1.UpBlockly = vis;
            }

            graphicsScript.AddBlockly(vis);

            return vis;
        }

        /// <summary>
        /// Same layout as vis, but the mode comes from BlocklyConst.tsw_modes.
        /// </summary>
        SysAPITswBlockly ParseSysAPI_TSW(List<string> script, ref int i)
        {
            i++;

            SysAPITswBlockly tsw = new SysAPITswBlockly();
            BasicBlockly value1 = null;
            string str1 = "0";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            int seg = 0;
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        tsw.model = BlocklyConst.GetModel(BlocklyConst.tsw_modes, numList[j][0]);
                        break;
                }
            }

            tsw.str_ControlID = str1;

            if (value1 != null)
            {
                tsw.block_ControlID = value1;
                value1.UpBlockly = tsw;
            }

            graphicsScript.AddBlockly(tsw);

            return tsw;
        }

        /// <summary>
        /// Takes three arguments mapped in order to the ControlID, ch and value slots, each with
        /// text default "0".
        /// </summary>
        SysAPICaddBlockly ParsSysAPI_Cadd(List<string> script, ref int i)
        {
            i++;

            SysAPICaddBlockly cadd = new SysAPICaddBlockly();
            BasicBlockly value1 = null;
            BasicBlockly value2 = null;
            BasicBlockly value3 = null;
            string str1 = "0";
            string str2 = "0";
            string str3 = "0";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            int seg = 0;
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        ParseValueConst(ref value2, ref str2, numList[j]);
                        break;
                    case 2:
                        ParseValueConst(ref value3, ref str3, numList[j]);
                        break;
                }
            }

            cadd.str_ControlID = str1;
            cadd.str_ch = str2;
            cadd.str_value = str3;

            if (value1 != null)
            {
                cadd.block_ControlID = value1;
                value1.UpBlockly = cadd;
            }

            if (value2 != null)
            {
                cadd.block_ch = value2;
                value2.UpBlockly = cadd;
            }

            if (value3 != null)
            {
                cadd.block_value = value3;
                value3.UpBlockly = cadd;
            }

            graphicsScript.AddBlockly(cadd);

            return cadd;
        }

        /// <summary>
        /// Takes three arguments mapped in order to the attr0, attr1 and lenght slots, each with
        /// text default "0".
        /// </summary>
        SysAPICovxBlockly ParsSysAPI_Covx(List<string> script, ref int i)
        {
            i++;

            SysAPICovxBlockly covx = new SysAPICovxBlockly();
            BasicBlockly value1 = null;
            BasicBlockly value2 = null;
            BasicBlockly value3 = null;
            string str1 = "0";
            string str2 = "0";
            string str3 = "0";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            int seg = 0;
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        ParseValueConst(ref value2, ref str2, numList[j]);
                        break;
                    case 2:
                        ParseValueConst(ref value3, ref str3, numList[j]);
                        break;
                }
            }

            covx.str_attr0 = str1;
            covx.str_attr1 = str2;
            covx.str_lenght = str3;

            if (value1 != null)
            {
                covx.block_attr0 = value1;
                value1.UpBlockly = covx;
            }

            if (value2 != null)
            {
                covx.block_attr1 = value2;
                value2.UpBlockly = covx;
            }

            if (value3 != null)
            {
                covx.block_lenght = value3;
                value3.UpBlockly = covx;
            }

            graphicsScript.AddBlockly(covx);

            return covx;
        }

        /// <summary>
        /// Takes no arguments. SplitBracket is still called to move i onto the closing ), so the
        /// caller resumes after the call; anything inside the parentheses is ignored.
        /// </summary>
        SysAPIRestBlockly ParsSysAPI_Rest(List<string> script, ref int i)
        {
            i++;

            SysAPIRestBlockly rest = new SysAPIRestBlockly();

            List<string> num = SplitBracket(script, ref i);

            graphicsScript.AddBlockly(rest);

            return rest;
        }

        /// <summary>
        /// Like rest: the bracket is read only so that i ends on the closing ).
        /// </summary>
        SysAPIACKBlcokly ParsSysAPI_ACK(List<string> script, ref int i)
        {
            i++;

            SysAPIACKBlcokly ack = new SysAPIACKBlcokly();

            List<string> num = SplitBracket(script, ref i);

            graphicsScript.AddBlockly(ack);

            return ack;
        }

        /// <summary>
        /// Takes seven arguments in order: year, month, day, hour, min, sec and week, each starting
        /// as "0". The first six are stored as text, and each of the seven is linked as a block
        /// when it parses to one.
        /// </summary>
        SysAPIRtcsBlockly ParsSysAPI_RTC(List<string> script, ref int i)
        {
            i++;

            SysAPIRtcsBlockly rtcs = new SysAPIRtcsBlockly();
            BasicBlockly value1 = null;
            BasicBlockly value2 = null;
            BasicBlockly value3 = null;
            BasicBlockly value4 = null;
            BasicBlockly value5 = null;
            BasicBlockly value6 = null;
            BasicBlockly value7 = null;

            string str1 = "0";
            string str2 = "0";
            string str3 = "0";
            string str4 = "0";
            string str5 = "0";
            string str6 = "0";
            string str7 = "0";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            int seg = 0;
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        ParseValueConst(ref value2, ref str2, numList[j]);
                        break;
                    case 2:
                        ParseValueConst(ref value3, ref str3, numList[j]);
                        break;
                    case 3:
                        ParseValueConst(ref value4, ref str4, numList[j]);
                        break;
                    case 4:
                        ParseValueConst(ref value5, ref str5, numList[j]);
                        break;
                    case 5:
                        ParseValueConst(ref value6, ref str6, numList[j]);
                        break;
                    case 6:
                        ParseValueConst(ref value7, ref str7, numList[j]);
                        break;
                }
            }

            rtcs.str_year = str1;
            rtcs.str_month = str2;
            rtcs.str_day = str3;
            rtcs.str_hour = str4;
            rtcs.str_min = str5;
            rtcs.str_sec = str6;

            if (value1 != null)
            {
                rtcs.block_year = value1;
                value1.UpBlockly = rtcs;
            }

            if (value2 != null)
            {
                rtcs.block_month = value2;
                value2.UpBlockly = rtcs;
            }

            if (value3 != null)
            {
                rtcs.block_day = value3;
                value3.UpBlockly = rtcs;
            }

            if (value4 != null)
            {
                rtcs.block_hour = value4;
                value4.UpBlockly = rtcs;
            }

            if (value5 != null)
            {
                rtcs.block_min = value5;
                value5.UpBlockly = rtcs;
            }

            if (value6 != null)
            {
                rtcs.block_sec = value6;
                value6.UpBlockly = rtcs;
            }

            if (value7 != null)
            {
                rtcs.block_week = value7;
                value7.UpBlockly = rtcs;
            }

            graphicsScript.AddBlockly(rtcs);

            return rtcs;
        }

        /// <summary>
        /// Takes two arguments, time and then frequency. The blocks are linked in the reverse
        /// order, which makes no difference because they go to separate fields.
        /// </summary>
        SysAPIBeepBlockly ParsSysAPI_Beep(List<string> script, ref int i)
        {
            i++;

            SysAPIBeepBlockly beep = new SysAPIBeepBlockly();
            BasicBlockly value1 = null;
            BasicBlockly value2 = null;
            string str1 = "0";
            string str2 = "0";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            int seg = 0;
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        ParseValueConst(ref value2, ref str2, numList[j]);
                        break;
                }
            }

            beep.str_time = str1;
            beep.str_frequency = str2;

            if (value2 != null)
            {
                beep.block_frequency = value2;
                beep.block_frequency.UpBlockly = beep;
            }

            if (value1 != null)
            {
                beep.block_time = value1;
                beep.block_time.UpBlockly = beep;
            }

            graphicsScript.AddBlockly(beep);

            return beep;
        }

        /// <summary>
        /// Like rest: the bracket is read only so that i ends on the closing ), and the version
        /// block is returned through the declared type.
        /// </summary>
        SysAPIACKBlcokly ParsSysAPI_Version(List<string> script, ref int i)
        {
            i++;

            SysAPIVersionBlockly version = new SysAPIVersionBlockly();

            List<string> num = SplitBracket(script, ref i);

            graphicsScript.AddBlockly(version);

            return version;
        }

        /// <summary>
        /// Takes two arguments, min and max, with text defaults "0" and "100" when an argument is
        /// missing. Worked example: randset(5) sets str_min to "5" and keeps str_max at "100".
        /// </summary>
        SysAPIRandsetBlockly ParsSysAPI_Randset(List<string> script, ref int i)
        {
            i++;

            SysAPIRandsetBlockly randset = new SysAPIRandsetBlockly();
            BasicBlockly value1 = null;
            BasicBlockly value2 = null;
            string str1 = "0";
            string str2 = "100";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            int seg = 0;
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        ParseValueConst(ref value2, ref str2, numList[j]);
                        break;
                }
            }

            randset.str_min = str1;
            randset.str_max = str2;

            if (value1 != null)
            {
                randset.block_min = value1;
                value1.UpBlockly = randset;
            }

            if (value2 != null)
            {
                randset.block_max = value2;
                value2.UpBlockly = randset;
            }

            graphicsScript.AddBlockly(randset);

            return randset;
        }

        /// <summary>
        /// Takes two arguments mapped to the ControlID and ch slots, each with text default "0".
        /// </summary>
        SysAPICclearBlockly ParsSysAPI_Cclear(List<string> script, ref int i)
        {
            i++;

            SysAPICclearBlockly cclear = new SysAPICclearBlockly();
            BasicBlockly value1 = null;
            BasicBlockly value2 = null;
            string str1 = "0";
            string str2 = "0";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            int seg = 0;
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        ParseValueConst(ref value2, ref str2, numList[j]);
                        break;
                }
            }

            cclear.str_ControlID = str1;
            cclear.str_ch = str2;

            if (value1 != null)
            {
                cclear.block_ControlID = value1;
                value1.UpBlockly = cclear;
            }

            if (value2 != null)
            {
                cclear.block_ch = value2;
                value2.UpBlockly = cclear;
            }

            graphicsScript.AddBlockly(cclear);

            return cclear;
        }

        /// <summary>
        /// Takes three arguments mapped to the ControlID, ch and points slots, with text defaults
        /// "0", "0" and "100".
        /// </summary>
        SysAPICaddtBlockly ParsSysAPI_Caddt(List<string> script, ref int i)
        {
            i++;

            SysAPICaddtBlockly caddt = new SysAPICaddtBlockly();
            BasicBlockly value1 = null;
            BasicBlockly value2 = null;
            BasicBlockly value3 = null;
            string str1 = "0";
            string str2 = "0";
            string str3 = "100";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            int seg = 0;
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                    case 1:
                        ParseValueConst(ref value2, ref str2, numList[j]);
                        break;
                    case 2:
                        ParseValueConst(ref value3, ref str3, numList[j]);
                        break;
                }
            }

            caddt.str_ControlID = str1;
            caddt.str_ch = str2;
            caddt.str_points = str3;

            if (value1 != null)
            {
                caddt.block_ControlID = value1;
                value1.UpBlockly = caddt;
            }

            if (value2 != null)
            {
                caddt.block_ch = value2;
                value2.UpBlockly = caddt;
            }

            if (value3 != null)
            {
                caddt.block_points = value3;
                value3.UpBlockly = caddt;
            }

            graphicsScript.AddBlockly(caddt);

            return caddt;
        }

        /// <summary>
        /// Takes one argument, kept as text in str_sub or linked as block_sub; further arguments
        /// are ignored.
        /// </summary>
        SysAPIPrint ParsSysAPI_Print(List<string> script, ref int i)
        {
            i++;

            SysAPIPrint print = new SysAPIPrint();
            BasicBlockly value1 = null;
            string str1 = "0";

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            int seg = 0;
            for (int j = 0; j < numList.Count; j++)
            {
                if (numList[j].Count == 0)
                    continue;

                if (numList[j].Count == 1 && numList[j][0] == operatcomma)
                {
                    seg++;
                    continue;
                }

                switch (seg)
                {
                    case 0:
                        ParseValueConst(ref value1, ref str1, numList[j]);
                        break;
                }
            }

            print.str_sub = str1;

            if (value1 != null)
            {
                print.block_sub = value1;
                value1.UpBlockly = print;
            }

            graphicsScript.AddBlockly(print);

            return print;
        }

        /// <summary>
        /// Like printf, this joins every token, commas included, with a trailing space each, and
        /// stores the text in str_sub when there is any.
        /// </summary>
        SysAPIPrinth ParsSysAPI_Printh(List<string> script, ref int i)
        {
            i++;

            SysAPIPrinth printh = new SysAPIPrinth();

            List<string> num = SplitBracket(script, ref i);
            List<List<string>> numList = SplitOperator(num, operatcomma);

            string str = string.Empty;
            for (int j = 0; j < numList.Count; j++)
            {
                for (int k = 0; k < numList[j].Count; k++)
                {
                    str += numList[j][k] + " ";
                }
            }

            if (str != string.Empty)
                printh.str_sub = str;

            graphicsScript.AddBlockly(printh);

            return printh;
        }

        /// <summary>
        /// Like rest: the bracket is read only so that i ends on the closing ).
        /// </summary>
        SysAPIGetCode ParsSysAPI_GetCode(List<string> script, ref int i)
        {
            i++;

            SysAPIGetCode code = new SysAPIGetCode();

            List<string> num = SplitBracket(script, ref i);

            graphicsScript.AddBlockly(code);

            return code;
        }

        /// <summary>
        /// Sorts one argument token. A constant or quoted token goes to str, and anything else is
        /// parsed from the whole brackets list as one expression.
        /// </summary>
        void ParseValueConst(ref BasicBlockly subBlockly, ref string str, string scr, List<string> brackets)
        {
            if (IsConstant(scr))     //常量
            {
                str = scr;
            }
            else if (scr.StartsWith("\"") && scr.EndsWith("\""))//字符串常量
            {
                str = scr;
            }
            else//表达式
            {
                subBlockly = ParseExpression(brackets);
            }
        }

        /// <summary>
        /// Shared by the call parsers for each argument group. A single token is kept as text when
        /// it is a constant or quoted; otherwise ParseValue makes it a block. Several tokens are
        /// parsed with ParseExpression. When a block is made, str keeps its default. If ParseValue
        /// or ParseExpression returns null, both outputs stay as they were.
        /// </summary>
        void ParseValueConst(ref BasicBlockly subBlockly, ref string str, List<string> scratips)
        {
            if (scratips.Count == 1)
            {
                if (IsConstant(scratips[0]))     //常量
                {
                    str = scratips[0];
                }
                else if (scratips[0].StartsWith("\"") && scratips[0].EndsWith("\""))//字符串常量
                {
                    str = scratips[0];
                }
                else//表达式
                {
                    subBlockly = ParseValue(scratips[0]);
                }
            }
            else
            {
                subBlockly = ParseExpression(scratips);
            }
        }

    }
}
