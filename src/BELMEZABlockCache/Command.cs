/*
 * Base for history entries: each subclass reverts or reapplies one edit against the script that
 * CacheManage passes in.
 */
using RenroNo.RenroNoModel;

namespace RenroNo.BELMEZABlockCache
{
    /// <summary>
    /// 抽象命令父类
    /// </summary>
    public abstract class Command
    {
        public abstract void Undo(GraphicsScript script);
        public abstract void Redo(GraphicsScript script);
    }
}
