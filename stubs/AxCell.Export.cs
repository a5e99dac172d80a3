// 替身说明：表格控件替身（见 AxCell.cs 开头）的导入导出与打印部分：Excel 交给 NPOI，PDF 交给 PDFsharp，
// 打印预览用框架的打印预览画同样朴素的表格；单元格属性、页面设置是朴素的对话框。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace AxCELL50Lib
{
    public partial class AxCell
    {
        #region Excel

        /// <summary>
        /// 导出 Excel（.xls）：各表页的文字、数值与合并
        /// </summary>
        public void ExportExcel(string path)
        {
            EndEdit(true);
            var book = new HSSFWorkbook();
            for (int i = 0; i < _sheets.Count; i++)
            {
                var s = _sheets[i];
                var name = WorkbookUtil.CreateSafeSheetName(s.Label);
                if (string.IsNullOrEmpty(s.Label) || book.GetSheet(name) != null) name = $"{i + 1}_{name}";
                var sheet = book.CreateSheet(name);
                foreach (var kv in s.Cells)
                {
                    int col = (int)(kv.Key & 0xFFFFF), row = (int)(kv.Key >> 20);
                    var c = kv.Value;
                    if (c.Text == null && !c.Number.HasValue) continue;
                    var x = (sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1)).CreateCell(col - 1);
                    if (c.Number.HasValue) x.SetCellValue(c.Number.Value);
                    else x.SetCellValue(c.Text);
                    if (c.Formula != null) x.SetCellFormula(c.Formula);
                }
                foreach (var m in s.Merges) sheet.AddMergedRegion(new CellRangeAddress(m[1] - 1, m[3] - 1, m[0] - 1, m[2] - 1));
            }
            using (var fs = File.Create(path)) book.Write(fs);
        }

        /// <summary>
        /// 导入 Excel（.xls/.xlsx），替换全部表页；变量不动
        /// </summary>
        public void ImportExcel(string path)
        {
            IWorkbook book;
            using (var fs = File.OpenRead(path)) book = WorkbookFactory.Create(fs);
            var formatter = new DataFormatter();
            var sheets = new List<SheetData>();
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                var sheet = book.GetSheetAt(i);
                var s = new SheetData { Label = sheet.SheetName };
                for (int r = Math.Max(0, sheet.FirstRowNum); r <= sheet.LastRowNum; r++)
                {
                    var row = sheet.GetRow(r);
                    if (row == null) continue;
                    foreach (var x in row.Cells)
                    {
                        var d = new CellData { Formula = x.CellType == CellType.Formula ? x.CellFormula : null };
                        var type = x.CellType == CellType.Formula ? x.CachedFormulaResultType : x.CellType;
                        if (type == CellType.Numeric && !DateUtil.IsCellDateFormatted(x)) d.Number = x.NumericCellValue;
                        else if (type == CellType.String) d.Text = x.StringCellValue;
                        else if (type == CellType.Numeric || type == CellType.Boolean) d.Text = formatter.FormatCellValue(x);
                        else continue;
                        s.Cells[Key(x.ColumnIndex + 1, r + 1)] = d;
                        s.Cols = Math.Max(s.Cols, x.ColumnIndex + 1);
                        s.Rows = Math.Max(s.Rows, r + 1);
                    }
                }
                for (int k = 0; k < sheet.NumMergedRegions; k++)
                {
                    var a = sheet.GetMergedRegion(k);
                    s.Merges.Add(new[] { a.FirstColumn + 1, a.FirstRow + 1, a.LastColumn + 1, a.LastRow + 1 });
                }
                sheets.Add(s);
            }
            EndEdit(false);
            if (sheets.Count == 0) sheets.Add(NewSheet(0));
            _sheets = sheets;
            _curSheet = 0;
            _curCol = _curRow = _selCol1 = _selRow1 = _selCol2 = _selRow2 = 1;
            Changed();
            ContentLoaded?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region PDF 与打印

        /// <summary>
        /// 从系统字体中取一个含中文的字体文件
        /// </summary>
        private class SystemFontResolver : IFontResolver
        {
            private static readonly string[] Candidates =
            {
                @"%WINDIR%\Fonts\simsun.ttc", @"%WINDIR%\Fonts\msyh.ttc", @"%WINDIR%\Fonts\arial.ttf",
                "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc", "/usr/share/fonts/truetype/wqy/wqy-zenhei.ttc",
                "/usr/share/fonts/opentype/noto/NotoSansCJK-Regular.ttc", "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
            };

            private readonly string _file = Array.Find(Array.ConvertAll(Candidates, Environment.ExpandEnvironmentVariables), File.Exists);

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return _file == null ? null : new FontResolverInfo("cell-font", isBold, isItalic);
            }

            public byte[] GetFont(string faceName)
            {
                var data = File.ReadAllBytes(_file);
                return data.Length > 12 && data[0] == 't' && data[1] == 't' && data[2] == 'c' && data[3] == 'f' ? FirstFontOfCollection(data) : data;
            }

            private static uint U32(byte[] d, int i) => (uint)(d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]);

            private static void PutU32(byte[] d, int i, uint v)
            {
                d[i] = (byte)(v >> 24);
                d[i + 1] = (byte)(v >> 16);
                d[i + 2] = (byte)(v >> 8);
                d[i + 3] = (byte)v;
            }

            /// <summary>
            /// 从字体集合（.ttc）中取出第一个字体，拼成独立的字体文件
            /// </summary>
            private static byte[] FirstFontOfCollection(byte[] ttc)
            {
                int start = (int)U32(ttc, 12);
                int tables = ttc[start + 4] << 8 | ttc[start + 5];
                int headLength = 12 + 16 * tables, length = headLength;
                for (int i = 0; i < tables; i++) length += ((int)U32(ttc, start + 12 + 16 * i + 12) + 3) & ~3;
                var font = new byte[length];
                Array.Copy(ttc, start, font, 0, headLength);
                for (int i = 0, at = headLength; i < tables; i++)
                {
                    int record = 12 + 16 * i, size = (int)U32(font, record + 12);
                    Array.Copy(ttc, (int)U32(font, record + 8), font, at, size);
                    PutU32(font, record + 8, (uint)at);
                    at += (size + 3) & ~3;
                }
                return font;
            }
        }

        /// <summary>
        /// 表页按页面缩小（不放大）的比例
        /// </summary>
        private float PageScale(int sheet, double width, double height)
        {
            var s = _sheets[sheet];
            return (float)Math.Min(1, Math.Min(width / (s.Cols * ColW), height / (s.Rows * RowH)));
        }

        /// <summary>
        /// 导出 PDF，每个表页一页；colour 为 false 时只用黑白
        /// </summary>
        public void ExportPdf(string path, bool colour)
        {
            EndEdit(true);
            lock (typeof(GlobalFontSettings))
                if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new SystemFontResolver();
            using (var doc = new PdfDocument())
            {
                var font = new XFont("cell-font", 9);
                for (int i = 0; i < _sheets.Count; i++)
                {
                    var page = doc.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    page.Orientation = _landscape ? PdfSharp.PageOrientation.Landscape : PdfSharp.PageOrientation.Portrait;
                    double m = _margin * 0.72;
                    using (var g = XGraphics.FromPdfPage(page))
                    {
                        // 屏幕像素按 0.75 点换算
                        var scale = PageScale(i, (page.Width.Point - 2 * m) / 0.75, (page.Height.Point - 2 * m) / 0.75) * 0.75;
                        var s = _sheets[i];
                        foreach (var (col, row, rc) in Blocks(i, 1, 1, s.Cols, s.Rows))
                        {
                            var r = new XRect(m + rc.X * scale, m + rc.Y * scale, rc.Width * scale, rc.Height * scale);
                            var c = Get(col, row, i);
                            if (colour && c != null && c.BackColor != 0) g.DrawRectangle(new XSolidBrush(XColor.FromArgb(c.BackColor)), r);
                            g.DrawRectangle(new XPen(XColors.Black, 0.5), r);
                            var text = GetCellString(col, row, i);
                            if (string.IsNullOrEmpty(text)) continue;
                            var brush = colour && c.TextColor != 0 ? new XSolidBrush(XColor.FromArgb(c.TextColor)) : XBrushes.Black;
                            g.DrawString(text, font, brush, new XRect(r.X + 2, r.Y, r.Width - 4, r.Height), c.Number.HasValue ? XStringFormats.CenterRight : XStringFormats.CenterLeft);
                        }
                    }
                }
                doc.Save(path);
            }
        }

        /// <summary>
        /// 打印预览，每个表页一页
        /// </summary>
        public void PrintPreview(bool colour)
        {
            EndEdit(true);
            using (var doc = CreatePrintDocument(new PrinterSettings(), 0, _sheets.Count - 1, colour))
            using (var dialog = new PrintPreviewDialog { Document = doc, Width = 900, Height = 700 })
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// 打印文档：表页 from 到 to 各一页，画法与界面相同；打印与打印预览共用
        /// </summary>
        private PrintDocument CreatePrintDocument(PrinterSettings settings, int from, int to, bool colour)
        {
            var doc = new PrintDocument { PrinterSettings = settings };
            doc.DefaultPageSettings.Landscape = _landscape;
            doc.DefaultPageSettings.Margins = new Margins(_margin, _margin, _margin, _margin);
            int page = from;
            doc.BeginPrint += (o, e) => page = from;
            doc.PrintPage += (o, e) =>
            {
                var b = e.MarginBounds;
                var scale = PageScale(page, b.Width, b.Height);
                var state = e.Graphics.Save();
                e.Graphics.TranslateTransform(b.X, b.Y);
                e.Graphics.ScaleTransform(scale, scale);
                var s = _sheets[page];
                PaintSheet(e.Graphics, page, 0, 0, 1, 1, s.Cols, s.Rows, colour, Color.Black);
                e.Graphics.Restore(state);
                e.HasMorePages = ++page <= to;
            };
            return doc;
        }

        #endregion

        #region 对话框

        /// <summary>
        /// 页面设置：方向与页边距（百分之一英寸）
        /// </summary>
        public void PrintPageSetup()
        {
            using (var form = new Form { Text = "页面设置", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(260, 110), MinimizeBox = false, MaximizeBox = false })
            {
                var landscape = new CheckBox { Text = "横向", Checked = _landscape, Location = new Point(12, 12), AutoSize = true };
                var label = new Label { Text = "页边距", Location = new Point(12, 45), AutoSize = true };
                var margin = new NumericUpDown { Minimum = 0, Maximum = 300, Value = Math.Max(0, Math.Min(300, _margin)), Location = new Point(80, 42) };
                var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(170, 78) };
                form.Controls.AddRange(new Control[] { landscape, label, margin, ok });
                form.AcceptButton = ok;
                if (form.ShowDialog(this) != DialogResult.OK) return;
                _landscape = landscape.Checked;
                _margin = (int)margin.Value;
                Changed();
            }
        }

        /// <summary>
        /// 单元格属性：类型、输入方式、数字格式和颜色，作用于选择区
        /// </summary>
        public void CellPropertyDlg()
        {
            EndEdit(true);
            int col = _curCol, row = _curRow, sheet = _curSheet;
            using (var form = new Form { Text = "单元格属性", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(300, 210), MinimizeBox = false, MaximizeBox = false })
            {
                var type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 12), Width = 180 };
                type.Items.AddRange(new object[] { "通用类型", "按钮", "单选框", "下拉列表", "复选框", "数字文本框", "下拉按钮", "图片", "质量和关键检验点" });
                type.SelectedIndex = Math.Max(0, Math.Min(type.Items.Count - 1, GetCellType(col, row, sheet)));
                var input = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 44), Width = 180 };
                input.Items.AddRange(new object[] { "默认输入", "不允许输入", "银行数字类", "整数型", "电话型", "只读" });
                input.SelectedIndex = Math.Max(0, Math.Min(input.Items.Count - 1, GetCellInput(col, row, sheet)));
                var num = new NumericUpDown { Minimum = 0, Maximum = 100, Value = Math.Max(0, Math.Min(100, GetCellNumType(col, row, sheet))), Location = new Point(100, 76) };
                int back = GetCellBackColor(col, row, sheet), fore = GetCellTextColor(col, row, sheet);
                var backButton = new Button { Text = "背景色…", Location = new Point(12, 110), Width = 90 };
                var foreButton = new Button { Text = "文字颜色…", Location = new Point(110, 110), Width = 90 };
                backButton.Click += (o, e) => back = PickColor(back);
                foreButton.Click += (o, e) => fore = PickColor(fore);
                var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(125, 170) };
                var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(210, 170) };
                form.Controls.AddRange(new Control[]
                {
                    new Label { Text = "单元格类型", Location = new Point(12, 15), AutoSize = true }, type,
                    new Label { Text = "输入方式", Location = new Point(12, 47), AutoSize = true }, input,
                    new Label { Text = "数字格式", Location = new Point(12, 79), AutoSize = true }, num,
                    backButton, foreButton, ok, cancel,
                });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(this) != DialogResult.OK) return;
                for (int r = _selRow1; r <= _selRow2; r++)
                    for (int c = _selCol1; c <= _selCol2; c++)
                    {
                        SetCellType(c, r, sheet, type.SelectedIndex);
                        SetCellInput(c, r, sheet, input.SelectedIndex);
                        SetCellNumType(c, r, sheet, (int)num.Value);
                        SetCellBackColor(c, r, sheet, back);
                        SetCellTextColor(c, r, sheet, fore);
                    }
            }
        }

        private int PickColor(int argb)
        {
            using (var dialog = new ColorDialog { Color = argb == 0 ? Color.White : Color.FromArgb(argb) })
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.Color.ToArgb() : argb;
        }

        #endregion
    }
}
