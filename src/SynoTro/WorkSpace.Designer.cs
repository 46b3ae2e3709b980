namespace RenroNo.SynoTro
{
    partial class WorkSpace
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txb_Content = new System.Windows.Forms.TextBox();
            this.lb_ContentEdit = new System.Windows.Forms.ListBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ContextMenu_Right = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btn_DelSelectBlockly = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_ClearAllBlockly = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_Undo = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_Redo = new System.Windows.Forms.ToolStripMenuItem();
            this.lb_ContentEdit2 = new System.Windows.Forms.ListBox();
            this.ContextMenu_Right.SuspendLayout();
            this.SuspendLayout();
            // 
            // txb_Content
            // 
            this.txb_Content.BackColor = System.Drawing.Color.White;
            this.txb_Content.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_Content.Font = new System.Drawing.Font("宋体", 12F);
            this.txb_Content.Location = new System.Drawing.Point(768, 625);
            this.txb_Content.Name = "txb_Content";
            this.txb_Content.Size = new System.Drawing.Size(127, 19);
            this.txb_Content.TabIndex = 0;
            this.txb_Content.Visible = false;
            // 
            // lb_ContentEdit
            // 
            this.lb_ContentEdit.FormattingEnabled = true;
            this.lb_ContentEdit.ItemHeight = 12;
            this.lb_ContentEdit.Items.AddRange(new object[] {
            "aaa",
            "bbb",
            "ccc",
            "ddd",
            "eee",
            "fff"});
            this.lb_ContentEdit.Location = new System.Drawing.Point(260, 515);
            this.lb_ContentEdit.Name = "lb_ContentEdit";
            this.lb_ContentEdit.Size = new System.Drawing.Size(135, 88);
            this.lb_ContentEdit.TabIndex = 1;
            this.lb_ContentEdit.UseTabStops = false;
            this.lb_ContentEdit.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ContextMenu_Right
            // 
            this.ContextMenu_Right.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_DelSelectBlockly,
            this.btn_ClearAllBlockly,
            this.btn_Undo,
            this.btn_Redo});
            this.ContextMenu_Right.Name = "ContextMenu_Right";
            this.ContextMenu_Right.Size = new System.Drawing.Size(190, 92);
            // 
            // btn_DelSelectBlockly
            // 
            this.btn_DelSelectBlockly.Name = "btn_DelSelectBlockly";
            this.btn_DelSelectBlockly.Size = new System.Drawing.Size(189, 22);
            this.btn_DelSelectBlockly.Text = "删除选中块";
            this.btn_DelSelectBlockly.Click += new System.EventHandler(this.删除选中块ToolStripMenuItem_Click);
            // 
            // btn_ClearAllBlockly
            // 
            this.btn_ClearAllBlockly.Name = "btn_ClearAllBlockly";
            this.btn_ClearAllBlockly.Size = new System.Drawing.Size(189, 22);
            this.btn_ClearAllBlockly.Text = "全部清空图形块/缓存";
            this.btn_ClearAllBlockly.Click += new System.EventHandler(this.清空块ToolStripMenuItem_Click);
            // 
            // btn_Undo
            // 
            this.btn_Undo.Name = "btn_Undo";
            this.btn_Undo.Size = new System.Drawing.Size(189, 22);
            this.btn_Undo.Text = "撤销";
            this.btn_Undo.Click += new System.EventHandler(this.撤销ToolStripMenuItem_Click);
            // 
            // btn_Redo
            // 
            this.btn_Redo.Name = "btn_Redo";
            this.btn_Redo.Size = new System.Drawing.Size(189, 22);
            this.btn_Redo.Text = "重做";
            this.btn_Redo.Click += new System.EventHandler(this.重做ToolStripMenuItem_Click);
            // 
            // lb_ContentEdit2
            // 
            this.lb_ContentEdit2.FormattingEnabled = true;
            this.lb_ContentEdit2.ItemHeight = 12;
            this.lb_ContentEdit2.Items.AddRange(new object[] {
            "aaa",
            "bbb",
            "ccc",
            "ddd",
            "eee",
            "fff"});
            this.lb_ContentEdit2.Location = new System.Drawing.Point(401, 515);
            this.lb_ContentEdit2.Name = "lb_ContentEdit2";
            this.lb_ContentEdit2.Size = new System.Drawing.Size(135, 88);
            this.lb_ContentEdit2.TabIndex = 2;
            this.lb_ContentEdit2.UseTabStops = false;
            this.lb_ContentEdit2.Visible = false;
            // 
            // WorkSpace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lb_ContentEdit2);
            this.Controls.Add(this.lb_ContentEdit);
            this.Controls.Add(this.txb_Content);
            this.Name = "WorkSpace";
            this.Size = new System.Drawing.Size(1026, 646);
            this.ContextMenu_Right.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public System.Windows.Forms.TextBox txb_Content;
        public System.Windows.Forms.ListBox lb_ContentEdit;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip ContextMenu_Right;
        private System.Windows.Forms.ToolStripMenuItem btn_DelSelectBlockly;
        private System.Windows.Forms.ToolStripMenuItem btn_ClearAllBlockly;
        private System.Windows.Forms.ToolStripMenuItem btn_Undo;
        private System.Windows.Forms.ToolStripMenuItem btn_Redo;
        public System.Windows.Forms.ListBox lb_ContentEdit2;
    }
}
