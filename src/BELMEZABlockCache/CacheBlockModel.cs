/*
 * Snapshots one block's links (its parent, next block, three sub slots, two process slots,
 * position and last block) so they can be written back later. The constructor records which of the
 * parent's slots held the block. SubIndex is 1–3 for a sub slot and SubProcessIndex is 1–2 for a
 * process slot; both stay 0 when the block hung off the parent's next link or had no parent.
 * Restore puts the saved links back on the block and re-points the parent and the next block at
 * it. UpSlotBlock lets commands read or replace whichever parent link the block occupied.
 */
using BELMEZAControl;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoEventTool;
using System.Drawing;

namespace RenroNo.BELMEZABlockCache
{
    public class CacheBlockModel
    {
        BasicBlockly block;

        BasicBlockly upBlock;

        BasicBlockly nextBlock;

        BasicBlockly subBlock1;

        BasicBlockly subBlock2;

        BasicBlockly subBlock3;

        BasicBlockly subProcessBlock;

        BasicBlockly subProcessBlock2;

        BasicBlockly lastBlock;

        /// <summary>
        /// 1, 2 or 3 when the parent's subBlock1, subBlock2 or subBlock3 held the block at snapshot
        /// time; 0 otherwise.
        /// </summary>
        int subIndex;

        /// <summary>
        /// 1 or 2 when the parent's processBlock1 or processBlock2 held the block; 0 otherwise.
        /// Restore falls back to the parent's next link only when both indexes are 0.
        /// </summary>
        int subProcessIndex;

        Point point;

        public BasicBlockly Block { get => block; set => block = value; }
        public BasicBlockly UpBlock { get => upBlock; set => upBlock = value; }
        public BasicBlockly NextBlock { get => nextBlock; set => nextBlock = value; }
        public BasicBlockly SubBlock1 { get => subBlock1; set => subBlock1 = value; }
        public BasicBlockly SubBlock2 { get => subBlock2; set => subBlock2 = value; }
        public BasicBlockly SubBlock3 { get => subBlock3; set => subBlock3 = value; }
        public BasicBlockly SubProcessBlock { get => subProcessBlock; set => subProcessBlock = value; }
        public BasicBlockly SubProcessBlock2 { get => subProcessBlock2; set => subProcessBlock2 = value; }
        public int SubIndex { get => subIndex; set => subIndex = value; }
        public int SubProcessIndex { get => subProcessIndex; set => subProcessIndex = value; }
        public Point Point { get => point; set => point = value; }
        public BasicBlockly LastBlock { get => lastBlock; set => lastBlock = value; }

        /// <summary>
        /// The parent's link that held the block: the process slot it sat in, or else the parent's
        /// next link.
        /// </summary>
        public BasicBlockly UpSlotBlock
        {
            // Needs a non-null upBlock. Sub slots are not considered, so a block with SubIndex 2
            // and SubProcessIndex 0 still maps to the parent's NextBlock. NextBlockReplace and
            // CommandMove.Redo check SubIndex before using it.
            get { return subProcessIndex == 1 ? upBlock.processBlock1 : subProcessIndex == 2 ? upBlock.processBlock2 : upBlock.NextBlock; }
            set
            {
                if (subProcessIndex == 1)
                    upBlock.processBlock1 = value;
                else if (subProcessIndex == 2)
                    upBlock.processBlock2 = value;
                else
                    upBlock.NextBlock = value;
            }
        }

        public CacheBlockModel(BasicBlockly basicBlockly)
        {
            subIndex = 0;
            subProcessIndex = 0;
            block = basicBlockly;
            upBlock = block.UpBlockly;
            nextBlock = block.NextBlock;
            subBlock1 = block.subBlock1;
            subBlock2 = block.subBlock2;
            subBlock3 = block.subBlock3;
            subProcessBlock = block.processBlock1;
            subProcessBlock2 = block.processBlock2;
            point = block.M_Point;
            // Whatever GetLastBlockly returns at snapshot time is kept as LastBlock. CommandMove
            // uses it as the end of the moved chain.
            lastBlock = block.GetLastBlockly();
            // The sub and process checks are independent, so both indexes can be set. A block
            // found in none of the parent's slots keeps both at 0 and is treated as the parent's
            // next block.
            if (upBlock != null)
            {
                //得到上方类型
                if (upBlock.subBlock1 == block)
                    subIndex = 1;
                else if (upBlock.subBlock2 == block)
                    subIndex = 2;
                else if (upBlock.subBlock3 == block)
                    subIndex = 3;
                if (upBlock.processBlock1 == block)
                    subProcessIndex = 1;
                else if (upBlock.processBlock2 == block)
                    subProcessIndex = 2;
            }
        }


        /// <summary>
        /// Writes the snapshot back onto the live block, whatever the links are now. Example: a
        /// block saved with SubProcessIndex 2 ends with upBlock.processBlock2 pointing at it again,
        /// after the parent's ClearSubBlock call.
        /// </summary>
        public void Restore()
            {
                BasicBlockly bk = block;
                bk.UpBlockly = UpBlock;
                bk.NextBlock = nextBlock;
                bk.subBlock1 = subBlock1;
                bk.subBlock2 = subBlock2;
                bk.subBlock3 = subBlock3;
                bk.processBlock1 = subProcessBlock;
                bk.processBlock2 = subProcessBlock2;
                // Only the next block's back pointer is repaired here; the saved sub and process
                // blocks keep whatever UpBlockly they currently have.
                if (nextBlock != null)
                    this.nextBlock.UpBlockly = bk;

                if (UpBlock != null)
                {
                //①清除上方的指针
                upBlock.ClearSubBlock(block);
                    //②，检测上方指针指向何处
                    switch (this.subIndex)//是否作用当前上方父块的声明块
                    {
                        case 1:
                            upBlock.subBlock1 = bk;
                            break;
                        case 2:
                            upBlock.subBlock2 = bk;
                            break;
                        case 3:
                            upBlock.subBlock3 = bk;
                            break;
                    }
                    //判断是否作用于上方的片断块
                    switch (this.subProcessIndex)
                    {
                        case 1:
                            upBlock.processBlock1 = bk;
                            break;
                        case 2:
                            upBlock.processBlock2 = bk;
                            break;
                    }
                    //判断是否作用于上方块的Next块
                    if (subIndex == 0 && subProcessIndex == 0 && upBlock != null)
                    {
                        upBlock.NextBlock = bk;
                    }
                }
                // Position is restored last, independent of the links.
                bk.M_Point = this.point;
            }

        }
    }
