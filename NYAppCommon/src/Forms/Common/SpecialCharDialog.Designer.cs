namespace NYAppCommon.Forms.Common
{
    partial class SpecialCharDialog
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
            this.CharsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // CharsPanel
            // 
            this.CharsPanel.AutoScroll = true;
            this.CharsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CharsPanel.Name = "CharsPanel";
            this.CharsPanel.Padding = new System.Windows.Forms.Padding(6);
            this.CharsPanel.TabIndex = 0;
            // 
            // SpecialCharDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 250);
            this.Controls.Add(this.CharsPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpecialCharDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "插入特殊符号";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel CharsPanel;
    }
}
