namespace NYAppCommon.Forms.Common
{
    partial class PrintForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.PrinterComboBox = new System.Windows.Forms.ComboBox();
            this.AllRadioButton = new System.Windows.Forms.RadioButton();
            this.CurrentRadioButton = new System.Windows.Forms.RadioButton();
            this.PagesRadioButton = new System.Windows.Forms.RadioButton();
            this.FromNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.ToNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.CopiesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SingleColorCheckBox = new System.Windows.Forms.CheckBox();
            this.PageSetupButton = new System.Windows.Forms.Button();
            this.PrintButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.FromNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopiesNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "打印机";
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // PrinterComboBox
            // 
            this.PrinterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrinterComboBox.Location = new System.Drawing.Point(60, 12);
            this.PrinterComboBox.Size = new System.Drawing.Size(220, 20);
            this.PrinterComboBox.Name = "PrinterComboBox";
            this.PrinterComboBox.TabIndex = 1;
            // 
            // AllRadioButton
            // 
            this.AllRadioButton.AutoSize = true;
            this.AllRadioButton.Checked = true;
            this.AllRadioButton.Location = new System.Drawing.Point(14, 44);
            this.AllRadioButton.Text = "全部";
            this.AllRadioButton.Name = "AllRadioButton";
            this.AllRadioButton.TabIndex = 2;
            // 
            // CurrentRadioButton
            // 
            this.CurrentRadioButton.AutoSize = true;
            this.CurrentRadioButton.Location = new System.Drawing.Point(74, 44);
            this.CurrentRadioButton.Text = "当前页";
            this.CurrentRadioButton.Name = "CurrentRadioButton";
            this.CurrentRadioButton.TabIndex = 3;
            // 
            // PagesRadioButton
            // 
            this.PagesRadioButton.AutoSize = true;
            this.PagesRadioButton.Location = new System.Drawing.Point(14, 72);
            this.PagesRadioButton.Text = "页码";
            this.PagesRadioButton.Name = "PagesRadioButton";
            this.PagesRadioButton.TabIndex = 4;
            // 
            // FromNumericUpDown
            // 
            this.FromNumericUpDown.Location = new System.Drawing.Point(74, 70);
            this.FromNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.FromNumericUpDown.Size = new System.Drawing.Size(50, 21);
            this.FromNumericUpDown.Name = "FromNumericUpDown";
            this.FromNumericUpDown.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(130, 74);
            this.label2.Text = "至";
            this.label2.Name = "label2";
            this.label2.TabIndex = 6;
            // 
            // ToNumericUpDown
            // 
            this.ToNumericUpDown.Location = new System.Drawing.Point(152, 70);
            this.ToNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ToNumericUpDown.Size = new System.Drawing.Size(50, 21);
            this.ToNumericUpDown.Name = "ToNumericUpDown";
            this.ToNumericUpDown.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 104);
            this.label3.Text = "份数";
            this.label3.Name = "label3";
            this.label3.TabIndex = 8;
            // 
            // CopiesNumericUpDown
            // 
            this.CopiesNumericUpDown.Location = new System.Drawing.Point(60, 100);
            this.CopiesNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.CopiesNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.CopiesNumericUpDown.Size = new System.Drawing.Size(50, 21);
            this.CopiesNumericUpDown.Name = "CopiesNumericUpDown";
            this.CopiesNumericUpDown.TabIndex = 9;
            // 
            // SingleColorCheckBox
            // 
            this.SingleColorCheckBox.AutoSize = true;
            this.SingleColorCheckBox.Location = new System.Drawing.Point(130, 102);
            this.SingleColorCheckBox.Text = "单色打印";
            this.SingleColorCheckBox.Name = "SingleColorCheckBox";
            this.SingleColorCheckBox.TabIndex = 10;
            // 
            // PageSetupButton
            // 
            this.PageSetupButton.Location = new System.Drawing.Point(12, 136);
            this.PageSetupButton.Size = new System.Drawing.Size(75, 23);
            this.PageSetupButton.Text = "页面设置";
            this.PageSetupButton.Name = "PageSetupButton";
            this.PageSetupButton.TabIndex = 11;
            // 
            // PrintButton
            // 
            this.PrintButton.Location = new System.Drawing.Point(124, 136);
            this.PrintButton.Size = new System.Drawing.Size(75, 23);
            this.PrintButton.Text = "打印";
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.TabIndex = 12;
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(205, 136);
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.Text = "取消";
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.TabIndex = 13;
            this.PageSetupButton.Click += new System.EventHandler(this.PageSetupButton_Click);
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // PrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(294, 172);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.PrintButton);
            this.Controls.Add(this.PageSetupButton);
            this.Controls.Add(this.SingleColorCheckBox);
            this.Controls.Add(this.CopiesNumericUpDown);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ToNumericUpDown);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.FromNumericUpDown);
            this.Controls.Add(this.PagesRadioButton);
            this.Controls.Add(this.CurrentRadioButton);
            this.Controls.Add(this.AllRadioButton);
            this.Controls.Add(this.PrinterComboBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "打印";
            ((System.ComponentModel.ISupportInitialize)(this.FromNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopiesNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox PrinterComboBox;
        private System.Windows.Forms.RadioButton AllRadioButton;
        private System.Windows.Forms.RadioButton CurrentRadioButton;
        private System.Windows.Forms.RadioButton PagesRadioButton;
        private System.Windows.Forms.NumericUpDown FromNumericUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown ToNumericUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown CopiesNumericUpDown;
        private System.Windows.Forms.CheckBox SingleColorCheckBox;
        private System.Windows.Forms.Button PageSetupButton;
        private System.Windows.Forms.Button PrintButton;
        private System.Windows.Forms.Button CloseButton;
    }
}
