/*
 * Edits the current block's content text from key presses while that block is in EditContent
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenroNo.SynoTro;
using BELMEZAControl;
using RenroNo.RenroNoModel;
using RenroNo.BELMEZABlockCache;
using System.Windows.Forms;

namespace RenroNo.RenroNoEventTool
{
    internal class WorkKeyEventTool
    {
        public virtual void OnKeyPress(WorkSpace space, System.Windows.Forms.KeyPressEventArgs e)
        {
            GraphicsScript script = space.graphicsScript;
            BasicBlockly block = script.curBlockly;
            if (script.curBlockly != null && script.curBlockly.M_BlockState == BlockState.EditContent)
            {
                switch (e.KeyChar)
                {
                    // Backspace removes the last character and does nothing on empty text.
                    case (char)8:
                        {
                            if (block.ContentStr.Count() > 0)
                                block.ContentStr = block.ContentStr.Remove(block.ContentStr.Count() - 1, 1);
                            break;
                        }
                    default:
                        // Every other character, including control keys other than backspace, is
                        // appended as typed.
                        block.ContentStr += e.KeyChar.ToString();
                        break;
                }
            }
            // Every key press is marked handled, including presses when no block is being edited.
            e.Handled = true;
        }

    }
}
