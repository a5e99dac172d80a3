namespace NYAppCommon.Forms.CellSetting
{
    partial class JianV42SettingForm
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
            this.CapacityPositionTextBox = new System.Windows.Forms.TextBox();
            this.GetCapacityPositionLinkLabel = new System.Windows.Forms.LinkLabel();
            this.ClearCapacityPositionLinkLabel = new System.Windows.Forms.LinkLabel();
            this.AddProjectLinkLabel = new System.Windows.Forms.LinkLabel();
            this.DeleteProjectLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SetPositionLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SaveButton = new System.Windows.Forms.Button();
            this.GridView1 = new System.Windows.Forms.DataGridView();
            this.GridView2 = new System.Windows.Forms.DataGridView();
            this.GridView_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_IsPrimary = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GridView_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_MinCheck = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Check = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Record = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView_Parts = new System.Windows.Forms.DataGridViewButtonColumn();
            this.GridView2_Part = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView2_AmountName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView2_Type = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.GridView2_Multiple = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView2_MinAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridView2_Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.CapacityPositionTextBox);
            this.panel1.Controls.Add(this.GetCapacityPositionLinkLabel);
            this.panel1.Controls.Add(this.ClearCapacityPositionLinkLabel);
            this.panel1.Controls.Add(this.AddProjectLinkLabel);
            this.panel1.Controls.Add(this.DeleteProjectLinkLabel);
            this.panel1.Controls.Add(this.SetPositionLinkLabel);
            this.panel1.Controls.Add(this.SaveButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 60);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 12);
            this.label1.Name = "label1";
            this.label1.Text = "检验批容量位置";
            // 
            // CapacityPositionTextBox
            // 
            this.CapacityPositionTextBox.Location = new System.Drawing.Point(100, 8);
            this.CapacityPositionTextBox.Name = "CapacityPositionTextBox";
            this.CapacityPositionTextBox.ReadOnly = true;
            this.CapacityPositionTextBox.Size = new System.Drawing.Size(100, 21);
            this.CapacityPositionTextBox.TabIndex = 1;
            // 
            // GetCapacityPositionLinkLabel
            // 
            this.GetCapacityPositionLinkLabel.AutoSize = true;
            this.GetCapacityPositionLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.GetCapacityPositionLinkLabel.Location = new System.Drawing.Point(210, 12);
            this.GetCapacityPositionLinkLabel.Name = "GetCapacityPositionLinkLabel";
            this.GetCapacityPositionLinkLabel.TabIndex = 2;
            this.GetCapacityPositionLinkLabel.TabStop = true;
            this.GetCapacityPositionLinkLabel.Text = "获取选中格";
            this.GetCapacityPositionLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GetCapacityPositionLinkLabel_LinkClicked);
            // 
            // ClearCapacityPositionLinkLabel
            // 
            this.ClearCapacityPositionLinkLabel.AutoSize = true;
            this.ClearCapacityPositionLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.ClearCapacityPositionLinkLabel.Location = new System.Drawing.Point(280, 12);
            this.ClearCapacityPositionLinkLabel.Name = "ClearCapacityPositionLinkLabel";
            this.ClearCapacityPositionLinkLabel.TabIndex = 3;
            this.ClearCapacityPositionLinkLabel.TabStop = true;
            this.ClearCapacityPositionLinkLabel.Text = "清除";
            this.ClearCapacityPositionLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ClearCapacityPositionLinkLabel_LinkClicked);
            // 
            // AddProjectLinkLabel
            // 
            this.AddProjectLinkLabel.AutoSize = true;
            this.AddProjectLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.AddProjectLinkLabel.Location = new System.Drawing.Point(7, 38);
            this.AddProjectLinkLabel.Name = "AddProjectLinkLabel";
            this.AddProjectLinkLabel.TabIndex = 4;
            this.AddProjectLinkLabel.TabStop = true;
            this.AddProjectLinkLabel.Text = "添加检验项目";
            this.AddProjectLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddProjectLinkLabel_LinkClicked);
            // 
            // DeleteProjectLinkLabel
            // 
            this.DeleteProjectLinkLabel.AutoSize = true;
            this.DeleteProjectLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.DeleteProjectLinkLabel.Location = new System.Drawing.Point(90, 38);
            this.DeleteProjectLinkLabel.Name = "DeleteProjectLinkLabel";
            this.DeleteProjectLinkLabel.TabIndex = 5;
            this.DeleteProjectLinkLabel.TabStop = true;
            this.DeleteProjectLinkLabel.Text = "删除选中项目";
            this.DeleteProjectLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DeleteProjectLinkLabel_LinkClicked);
            // 
            // SetPositionLinkLabel
            // 
            this.SetPositionLinkLabel.AutoSize = true;
            this.SetPositionLinkLabel.LinkColor = System.Drawing.Color.DodgerBlue;
            this.SetPositionLinkLabel.Location = new System.Drawing.Point(173, 38);
            this.SetPositionLinkLabel.Name = "SetPositionLinkLabel";
            this.SetPositionLinkLabel.TabIndex = 6;
            this.SetPositionLinkLabel.TabStop = true;
            this.SetPositionLinkLabel.Text = "将列表中选中的位置设为表格选中格";
            this.SetPositionLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SetPositionLinkLabel_LinkClicked);
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(146)))), ((int)(((byte)(224)))));
            this.SaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SaveButton.ForeColor = System.Drawing.Color.White;
            this.SaveButton.Location = new System.Drawing.Point(680, 8);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 42);
            this.SaveButton.TabIndex = 99;
            this.SaveButton.Text = "保存设置";
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // GridView1
            // 
            this.GridView1.AllowUserToAddRows = false;
            this.GridView1.AllowUserToDeleteRows = false;
            this.GridView1.BackgroundColor = System.Drawing.Color.White;
            this.GridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GridView_Number,
            this.GridView_Name,
            this.GridView_IsPrimary,
            this.GridView_Total,
            this.GridView_MinCheck,
            this.GridView_Check,
            this.GridView_Record,
            this.GridView_Result,
            this.GridView_Parts});
            this.GridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridView1.Name = "GridView1";
            this.GridView1.RowHeadersVisible = false;
            this.GridView1.RowTemplate.Height = 23;
            this.GridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.GridView_CurrentCellDirtyStateChanged);
            this.GridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView1_CellValueChanged);
            this.GridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView1_CellContentClick);
            this.GridView1.CurrentCellChanged += new System.EventHandler(this.GridView1_CurrentCellChanged);
            this.GridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridView1_KeyDown);
            // 
            // GridView_Number
            // 
            this.GridView_Number.HeaderText = "编号";
            this.GridView_Number.Name = "GridView_Number";
            this.GridView_Number.Width = 50;
            // 
            // GridView_Name
            // 
            this.GridView_Name.HeaderText = "名称";
            this.GridView_Name.Name = "GridView_Name";
            this.GridView_Name.Width = 160;
            // 
            // GridView_IsPrimary
            // 
            this.GridView_IsPrimary.HeaderText = "主控";
            this.GridView_IsPrimary.Name = "GridView_IsPrimary";
            this.GridView_IsPrimary.Width = 40;
            // 
            // GridView_Total
            // 
            this.GridView_Total.HeaderText = "总数";
            this.GridView_Total.Name = "GridView_Total";
            this.GridView_Total.Width = 80;
            this.GridView_Total.ReadOnly = true;
            // 
            // GridView_MinCheck
            // 
            this.GridView_MinCheck.HeaderText = "最小抽样数量";
            this.GridView_MinCheck.Name = "GridView_MinCheck";
            this.GridView_MinCheck.Width = 80;
            this.GridView_MinCheck.ReadOnly = true;
            // 
            // GridView_Check
            // 
            this.GridView_Check.HeaderText = "抽查数量";
            this.GridView_Check.Name = "GridView_Check";
            this.GridView_Check.Width = 80;
            this.GridView_Check.ReadOnly = true;
            // 
            // GridView_Record
            // 
            this.GridView_Record.HeaderText = "检查记录";
            this.GridView_Record.Name = "GridView_Record";
            this.GridView_Record.Width = 80;
            this.GridView_Record.ReadOnly = true;
            // 
            // GridView_Result
            // 
            this.GridView_Result.HeaderText = "检查结果";
            this.GridView_Result.Name = "GridView_Result";
            this.GridView_Result.Width = 80;
            this.GridView_Result.ReadOnly = true;
            // 
            // GridView_Parts
            // 
            this.GridView_Parts.HeaderText = "部位";
            this.GridView_Parts.Name = "GridView_Parts";
            this.GridView_Parts.Width = 90;
            this.GridView_Parts.Text = "容量类型";
            // 
            // GridView2
            // 
            this.GridView2.AllowUserToAddRows = false;
            this.GridView2.AllowUserToDeleteRows = false;
            this.GridView2.BackgroundColor = System.Drawing.Color.White;
            this.GridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GridView2_Part,
            this.GridView2_AmountName,
            this.GridView2_Type,
            this.GridView2_Multiple,
            this.GridView2_MinAmount,
            this.GridView2_Amount});
            this.GridView2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GridView2.Name = "GridView2";
            this.GridView2.RowHeadersVisible = false;
            this.GridView2.RowTemplate.Height = 23;
            this.GridView2.CurrentCellDirtyStateChanged += new System.EventHandler(this.GridView_CurrentCellDirtyStateChanged);
            this.GridView2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView2_CellValueChanged);
            this.GridView2.Size = new System.Drawing.Size(760, 150);
            this.GridView2.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.GridView2_CellValidating);
            // 
            // GridView2_Part
            // 
            this.GridView2_Part.HeaderText = "部位";
            this.GridView2_Part.Name = "GridView2_Part";
            this.GridView2_Part.Width = 110;
            this.GridView2_Part.ReadOnly = true;
            // 
            // GridView2_AmountName
            // 
            this.GridView2_AmountName.HeaderText = "数量";
            this.GridView2_AmountName.Name = "GridView2_AmountName";
            this.GridView2_AmountName.Width = 70;
            this.GridView2_AmountName.ReadOnly = true;
            // 
            // GridView2_Type
            // 
            this.GridView2_Type.HeaderText = "方式";
            this.GridView2_Type.Name = "GridView2_Type";
            this.GridView2_Type.Width = 70;
            // 
            // GridView2_Multiple
            // 
            this.GridView2_Multiple.HeaderText = "倍率";
            this.GridView2_Multiple.Name = "GridView2_Multiple";
            this.GridView2_Multiple.Width = 70;
            // 
            // GridView2_MinAmount
            // 
            this.GridView2_MinAmount.HeaderText = "最小数量";
            this.GridView2_MinAmount.Name = "GridView2_MinAmount";
            this.GridView2_MinAmount.Width = 70;
            // 
            // GridView2_Amount
            // 
            this.GridView2_Amount.HeaderText = "数量";
            this.GridView2_Amount.Name = "GridView2_Amount";
            this.GridView2_Amount.Width = 70;
            // 
            // JianV42SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 460);
            this.Controls.Add(this.GridView1);
            this.Controls.Add(this.GridView2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "JianV42SettingForm";
            this.ShowIcon = false;
            this.Text = "检验批设置";
            this.Shown += new System.EventHandler(this.JianV42SettingForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox CapacityPositionTextBox;
        private System.Windows.Forms.LinkLabel GetCapacityPositionLinkLabel;
        private System.Windows.Forms.LinkLabel ClearCapacityPositionLinkLabel;
        private System.Windows.Forms.LinkLabel AddProjectLinkLabel;
        private System.Windows.Forms.LinkLabel DeleteProjectLinkLabel;
        private System.Windows.Forms.LinkLabel SetPositionLinkLabel;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.DataGridView GridView1;
        private System.Windows.Forms.DataGridView GridView2;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Name;
        private System.Windows.Forms.DataGridViewCheckBoxColumn GridView_IsPrimary;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_MinCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Check;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Record;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView_Result;
        private System.Windows.Forms.DataGridViewButtonColumn GridView_Parts;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView2_Part;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView2_AmountName;
        private System.Windows.Forms.DataGridViewComboBoxColumn GridView2_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView2_Multiple;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView2_MinAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridView2_Amount;
    }
}
