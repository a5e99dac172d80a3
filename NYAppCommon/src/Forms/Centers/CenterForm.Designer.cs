using System.Windows.Forms;

namespace NYAppCommon.Forms.Centers
{
    partial class CenterForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.TableTab = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // TableTab
            // 
            this.TableTab.Location = new System.Drawing.Point(69, 51);
            this.TableTab.Name = "TableTab";
            this.TableTab.SelectedIndex = 0;
            this.TableTab.Size = new System.Drawing.Size(543, 326);
            this.TableTab.TabIndex = 4;
            // 
            // CenterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1290, 578);
            this.Controls.Add(this.TableTab);
            this.DoubleBuffered = true;
            this.Name = "CenterForm";
            this.Text = "CenterForm";
            this.ResumeLayout(false);

        }

        #endregion

        private TabControl TableTab;
    }
}
