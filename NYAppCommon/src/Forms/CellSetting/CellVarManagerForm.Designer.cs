namespace NYAppCommon.Forms.CellSetting
{
    partial class CellVarManagerForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.VarNameTextBox = new System.Windows.Forms.TextBox();
            this.DefineLinkLabel = new System.Windows.Forms.LinkLabel();
            this.DeleteLinkLabel = new System.Windows.Forms.LinkLabel();
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.GridView_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Position = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DeleteLinkLabel);
            this.panel1.Controls.Add(this.DefineLinkLabel);
            this.panel1.Controls.Add(this.VarNameTextBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 60);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 12);
            this.label1.Name = "label1";
            this.label1.Text = "变量名";
            // 
            // VarNameTextBox
            // 
            this.VarNameTextBox.Location = new System.Drawing.Point(56, 8);
            this.VarNameTextBox.Name = "VarNameTextBox";
            this.VarNameTextBox.Size = new System.Drawing.Size(170, 21);
            this.VarNameTextBox.TabIndex = 1;
            // 
            // DefineLinkLabel
            // 
            this.DefineLinkLabel.AutoSize = true;
            this.DefineLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.DefineLinkLabel.Location = new System.Drawing.Point(234, 12);
            this.DefineLinkLabel.Name = "DefineLinkLabel";
            this.DefineLinkLabel.TabIndex = 2;
            this.DefineLinkLabel.TabStop = true;
            this.DefineLinkLabel.Text = "定义为选中位置";
            this.DefineLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DefineLinkLabel_LinkClicked);
            // 
            // DeleteLinkLabel
            // 
            this.DeleteLinkLabel.AutoSize = true;
            this.DeleteLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.DeleteLinkLabel.Location = new System.Drawing.Point(7, 38);
            this.DeleteLinkLabel.Name = "DeleteLinkLabel";
            this.DeleteLinkLabel.TabIndex = 3;
            this.DeleteLinkLabel.TabStop = true;
            this.DeleteLinkLabel.Text = "删除选中变量";
            this.DeleteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DeleteLinkLabel_LinkClicked);
            // 
            // GridView1
            // 
            this.GridView1.AllowUserToAddRows = false;
            this.GridView1.AllowUserToDeleteRows = false;
            this.GridView1.BackgroundColor = System.Drawing.Color.White;
            this.GridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GridView_Name,
            this.GridView_Type,
            this.GridView_Position});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.Name = "GridView1";
            this.GridView1.ReadOnly = true;
            this.GridView1.RowHeadersVisible = false;
            this.GridView1.RowTemplate.Height = 23;
            this.GridView1.TabIndex = 1;
            this.GridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView1_CellClick);
            // 
            // GridView_Name
            // 
            this.GridView_Name.HeaderText = "变量名";
            this.GridView_Name.Name = "GridView_Name";
            this.GridView_Name.Width = 150;
            // 
            // GridView_Type
            // 
            this.GridView_Type.HeaderText = "类型";
            this.GridView_Type.Name = "GridView_Type";
            this.GridView_Type.Width = 60;
            // 
            // GridView_Position
            // 
            this.GridView_Position.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GridView_Position.HeaderText = "位置";
            this.GridView_Position.Name = "GridView_Position";
            // 
            // CellVarManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 400);
            this.Controls.Add(this.GridView1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "CellVarManagerForm";
            this.ShowIcon = false;
            this.Text = "变量管理";
            this.Shown += new System.EventHandler(this.CellVarManagerForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox VarNameTextBox;
        private System.Windows.Forms.LinkLabel DefineLinkLabel;
        private System.Windows.Forms.LinkLabel DeleteLinkLabel;
        private System.Windows.Forms.DataGridView GridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Position;
    }
}
