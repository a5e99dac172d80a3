/*
 * Modal text editor: the constructor fills the title, prompt and text box, and OK copies the
 * edited text into Content and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace NYAppCommon.Forms.Common
{
    /// <summary>
    /// 文本编辑对话框，确定后从Content读取输入的内容
    /// </summary>
    public partial class EditTextDialog : Form
    {
        /// <summary>
        /// 输入的内容，确定后有效
        /// </summary>
        public string Content { get; private set; }

        public EditTextDialog(string title, string prompt, string text)
        {
            InitializeComponent();
            Text = title;
            PromptLabel.Text = prompt;
            ContentTextBox.Text = text;
            // Content starts as the passed text, so it still holds that text if the dialog is
            // cancelled.
            Content = text;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            Content = ContentTextBox.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
