/*
 * Undoable edit of a control value block's text, script info, group info and attributes.
 * EditControlCacheModle is built from the block before the edit to capture the before values.
 * SetAfter has to be called once the edit is done to capture the after values. The command then
 * switches the block between the two sets.
 */
using BELMEZAControl.BELMEZAControlAttrStruct;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoModel.OtherModel;
using RenroNo.RenroNoEventTool;

namespace RenroNo.BELMEZABlockCache
{
    class CommandControlBlockEdit : Command
    {
        EditControlCacheModle cache;
        public CommandControlBlockEdit(EditControlCacheModle cacheModle)
        {
            cache = cacheModle;
        }

        public override void Redo(GraphicsScript script)
        {
            ControlBasicValueBlockly blockly = cache.Blockly;
            // Both directions write the same clickFlag, which is captured only before the edit.
            blockly.clickFlag = cache.Flag;
            blockly.ContentStr = cache.AftStr;
            blockly.controlScriptInfo = cache.Aft_controlScriptInfo;
            blockly.groupInfo = cache.Aft_groupInfo;
            blockly.controlAttr = cache.Aft_controlAttr;
        }

        public override void Undo(GraphicsScript script)
        {
            ControlBasicValueBlockly blockly = cache.Blockly;
            blockly.clickFlag = cache.Flag;
            blockly.ContentStr = cache.BefStr;
            blockly.controlScriptInfo = cache.Bef_controlScriptInfo;
            blockly.groupInfo = cache.Bef_groupInfo;
            blockly.controlAttr = cache.Bef_controlAttr;
        }
    }

    public class EditControlCacheModle
    {
        /// <summary>
        /// Read from clickFlag at construction; no after value is kept.
        /// </summary>
        int flag;
        string befStr;
        string aftStr;
        ControlScriptInfo bef_controlScriptInfo;
        RenroNo.RenroNoModel.BELMEZAControlAttrInfo.ControlAttrGroupInfo bef_groupInfo;
        RenroNo.RenroNoModel.BELMEZAControlAttrInfo.ControlAttrModel bef_controlAttr;
        ControlScriptInfo aft_controlScriptInfo;
        RenroNo.RenroNoModel.BELMEZAControlAttrInfo.ControlAttrGroupInfo aft_groupInfo;
        RenroNo.RenroNoModel.BELMEZAControlAttrInfo.ControlAttrModel aft_controlAttr;
        ControlBasicValueBlockly blockly;

        public int Flag { get => flag; set => flag = value; }
        public string BefStr { get => befStr; set => befStr = value; }
        public string AftStr { get => aftStr; set => aftStr = value; }
        public ControlScriptInfo Bef_controlScriptInfo { get => bef_controlScriptInfo; set => bef_controlScriptInfo = value; }
        public ControlScriptInfo Aft_controlScriptInfo { get => aft_controlScriptInfo; set => aft_controlScriptInfo = value; }
        public RenroNo.RenroNoModel.BELMEZAControlAttrInfo.ControlAttrGroupInfo Bef_groupInfo { get => bef_groupInfo; set => bef_groupInfo = value; }
        public RenroNo.RenroNoModel.BELMEZAControlAttrInfo.ControlAttrGroupInfo Aft_groupInfo { get => aft_groupInfo; set => aft_groupInfo = value; }
        public RenroNo.RenroNoModel.BELMEZAControlAttrInfo.ControlAttrModel Bef_controlAttr { get => bef_controlAttr; set => bef_controlAttr = value; }
        public ControlBasicValueBlockly Blockly { get => blockly; set => blockly = value; }
        public RenroNo.RenroNoModel.BELMEZAControlAttrInfo.ControlAttrModel Aft_controlAttr { get => aft_controlAttr; set => aft_controlAttr = value; }

        /// <summary>
        /// Captures the before state only. The after fields keep their defaults until SetAfter
        /// runs, so SetAfter has to run before the command is first redone.
        /// </summary>
        public EditControlCacheModle(ControlBasicValueBlockly blockly)
        {
            this.blockly = blockly;
            this.Flag = blockly.clickFlag;
            this.BefStr = blockly.ContentStr;
            this.Bef_controlScriptInfo = blockly.controlScriptInfo;
            this.Bef_groupInfo = blockly.groupInfo;
            this.Bef_controlAttr = blockly.controlAttr;
        }

        /// <summary>
        /// Takes a block parameter but does not rebind blockly, so the block passed here should be
        /// the one given to the constructor.
        /// </summary>
        public void SetAfter(ControlBasicValueBlockly blockly)
        {
            aft_controlScriptInfo = blockly.controlScriptInfo;
            aft_groupInfo = blockly.groupInfo;
            aft_controlAttr = blockly.controlAttr;
            this.aftStr = blockly.ContentStr;
        }
    }
}
