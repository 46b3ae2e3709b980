/*
 * Keeps the blocks of one script workspace, the declared variable names and the current selection
 * and splice target, and runs drawing, mouse selection, splicing, deletion and code generation
 * over them. The order of the block list decides stacking: drawing walks it from the front, so
 * later blocks paint over earlier ones. Click hit-testing walks it from the back, and MoveToFront
 * re-appends the selected block to the end. Deletions through DeleteBlocklyRecord push a delete
 * command into cacheManage before removing the block, so Undo and Redo can reverse them.
 * BlocklyToScript emits one int declaration for all variable names, then the code of a single
 * chain found from the first non-variable block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RenroNo.SynoTro;
using RenroNo.RenroNoModel.FunctionPack;
using System.Linq;
using RenroNo.RenroNoModel.ValueBlockly;
using RenroNo.RenroNoModel.Script;
using RenroNo.BELMEZABlockCache;

namespace RenroNo.RenroNoModel
{
    /// <summary>
    /// 图形化脚本视图
    /// </summary>
    public class GraphicsScript
    {
        /// <summary>
        /// Stacking order: the last entry is drawn on top and is tested first for clicks.
        /// </summary>
        public List<BasicBlockly> blocklys;
        /// <summary>
        /// Names declared by the user, emitted together in one int declaration; AddUserValue does
        /// not reject duplicates, so callers check with CheckedUserValue first.
        /// </summary>
        public List<string> userValueName; 
        /// <summary>
        /// Block that curBlockly will be attached to, found by SelectSplicBlock and cleared by
        /// StateReset.
        /// </summary>
        public BasicBlockly targetSplicBlockly;
        /// <summary>
        /// Selected block, assigned by reference inside MouseClick; it gets the hand-arrow marker
        /// and is skipped when searching for a splice target.
        /// </summary>
        public BasicBlockly curBlockly;
        /// <summary>
        /// When a root block equals this, DrawBlocks only calls Calculate on it and does not call
        /// Draw in that pass.
        /// </summary>
        public BasicBlockly preBlockly;
        /// <summary>
        /// Undo/redo history, built with a back reference to this workspace.
        /// </summary>
        public CacheManage cacheManage;
        /// <summary>
        /// 当前脚本空间里存放的积木块
        /// </summary>
        public GraphicsScript()
        {
            blocklys = new List<BasicBlockly>();
            userValueName = new List<string>();
            this.cacheManage = new CacheManage(this);
        }

        /// <summary>
        /// 脚本数量
        /// </summary>
        public int Count
        {
            get { return blocklys.Count; }
        }

        public void ScriptToBlockly(string script) { }

        /// <summary>
        /// 图形化算法脚本转换为高级语言代码
        /// </summary>
        /// <returns></returns>
        public string BlocklyToScript()
        {
            // Example: names a and b give "int a,b\r\n"; with no names the declaration part stays
            // empty.
            string script = string.Empty;
            //加入变量声明
            for (int i = 0; i < userValueName.Count; i++)
            {
                if (i == 0)
                {
                    script += "int " + userValueName[i];
                }
                else
                {
                    script += ("," + userValueName[i]);
                }
                if (i == userValueName.Count - 1)
                {
                    script += "\r\n";//声明结尾处加换行符
                }
            }
            // With no blocks, only the declaration text is returned.
            if (Count == 0) return script;
            BasicBlockly topBlockly = null;
            // Only the first non-variable block's chain is converted, so any other separate stacks
            // produce no code; if every block is a variable block, topBlockly stays null.
            for (int i = 0; i < blocklys.Count; i++)
            {
                if (blocklys[i] is VariableBlockly) continue; //变量块跳过
                topBlockly = FindTopBlockly(blocklys[i]);
                break;
            }
            if (topBlockly == null) return script;
            // A fresh conversion model is used for each call.
            ScriptConvertModel model = new ScriptConvertModel();
            script += topBlockly.BlocklyToScript(model);
            return script;
        }

        /// <summary>
        /// 是否只有一块积木没拼接，如果只没拼接一块积木就是完整的积木脚本
        /// </summary>
        /// <returns></returns>
        public bool CheckBocklySplice()
        {
            // Counts blocks with no block above them; true only when exactly one exists, so an
            // empty workspace gives false.
            IEnumerable<BasicBlockly> seach = blocklys.Where(blocky => blocky.UpBlockly == null);
            return seach.Count() == 1;
        }

        /// <summary>
        /// 绘制当前组织空间里的脚本
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <param name="xAxisStart"></param>
        /// <param name="yAxisStart"></param>
        public void DrawBlocks(Graphics g, Font font, int xAxisStart, int yAxisStart)
        {
            // Flags from the previous pass are cleared first, otherwise every block would look
            // already drawn and be skipped.
            ResetDrawFlag();//绘制开始，先重置每个积木重绘标记
            if (Count == 0) return;
            //绘制顶级积木
            for (int i = 0; i < Count; i++)
            {
                // A block whose DrawFlag was already set earlier in this pass is not drawn again.
                if (blocklys[i].DrawFlag) continue; //积木已经被绘制
                // Only blocks with no block above them are started from here.
                if (blocklys[i].UpBlockly != null) continue; //跳过底层积木绘制
                blocklys[i].g = g;
                blocklys[i].font = font;
                blocklys[i].xAxisStart = xAxisStart;
                blocklys[i].yAxisStart = yAxisStart;
                // Screen position is the stored position minus the scroll origin, e.g. M_Point
                // (250,80) with start (100,50) gives (150,30).
                blocklys[i].M_Rect.X = blocklys[i].M_Point.X - xAxisStart;
                blocklys[i].M_Rect.Y = blocklys[i].M_Point.Y - yAxisStart;
                if (blocklys[i] == preBlockly)
                {
                    blocklys[i].Calculate();
                }
                else
                {
                    blocklys[i].Draw();
                }
            }
            //绘制被选积木的头部高亮标记
            for (int i = 0; i < Count; i++)
            {
                if (blocklys[i] == curBlockly)
                {
                    // The arrow sits 30 pixels left of the selected block's top-left corner, in
                    // screen coordinates.
                    Point point = new Point(curBlockly.M_Point.X - xAxisStart - 30, curBlockly.M_Point.Y - yAxisStart);
                    g.DrawImage(Properties.Resource.HandArrow, point);
                }
            }
        }

        /// <summary>
        /// 绘制开始，先重置每个积木重绘标记
        /// </summary>
        public void ResetDrawFlag()
        {
            for (int i = 0; i < blocklys.Count; i++)
            {
                blocklys[i].DrawFlag = false;
                blocklys[i].CalculateFlag = false;
            }
        }

        /// <summary>
        /// 清除所有被选择的积木块
        /// </summary>
        public void AllUnSelect()
        {
            // Clears every block's state and the current block; targetSplicBlockly is left as it
            // is.
            for (int i = 0; i < blocklys.Count; i++) blocklys[i].M_BlockState = BlockState.None;
            curBlockly = null;
        }

        /// <summary>
        /// 选择鼠标单击选择的积木块
        /// </summary>
        /// <param name="point"></param>
        public void SelectBlockly(Point point, ref MoustState moustState)
        {
            //查找被点击的积木块
            for (int i = Count - 1; i >= 0; i--)
            {
                // Searching from the end means the topmost-drawn block gets the click first; the
                // first hit stops the search and is moved to the end of the list.
                if (blocklys[i].MouseClick(point, ref moustState, ref curBlockly))
                {
                    MoveToFront();
                    break;
                }
            }
        }

        /// <summary>
        /// 拖动框选中积木
        /// </summary>
        /// <param name="rect"></param>
        public void SelectBlocklyRectangle(Rectangle rect)
        {
            // A rectangle selection replaces any earlier selection.
            AllUnSelect();//清除选择
            for (int i = 0; i < blocklys.Count; i++)//添加选择
                if (blocklys[i].M_Rect.IntersectsWith(rect))
                {
                    // M_Rect holds the screen rectangle set during DrawBlocks, so rect must be in
                    // the same screen coordinates.
                    blocklys[i].M_BlockState = BlockState.Select_Frame;
                }
        }

        /// <summary>
        /// 选取拼接脚本
        /// </summary>
        public void SelectSplicBlock()
        {
            // The old target's highlight is cleared before searching again.
            if (targetSplicBlockly != null)
            {
                targetSplicBlockly.M_BlockState = BlockState.None;
            }
            targetSplicBlockly = null;
            BasicBlockly waitSpliceBlock = null;
            // The first block in list order whose recursive search succeeds wins; waitSpliceBlock
            // carries back the block it found.
            for (int i = 0; i < Count; i++)
            {
                //排除自身
                if (blocklys[i] == curBlockly) continue;
                //执行递归拼接查找
                if (blocklys[i].SelectSplicBlock_Sub(curBlockly, ref waitSpliceBlock))
                {
                    targetSplicBlockly = waitSpliceBlock;
                    return;
                }
            }
        }

        /// <summary>
        /// 清楚除了目标待拼积木块的其他积木的待拼变量
        /// </summary>
        public void ClearWaitBlock()
        {
            // Only the chosen target keeps its waitBlock.
            for (int i = 0; i < Count; i++)
            {
                if (blocklys[i] == targetSplicBlockly)
                    continue;
                blocklys[i].waitBlock = null;
            }
        }

        public void ClearAllWaitBlock()
        {
            for (int i = 0; i < Count; i++)
            {

                blocklys[i].waitBlock = null;
            }
        }

        /// <summary>
        /// 拼接积木
        /// </summary>
        public void SplicBlock()
        {
            // Does nothing unless both a selected block and a target exist.
            if (curBlockly != null && targetSplicBlockly != null)
            {
                targetSplicBlockly.SplicBlock(curBlockly);
            }
        }

        /// <summary>
        /// 对所有积木进行状态复位
        /// </summary>
        public void StateReset()
        {
            if (targetSplicBlockly != null)
            {
                targetSplicBlockly.M_BlockState = BlockState.None;
                targetSplicBlockly.waitBlock = null;
                targetSplicBlockly = null;
            }

            // curBlockly itself stays assigned; only a plain Select state is reset, and
            // frame-selected blocks are untouched.
            if (curBlockly != null && curBlockly.M_BlockState == BlockState.Select)
            {
                curBlockly.M_BlockState = BlockState.None;
                curBlockly.waitBlock = null;
            }
        }

        /// <summary>
        /// 添加新的积木块到结合中
        /// </summary>
        /// <param name="blockly"></param>
        public void AddBlockly(BasicBlockly blockly)
        {
            if (blockly == null) return;
            blocklys.Add(blockly);
        }

        /// <summary>
        /// 添加新的积木块到结合中
        /// </summary>
        /// <param name="blocklyType"></param>
        public void AddBlockly(BlocklyType blocklyType)
        {
            // If the factory returns null for this type, nothing is added.
            BasicBlockly blockly = CreateBlockly.CreateBlocklyOfType(blocklyType);
            if (blockly == null) return;
            AddBlockly(blockly);
        }

        /// <summary>
        /// 删除当前选择的积木
        /// </summary>
        public void DeleteBlocklys()
        {
            // Frame-selected blocks are deleted here and curBlockly last; after each removal i
            // steps back because later items shift down by one.
            for (int i = 0; i < Count; i++)
            {
                if (blocklys[i] == curBlockly) continue;
                //删除所有框选的积木
                if (blocklys[i].M_BlockState == BlockState.Select_Frame)
                {
                    DeleteBlocklyRecord(blocklys[i]);
                    i--;
                }
            }
            DeleteBlocklyRecord(curBlockly);
        }

        /// <summary>
        /// 通过变量名删除积木
        /// </summary>
        /// <param name="name"></param>
        public void DeleteVar(string name)
        {
            // Every variable block using the name is removed through DeleteBlocklys, so these
            // removals are not recorded for undo.
            userValueName.Remove(name);
            //将积木中使用到这个变量的积木删掉
            for (int i = 0; i < Count; i++)
            {
                if (blocklys[i] is VariableBlockly)
                {
                    VariableBlockly var = blocklys[i] as VariableBlockly;
                    if (var.name == name)
                    {
                        DeleteBlocklys(blocklys[i]);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Builds and records the delete command before the block leaves the list, then tells each
        /// remaining block to drop its references to it.
        /// </summary>
        public void DeleteBlocklyRecord(BasicBlockly blockly)
        {
            if (blockly == null) return;

            AddCommand_DelBlock(blockly);

            blocklys.Remove(blockly);
            //将所有连续子积木删除
            for (int i = 0; i < Count; i++)
            {
                blocklys[i].ClearSubBlock(blockly);
            }
        }

        /// <summary>
        /// Same removal as DeleteBlocklyRecord but with no history entry.
        /// </summary>
        public void DeleteBlocklys(BasicBlockly blockly)
        {
            if (blockly == null) return;
            blocklys.Remove(blockly);
            //将所有连续子积木删除
            for (int i = 0; i < Count; i++)
            {
                blocklys[i].ClearSubBlock(blockly);
            }
        }

        /// <summary>
        /// 将被选择的积木移动到前端，便于顶级显示
        /// </summary>
        public void MoveToFront()
        {
            if (Count == 0) return;
            blocklys.Remove(curBlockly);
            // Inserting at Count appends, so the selected block is drawn last and hit-tested
            // first.
            blocklys.Insert(Count, curBlockly);
        }

        public void Clear()
        {
            blocklys.Clear();
            userValueName.Clear();
            // History is cleared with the blocks, since its commands refer to blocks that no
            // longer exist.
            cacheManage.ClearHistory();
        }


        public void AddUserValue(string name)
        {
            userValueName.Add(name);
        }

        public void DelUserValue(string name)
        {
            userValueName.Remove(name);
        }

        /// <summary>
        /// 检查用户定义标量名字是否合法
        /// </summary>
        /// <param name="name">用户定义的标量字符串</param>
        /// <returns>true-合法，false-非法</returns>
        public bool CheckedUserValue(string name)
        {
            // Only checks for a duplicate name; returns false when the name already exists.
            for (int i = 0; i < userValueName.Count; i++)
            {
                if (userValueName[i] == name)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Renames the declared name and every variable block in the list that uses the old name.
        /// </summary>
        public void UserValueReName(string oldName, string newName)
        {
            for (int i = 0; i < userValueName.Count; i++)
            {
                if (userValueName[i] == oldName)
                {
                    userValueName[i] = newName;
                }
            }
            for (int i = 0; i < blocklys.Count; i++)
            {
                if (blocklys[i] is VariableBlockly)
                {
                    VariableBlockly var = blocklys[i] as VariableBlockly;
                    if (var.name == oldName) var.name = newName;
                }
            }
        }

        /// <summary>
        /// Walks UpBlockly links recursively and returns the block that has nothing above it.
        /// </summary>
        public BasicBlockly FindTopBlockly(BasicBlockly blockly)
        {
            if (blockly.UpBlockly != null)
            {
                return FindTopBlockly(blockly.UpBlockly);
            }
            else
            {
                return blockly;
            }
        }

        ////////////////////////////////////////////////////////////////////////////
        ///操作记录
        ///////////////////////////////////////////////////////////////////////////
        public void Undo()
        {
            cacheManage.Undo();
        }
        public void Redo()
        {
            cacheManage.Redo();
        }

        public void AddCommandToHistory(Command command)
        {
            this.cacheManage.AddCommandToHistory(command);
        }
        public void AddCommand_AddBlock(BasicBlockly block)
        {
            if (block == null)
                return;
            CommandAdd commandAdd = new CommandAdd(block);
            AddCommandToHistory(commandAdd);
        }
        public void AddCommand_DelBlock(BasicBlockly block)
        {
            if (block == null)
                return;
            CommandDel commandDel = new CommandDel(block);
            commandDel.NextBlockReplace();//修改删除缓存中的下层积木接口，将其连接指向上层积木
            AddCommandToHistory(commandDel);
        }

        /// <summary>
        /// Stores snapshots from before and after the move so the command can restore either.
        /// </summary>
        internal void AddCommand_Move(CacheStateModel befCache, CacheStateModel afterCache)
        {
            CommandMove commandMove = new CommandMove();
            commandMove.beforeCache = befCache;
            commandMove.afterCache = afterCache;
            AddCommandToHistory(commandMove);
        }

        internal void AddCommand_ControlBlockEdit(EditControlCacheModle cache)
        {
            CommandControlBlockEdit command = new CommandControlBlockEdit(cache);
            AddCommandToHistory(command);
        }

        internal void AddCommand_BlockTxtEdit(TxtEditCacheModel cache)
        {
            CommandTxtEdit command = new CommandTxtEdit(cache);
            AddCommandToHistory(command);
        }
    }
}
