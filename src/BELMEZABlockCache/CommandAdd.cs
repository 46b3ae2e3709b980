/*
 * Records a block added to the script, with snapshots of its parent and next block. Undo removes
 * the block from the script and detaches it from its parent. When the block had a parent, the
 * following block moves into the slot it held. Redo adds the block back and restores all three
 * snapshots.
 */
using BELMEZAControl;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoEventTool;

namespace RenroNo.BELMEZABlockCache
{
    class CommandAdd : Command
    {
        public CacheBlockModel cache;

        public CacheBlockModel upBlockCache;

        public CacheBlockModel nextBlockCache;

        public CommandAdd(BasicBlockly basicBlockly)
        {
            cache = new CacheBlockModel(basicBlockly);
            if(basicBlockly.UpBlockly!=null)
                upBlockCache = new CacheBlockModel(basicBlockly.UpBlockly);
            if (basicBlockly.NextBlock != null)
                nextBlockCache = new CacheBlockModel(basicBlockly.NextBlock);

        }

        public override void Redo(GraphicsScript script)
        {
            script.AddBlockly(cache.Block);
            cache.Restore();
            if (upBlockCache != null)
                upBlockCache.Restore();
            if (nextBlockCache != null)
                nextBlockCache.Restore();
        }


        public override void Undo(GraphicsScript script)
        {
            //处理当前块
            script.DeleteBlocklys(cache.Block);
            if (cache.Block.UpBlockly != null)
            {
                cache.Block.UpBlockly.ClearSubBlock(cache.Block);
            }
            if (cache.Block.NextBlock != null)
            {
                // With a parent, the next block takes over the parent link the added block used.
                // Without one, the next block becomes the head of its chain.
                if (cache.UpBlock != null)
                {
                    cache.Block.NextBlock.UpBlockly = cache.UpBlock;
                    cache.UpSlotBlock = cache.NextBlock;
                }
                else
                {
                    cache.Block.NextBlock.UpBlockly = null;
                }
            }
        }
}
}
