/*
 * Form base class that turns a plain Enter keypress into a call to the overridable EnterHandler.
 */
using System.Windows.Forms;

namespace LANRIVEX.Common.WinForm.Dialogs
{
    /// <summary>
    /// 对话框基类：按回车键时调用 EnterHandler
    /// </summary>
    public class DialogBase : Form
    {
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                EnterHandler();
                // Returning true consumes Enter, so it no longer reaches the form's default dialog
                // handling; Shift+Enter and other combinations are different key data and pass
                // through.
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 回车键处理
        /// </summary>
        protected virtual void EnterHandler()
        {
        }
    }
}
