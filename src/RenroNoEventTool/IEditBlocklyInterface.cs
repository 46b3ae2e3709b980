/*
 * Lets a drop-down block supply the items to list and receive the value that was picked.
 */
using System.Collections.Generic;
using RenroNo.RenroNoModel;
using RenroNo.RenroNoModel.OtherModel;

namespace RenroNo.RenroNoEventTool
{
    interface IEditBlocklyInterface
    {
        List<ParItemModel> GetCMBShowList();
        void CMBChangeValue(object value);
    }
}
