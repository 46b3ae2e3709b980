/*
 * Bundles snapshots of a block, its parent and its next block, taken together so a move can put
 * all three back. Restore replays them block first, so the parent's and next block's own saved
 * links are written last.
 */
using BELMEZAControl;
using RenroNo.RenroNoModel;

namespace RenroNo.BELMEZABlockCache
{
    class CacheStateModel
    {
        public CacheBlockModel cache;

        public CacheBlockModel upBlockCache;

        public CacheBlockModel nextBlockCache;

        public CacheStateModel(BasicBlockly blockly)
        {
            cache = new CacheBlockModel(blockly);
            if (blockly.UpBlockly != null)
                upBlockCache = new CacheBlockModel(blockly.UpBlockly);
            if (blockly.NextBlock != null)
                nextBlockCache = new CacheBlockModel(blockly.NextBlock);
        }

        public void Restore()
        {
            if(cache!=null)
            cache.Restore();
            if (upBlockCache != null)
                upBlockCache.Restore();
            if (nextBlockCache != null)
                nextBlockCache.Restore();
        }
    }
}
