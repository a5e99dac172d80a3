/*
 * Modal dialog that offers four radio buttons and reports the checked one as a PasteType.
 * EditFormV2.PasteWhat shows it and pastes with SelectedType only when OK is pressed.
 */
using LANRIVEX.Cell.Model;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANRIVEX.Cell.Forms
{
    /// <summary>
    /// 选择性粘贴：粘贴全部、公式、数值和文字或格式
    /// </summary>
    internal class PasteWhatForm : Form
    {
        /// <summary>
        /// 按 PasteType 的顺序
        /// </summary>
        private readonly RadioButton[] _buttons;

        public PasteWhatForm()
        {
            Text = "选择性粘贴";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(220, 165);
            _buttons = Array.ConvertAll(new[] { "全部", "公式", "数值和文字", "格式" }, text => new RadioButton { Text = text, AutoSize = true });
            for (int i = 0; i < _buttons.Length; i++)
            {
                // Buttons are stacked 26 pixels apart, so the fourth sits at y = 12 + 3 * 26 = 90.
                _buttons[i].Location = new Point(20, 12 + i * 26);
            }
            _buttons[0].Checked = true;
            var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(40, 125) };
            var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(125, 125) };
            Controls.AddRange(_buttons);
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public PasteType SelectedType
        {
            // The checked button's index is cast to PasteType, so the button order must match the
            // enum values; checking the first button up front keeps FindIndex from returning -1.
            get { return (PasteType)Array.FindIndex(_buttons, button => button.Checked); }
        }
    }
}
