// 替身说明：表格控件替身（见 AxCell.cs 开头）的打印：按打印设置把表页送到打印机，画法与打印预览相同。
using System;
using System.Drawing.Printing;

namespace AxCELL50Lib
{
    public partial class AxCell
    {
        /// <summary>
        /// 打印，每个表页一页：settings 给出打印机、份数和范围（全部、当前页或页码），colour 为 false 时黑白
        /// </summary>
        public void Print(PrinterSettings settings, bool colour)
        {
            EndEdit(true);
            int from = 0, to = _sheets.Count - 1;
            if (settings.PrintRange == PrintRange.CurrentPage)
            {
                from = to = _curSheet;
            }
            else if (settings.PrintRange == PrintRange.SomePages)
            {
                from = Math.Max(0, settings.FromPage - 1);
                to = Math.Min(to, settings.ToPage - 1);
            }
            using (var doc = CreatePrintDocument(settings, from, to, colour))
            {
                doc.Print();
            }
        }
    }
}
