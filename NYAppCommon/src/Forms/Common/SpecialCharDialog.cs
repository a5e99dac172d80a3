/*
 * Shows a grid of symbol buttons built from a constant string and closes with DialogResult.OK once
 * one is clicked, leaving that symbol's text in SpecialChar.
 */
using System;
using System.Windows.Forms;

namespace NYAppCommon.Forms.Common
{
    /// <summary>
    /// 特殊符号选择对话框，单击符号即选中并关闭
    /// </summary>
    public partial class SpecialCharDialog : Form
    {
        /// <summary>
        /// 可选的符号，质量记录中常用的单位、运算和希腊字母
        /// </summary>
        private const string CONST_SPECIAL_CHARS = "±×÷≤≥≠≈∽√∑∠⊥∥°℃‰％Φφ²³¹₁₂₃㎜㎝㎡㎥㎏㎎μΩαβγδεηθλπρστω①②③④⑤⑥⑦⑧⑨⑩△□○◇☆★";

        /// <summary>
        /// 选中的符号
        /// </summary>
        public string SpecialChar { get; private set; }

        public SpecialCharDialog()
        {
            InitializeComponent();
            // Each char in the string becomes one 32x32 button, and all the buttons share one
            // click handler that reads the symbol back from the button text.
            foreach (char c in CONST_SPECIAL_CHARS)
            {
                Button button = new Button();
                button.Text = c.ToString();
                button.Size = new System.Drawing.Size(32, 32);
                button.Margin = new Padding(1);
                button.Click += CharButton_Click;
                CharsPanel.Controls.Add(button);
            }
        }

        private void CharButton_Click(object sender, EventArgs e)
        {
            // SpecialChar stays null if the dialog closes without a click.
            SpecialChar = ((Button)sender).Text;
            DialogResult = DialogResult.OK;
        }
    }
}
