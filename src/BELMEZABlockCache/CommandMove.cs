using BELMEZAControl;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoEventTool;

namespace RenroNo.BELMEZABlockCache
{
    /// <summary>
    /// Undoable move between the before and after link snapshots taken at mouse down and mouse up.
    /// </summary>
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
            // LastBlock is the tail of the moved chain, taken from the before snapshot.
            BasicBlockly lastieBlock = beforeCache.cache.LastBlock;
            if (lastieBlock.NextBlock!=null)
            {
                afterCache.upBlockCache.NextBlock.UpBlockly = lastieBlock.NextBlock;
                lastieBlock.NextBlock.NextBlock = afterCache.upBlockCache.NextBlock.UpBlockly;
            }
            afterCache.Restore();
        }


        /// <summary>
        /// Detaches the block from its new parent, hands any block that followed the tail back to
        /// that parent, then restores the old links.
        /// </summary>
        public override void Undo(GraphicsScript script)
        {
            //处理当前块
            if (afterCache.upBlockCache !=null)
            {
                afterCache.upBlockCache.Block.ClearSubBlock(afterCache.cache.Block);
            }
            BasicBlockly lastieBlock = beforeCache.cache.LastBlock;
            if (lastieBlock.NextBlock !=null)
            {
                lastieBlock.NextBlock.UpBlockly = afterCache.upBlockCache.Block;
                afterCache.upBlockCache.Block.NextBlock = lastieBlock.NextBlock;
                lastieBlock.NextBlock = null;
            }

            beforeCache.Restore();
        }
    }
}
