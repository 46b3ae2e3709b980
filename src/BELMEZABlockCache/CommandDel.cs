/*
 * Records a deleted block with snapshots of its parent and next block. Redo deletes the block
 * again; Undo adds it back and restores all three snapshots. Deleting detaches the block from its
 * parent. The gap is then closed by handing the block's parent link to its next block, or, with no
 * parent, that next block is left as the head of a chain.
 */
using BELMEZAControl;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoEventTool;

namespace RenroNo.BELMEZABlockCache
{
    class CommandDel : Command
    {
        public CacheBlockModel cache;

        public CacheBlockModel upBlockCache;

        public CacheBlockModel nextBlockCache;

        public CommandDel(BasicBlockly basicBlockly)
        {
            cache = new CacheBlockModel(basicBlockly);
            if(basicBlockly.UpBlockly!=null)
            upBlockCache = new CacheBlockModel(basicBlockly.UpBlockly);
            if(basicBlockly.NextBlock!=null)
            nextBlockCache = new CacheBlockModel(basicBlockly.NextBlock);
        }

        public override void Redo(GraphicsScript script)
        {
            script.DeleteBlocklys(cache.Block);
            if (cache.Block.UpBlockly != null)
            {
                cache.Block.UpBlockly.ClearSubBlock(cache.Block);
            }
            if (cache.Block.NextBlock != null)
            {
                if (cache.UpBlock != null)
                {
                    NextBlockReplace();
                }
                else
                {
                    cache.Block.NextBlock.UpBlockly = null;
                }
            }
        }

        public override void Undo(GraphicsScript script)
        {
            script.AddBlockly(cache.Block);
            cache.Restore();
            if (upBlockCache != null)
                upBlockCache.Restore();
            if (nextBlockCache != null)
                nextBlockCache.Restore();
        }
        /// <summary>
        /// 将片段块或者子块替换为Next块
        /// </summary>
        public void NextBlockReplace()
        {
            if (cache.NextBlock == null)
                return;
            if (cache.SubIndex > 0)
                return;
            if(cache.UpBlock !=null)
            {
                cache.UpSlotBlock = cache.NextBlock;
                cache.NextBlock.UpBlockly = cache.UpBlock;
            }
        }
    }
}
