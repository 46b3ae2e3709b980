/*
 * Undoable edit of a block's inline text. The cache model holds the edit type, edit mode, block
 * and the text before and after, and the command writes one text or the other back.
 */
using RenroNo.RenroNoModel;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoEventTool;

namespace RenroNo.BELMEZABlockCache
{
    /// <summary>
    /// Undoable text edit; it swaps the content text and reapplies the saved edit type, and hands
    /// the text to the slot that was edited, as the inline text box does.
    /// </summary>
    class CommandTxtEdit : Command
    {
        TxtEditCacheModel cache;
        public CommandTxtEdit(TxtEditCacheModel cache)
        {
            this.cache = cache;
        }


        public override void Redo(GraphicsScript script)
        {
            BasicBlockly blockly = cache.Blockly;
            blockly.strEditType = cache.Flag;
            blockly.editMode = cache.Mode;
            blockly.ContentStr = cache.AftStr;
            // A block with a drop-down also receives the value through CMBChangeValue, in addition
            // to ContentStr.
            if (blockly is IEditBlocklyInterface) (blockly as IEditBlocklyInterface).CMBChangeValue(cache.AftStr);
        }

        public override void Undo(GraphicsScript script)
        {
            BasicBlockly blockly = cache.Blockly;
            blockly.strEditType = cache.Flag;
            blockly.editMode = cache.Mode;
            blockly.ContentStr = cache.BefStr;
            if (blockly is IEditBlocklyInterface) (blockly as IEditBlocklyInterface).CMBChangeValue(cache.BefStr);
        }
    }

    /// <summary>
    /// Filled only through property setters; nothing is read from a block here, so the caller sets
    /// all five values before the command is used.
    /// </summary>
    class TxtEditCacheModel
    {
        BlocklyStrEditType flag;
        EditMode mode;
        string befStr, aftStr;
        BasicBlockly blockly;

        public BlocklyStrEditType Flag { get => flag; set => flag = value; }
        public EditMode Mode { get => mode; set => mode = value; }
        public string BefStr { get => befStr; set => befStr = value; }
        public string AftStr { get => aftStr; set => aftStr = value; }
        public BasicBlockly Blockly { get => blockly; set => blockly = value; }
    }
}
