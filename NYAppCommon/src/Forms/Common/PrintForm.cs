/*
 * Collects the printer, page range, copy count and colour choice for a table control, then prints
 * through that control. The constructor lists installed printers, preselects the system default
 * and limits the page spinners to the control's sheet count. The print button turns these choices
 * into PrinterSettings and hands them to the control with a colour flag.
 */
using AxCELL50Lib;
using LANRIVEX.Common.Exceptions;
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace NYAppCommon.Forms.Common
{
    /// <summary>
    /// 打印对话框：选择打印机、打印范围、份数和单色打印后打印表格
    /// </summary>
    public partial class PrintForm : Form
    {
        private AxCell _cell;

        public PrintForm(AxCell cell)
        {
            _cell = cell;
            InitializeComponent();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                PrinterComboBox.Items.Add(printer);
            }
            // 默认选中系统默认打印机
            string defaultPrinter = new PrinterSettings().PrinterName;
            if (PrinterComboBox.Items.Count > 0)
            {
                // IndexOf returns -1 when the default printer is not in the list, so Math.Max
                // falls back to the first entry.
                PrinterComboBox.SelectedIndex = Math.Max(0, PrinterComboBox.Items.IndexOf(defaultPrinter));
            }
            // At least 1, so the spinners' Maximum never drops below their Minimum of 1 when the
            // table reports no sheets.
            int sheets = Math.Max(1, cell.GetTotalSheets());
            FromNumericUpDown.Maximum = sheets;
            ToNumericUpDown.Maximum = sheets;
            ToNumericUpDown.Value = sheets;
        }

        private void PageSetupButton_Click(object sender, EventArgs e)
        {
            _cell.PrintPageSetup();
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            if (PrinterComboBox.SelectedItem == null)
            {
                throw new BizException("没有可用的打印机");
            }
            var settings = new PrinterSettings()
            {
                PrinterName = (string)PrinterComboBox.SelectedItem,
                Copies = (short)CopiesNumericUpDown.Value,
            };
            // With neither radio checked (the All default), PrintRange keeps its PrinterSettings
            // default.
            if (CurrentRadioButton.Checked)
            {
                settings.PrintRange = PrintRange.CurrentPage;
            }
            else if (PagesRadioButton.Checked)
            {
                settings.PrintRange = PrintRange.SomePages;
                settings.FromPage = (int)FromNumericUpDown.Value;
                settings.ToPage = (int)ToNumericUpDown.Value;
            }
            // The flag is the negation of the single-colour box, so a checked box passes false.
            _cell.Print(settings, !SingleColorCheckBox.Checked);
            DialogResult = DialogResult.OK;
        }
    }
}
