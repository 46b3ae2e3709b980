/*
 * Keeps a linear undo/redo history of Command objects for one GraphicsScript. nextUndo indexes the
 * last applied command and is -1 when none is applied, so entries after it are redoable. Undo
 * calls the command's Undo and then steps back; Redo steps forward and calls Redo. Adding a
 * command first trims the redoable tail, so a new edit discards redo. CanRedoCanUndoChange is
 * raised with null EventArgs when availability may have changed.
 */
using System;
using System.Collections.Generic;
using BELMEZAControl;
using RenroNo.RenroNoModel;

namespace RenroNo.BELMEZABlockCache
{
    public class CacheManage
    {
        public event EventHandler CanRedoCanUndoChange;

        private List<Command> historyList;  //历史数据列表
        private int nextUndo;               //下一次撤销的步骤

        GraphicsScript script;

        private void OnCanRedoCanUndoChange(EventArgs eventArgs)
        {
            CanRedoCanUndoChange?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// 获取下一个可撤销的步骤
        /// </summary>
        public int NextUndo
        {
            get
            {
                return nextUndo;
            }
        }

        /// <summary>
        /// Total commands held, including those that can only be redone.
        /// </summary>
        public int AllUndo
        {
            get
            {
                return historyList.Count;
            }
        }



        public CacheManage(GraphicsScript script)
        {
            this.script = script;
            ClearHistory();
        }

        /// <summary>
        /// 当前是否可以撤销
        /// </summary>
        public bool CanUndo
        {
            get
            {
                // Example: with 3 commands, a nextUndo of 0, 1 or 2 can undo, while -1 cannot.
                if (nextUndo < 0 || nextUndo > historyList.Count - 1)
                {
                    return false;
                }
                else
                    return true;
            }
        }
        /// <summary>
        /// 当前是否可以重做
        /// </summary>
        public bool CanRedo
        {
            get
            {
                // Redo is possible whenever nextUndo is below the last index. With an empty list,
                // nextUndo -1 equals Count - 1, so it reports false.
                if (nextUndo == historyList.Count - 1)
                {
                    return false;
                }
                else
                    return true;
            }
        }
        /// <summary>
        /// 获取当前的可撤销步骤
        /// </summary>
        /// <returns></returns>
        public int CanUndoSetp()
        {
            // Undo steps left; a nextUndo of -1 gives 0.
            return (nextUndo + 1);
        }
        /// <summary>
        /// 获取当前的可重做步骤
        /// </summary>
        /// <returns></returns>
        public int CanRedoSetp()
        {
            // Example: 5 commands with nextUndo 2 leave 2 redo steps.
            return (historyList.Count - nextUndo - 1);
        }
        /// <summary>
        /// 清空历史记录
        /// </summary>
        public void ClearHistory()
        {
            historyList = new List<Command>();
            nextUndo = -1;
            OnCanRedoCanUndoChange(null);
        }
        /// <summary>
        /// 往历史列表中添加命令
        /// </summary>
        public void AddCommandToHistory(Command command)
        {
            // Captured before trimming, because trimming removes the redoable tail and would make
            // CanRedo false.
            bool canRedoOld = this.CanRedo;
            TrimHistoryList();
            historyList.Add(command);
            nextUndo++;
            // The change event is raised when the first undoable step appears or redo is lost.
            if (nextUndo == 0 || canRedoOld)
            {
                OnCanRedoCanUndoChange(null);
            }
        }
        /// <summary>
        /// 撤销
        /// </summary>
        public void Undo()
        {
            bool canRedoOld = this.CanRedo;
            //如果不能撤销，则不执行
            if (!CanUndo)
                return;
            //获取一个可撤销的步骤
            Command command = historyList[nextUndo];
            //调用其中的Undo方法进行撤销
            command.Undo(script);
            //撤销步骤-1
            nextUndo--;
            // Fires when the last undoable step has just been used.
            if (!CanUndo)
            {
                OnCanRedoCanUndoChange(null);
            }
            // Fires again when redo has just become available, so one call can raise the event
            // twice.
            if (!canRedoOld)
            {
                OnCanRedoCanUndoChange(null);
            }
        }
        /// <summary>
        /// 重做
        /// </summary>
        public void Redo()
        {
            bool canUndoOld = this.CanUndo;
            //如果不能重做，则返回
            if (!CanRedo)
                return;
            int index = nextUndo + 1;
            //获取一个可重做步骤
            Command command = historyList[index];
            //执行其中的Redo方法进行重做
            command.Redo(script);
            //撤销步骤+1
            nextUndo++;
            // Fires when the newest command has just been redone.
            if (!CanRedo)
            {
                OnCanRedoCanUndoChange(null);
            }
            // Fires when undo has just become available again.
            if (!canUndoOld)
            {
                OnCanRedoCanUndoChange(null);
            }
        }
        /// <summary>
        /// 修建历史指令列表，如果当前不在列表末尾，则将列表末尾的命令修剪掉
        /// </summary>
        private void TrimHistoryList()
        {
            //如果列表为空，则不执行
            if (historyList.Count == 0)
                return;
            //如果当前是最后一个操作步骤，则不执行
            if (nextUndo == historyList.Count - 1)
                return;

            // Removes from the end backwards so each index stays valid. Example: Count 5 and
            // nextUndo 1 remove indexes 4, 3 and 2.
            for (int i = historyList.Count - 1; i > nextUndo; i--)
            {
                historyList.RemoveAt(i);
            }
        }
    }
}
