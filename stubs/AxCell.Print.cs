// 替身说明：表格控件替身（见 AxCell.cs 开头）的打印：按打印设置把表页送到打印机，画法与打印预览相同。
using System;
using System.Drawing;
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
            using (var doc = new PrintDocument { PrinterSettings = settings })
            {
                doc.DefaultPageSettings.Landscape = _landscape;
                doc.DefaultPageSettings.Margins = new Margins(_margin, _margin, _margin, _margin);
                int page = from;
                doc.BeginPrint += (o, e) => page = from;
                doc.PrintPage += (o, e) =>
                {
                    var b = e.MarginBounds;
                    var scale = PageScale(page, b.Width, b.Height);
                    e.Graphics.TranslateTransform(b.X, b.Y);
                    e.Graphics.ScaleTransform(scale, scale);
                    var s = _sheets[page];
                    PaintSheet(e.Graphics, page, 0, 0, 1, 1, s.Cols, s.Rows, colour, Color.Black);
                    e.HasMorePages = ++page <= to;
                };
                doc.Print();
            }
        }
    }
}
