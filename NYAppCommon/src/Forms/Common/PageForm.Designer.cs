namespace NYAppCommon.Forms.Common
{
    partial class PageForm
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
            this.UrlTextBox = new System.Windows.Forms.TextBox();
            this.PageWebBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // UrlTextBox
            // 
            this.UrlTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.UrlTextBox.Name = "UrlTextBox";
            this.UrlTextBox.ReadOnly = true;
            this.UrlTextBox.TabIndex = 0;
            // 
            // PageWebBrowser
            // 
            this.PageWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PageWebBrowser.Name = "PageWebBrowser";
            this.PageWebBrowser.ScriptErrorsSuppressed = true;
            this.PageWebBrowser.TabIndex = 1;
            // 
            // PageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.PageWebBrowser);
            this.Controls.Add(this.UrlTextBox);
            this.Name = "PageForm";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox UrlTextBox;
        private System.Windows.Forms.WebBrowser PageWebBrowser;
    }
}
