/*
 * Builds a dialog at runtime with one check box per capacity type, checking those already
 * selected. The OK button, the Enter key or SelectAll gather the checked texts into
 * SelectedCapacityTypes and set DialogResult to OK.
 */
using LANRIVEX.Common.WinForm.Dialogs;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NYAppCommon.Forms.CellSetting
{
    public partial class JianPageCapacityTypeEditDialog : DialogBase
    {
        public string[] SelectedCapacityTypes { get; private set; }
        private List<CheckBox> _checkBoxes;
        public JianPageCapacityTypeEditDialog(List<string> allCapacityTypes, List<string> selectedCapacityTypes)
        {
            InitializeComponent();
            _checkBoxes = new List<CheckBox>();
            // Boxes run left to right from x = 20, and each one moves the next along by its width
            // plus 6. With two boxes 50 wide, left goes 20, 76, 132, so OKButton lands at 138.
            int left = 20;
            foreach (var item in allCapacityTypes)
            {
                CheckBox ckb = new CheckBox();
                ckb.Text = item;
                ckb.AutoSize = true;
                ckb.Location = new System.Drawing.Point(left, 15);
                // A null selected list leaves every box unchecked.
                ckb.Checked = selectedCapacityTypes?.Contains(item) ?? false;
                Controls.Add(ckb);
                left += ckb.Width + 6;
                _checkBoxes.Add(ckb);
            }
            OKButton.Location = new System.Drawing.Point(left + 6, OKButton.Location.Y);
            // Sizes the form so there are 30 pixels past OKButton's right edge.
            Width = OKButton.Location.X + OKButton.Width + 30;
        }
        private void Submit()
        {
            // The result keeps the order of allCapacityTypes and can be empty if nothing is
            // checked.
            List<string> selectedTypes = new List<string>();
            foreach (var item in _checkBoxes)
            {
                if (item.Checked)
                {
                    selectedTypes.Add(item.Text);
                }
            }
            SelectedCapacityTypes = selectedTypes.ToArray();
            DialogResult = DialogResult.OK;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            Submit();
        }

        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            foreach (var item in _checkBoxes)
            {
                item.Checked = true;
            }
            Submit();
        }

        /// <summary>
        /// Pressing Enter takes the same Submit path as OKButton.
        /// </summary>
        protected override void EnterHandler()
        {
            Submit();
        }
    }
}
