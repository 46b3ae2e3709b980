/*
 * Records a block drag as before and after snapshots, each covering the moved block, its parent
 * and its next block. Undo pulls the moved chain out of its new place, hands whatever followed its
 * last block back to the new parent, and restores the before snapshot. Redo takes the chain out of
 * its old parent and reattaches the block that the splice had placed after the last block. It then
 * restores the after snapshot.
 */
using BELMEZAControl;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoEventTool;

namespace RenroNo.BELMEZABlockCache
{
    class CommandMove:Command
    {
        public CacheStateModel beforeCache;
        public CacheStateModel afterCache;

        public override void Redo(GraphicsScript script)
        {
            if (beforeCache.upBlockCache != null)
            {
                beforeCache.upBlockCache.Block.ClearSubBlock(beforeCache.cache.Block);
            }
            // LastBlock is the tail of the moved chain, taken from the before snapshot. The block now
            // in the new parent's slot follows the tail again, as the splice put it.
            BasicBlockly lastieBlock = beforeCache.cache.LastBlock;
            // Null when the block landed in a sub slot or has no parent after the move.
            BasicBlockly followBlock = afterCache.cache.UpBlock == null || afterCache.cache.SubIndex > 0 ? null : afterCache.cache.UpSlotBlock;
            if (followBlock != null)
            {
                followBlock.UpBlockly = lastieBlock;
                lastieBlock.NextBlock = followBlock;
            }
            afterCache.Restore();
        }


        public override void Undo(GraphicsScript script)
        {
            //处理当前块
            if (afterCache.upBlockCache !=null)
            {
                afterCache.upBlockCache.Block.ClearSubBlock(afterCache.cache.Block);
            }
            BasicBlockly lastieBlock = beforeCache.cache.LastBlock;
            // Whatever was spliced after the last block goes back into the moved block's slot in
            // the new parent, and the last block's forward link is cut.
            if (lastieBlock.NextBlock !=null)
            {
                lastieBlock.NextBlock.UpBlockly = afterCache.upBlockCache.Block;
                afterCache.cache.UpSlotBlock = lastieBlock.NextBlock;
                lastieBlock.NextBlock = null;
            }

            beforeCache.Restore();
        }
    }
}
