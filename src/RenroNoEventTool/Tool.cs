/*
 * Base for workspace mouse tools. Each handler receives the workspace and the event and does
 * nothing here, so a subclass overrides only the events it needs.
 */
using System.Windows.Forms;
using RenroNo.SynoTro;
using BELMEZAControl;
using RenroNo.RenroNoModel;
using RenroNo.BELMEZABlockCache;

namespace RenroNo.RenroNoEventTool
{
    public class Tool
    {
        public virtual void OnMouseDown(WorkSpace space, MouseEventArgs e)
        {

        }

        public virtual void OnMouseDoubleClick(WorkSpace space, MouseEventArgs e)
        {

        }

        public virtual void OnMouseMove(WorkSpace space, MouseEventArgs e)
        {

        }

        public virtual void OnMouseUp(WorkSpace space, MouseEventArgs e)
        {

        }
    }
}
