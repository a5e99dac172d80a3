/*
 * Base for concrete-strength formulas that read group strengths from one area variable and fcu,k
 * from a strength-grade cell, then compute the threshold values of the statistical and
 * non-statistical criteria. The Get methods reread the table on every call and return null when
 * their inputs are missing, and WriteResult copies a result into the same cell on every sheet.
 */
using System;
using AxCELL50Lib;
using LANRIVEX.Cell;
using BraroRia.Utils;

namespace BraroRia.Formulas
{
	/// <summary>
	/// 混凝土强度检验评定（GB/T 50107）公式的基类：
	/// 每组强度值取自区域变量“每组强度值[]”（各表页的同一区域），
	/// 强度标准值 fcu,k 取自单元格变量“强度等级[]”（如 C30）
	/// </summary>
	public abstract class TestModelBase : FormulaModelBase
	{
		/// <summary>
		/// 强度等级的单元格变量
		/// </summary>
		private const string QDDJ = "强度等级[]";

		/// <summary>
		/// 每组强度值；未设置区域时为空
		/// </summary>
		protected double[] GetMZJDZList(AxCell cell)
		{
			var area = CellUtils.GetAreaVarArea(cell, CellVars.AreaVar.MZJDZ);
			// A missing area gives an empty array, so callers test Length instead of null.
			if (area == null)
				return new double[0];
			return FormulaUtils.GetCellNumberList(cell, area.StartCol, area.StartRow, area.EndCol, area.EndRow);
		}

		/// <summary>
		/// 强度标准值 fcu,k：强度等级中的数字（C30 为 30）；未设置或不是数字时为 null
		/// </summary>
		protected double? GetFcuk(AxCell cell)
		{
			var position = CellUtils.GetCellPositionByCellVar(cell, QDDJ);
			if (position == null)
				return null;
			// Example: " c30 " trims to "c30", loses its leading C to become "30", and parses to
			// 30; null cell text becomes empty and fails to parse.
			var text = (CellUtils.GetCellString(cell, position) ?? string.Empty).Trim().TrimStart('C', 'c');
			if (double.TryParse(text, out double fcuk))
				return fcuk;
			return null;
		}

		/// <summary>
		/// fcu,k + λ1·Sfcu（统计方法，n ≥ 10）：λ1 为 1.15（10～14组）、1.05（15～19组）、0.95（≥20组）；
		/// 标准差 Sfcu 小于 2.5 时取 2.5
		/// </summary>
		protected double? GetFcukLambda1Sfcu(AxCell cell)
		{
			var fcuk = GetFcuk(cell);
			var list = GetMZJDZList(cell);
			// Fewer than two groups gives null because the sample variance divides by n − 1.
			if (fcuk == null || list.Length < 2)
				return null;
			double sum = 0, sum2 = 0;
			foreach (var v in list)
			{
				sum += v;
				sum2 += v * v;
			}
			var n = list.Length;
			var mfcu = sum / n;
			// Sample standard deviation from the running sums; Max(0, …) keeps rounding from
			// making the radicand negative. Example 30, 32, 34: sum 96, squares 3080, mean 32,
			// (3080 − 3072)/2 = 4, so Sfcu is 2.
			var sfcu = Math.Sqrt(Math.Max(0, (sum2 - n * mfcu * mfcu) / (n - 1)));
			if (sfcu < 2.5)
				sfcu = 2.5;
			// In the example, three groups give λ1 = 1.15, Sfcu is raised to 2.5, and C30 gives 30
			// + 2.875 = 32.875.
			var lambda1 = n < 15 ? 1.15 : (n < 20 ? 1.05 : 0.95);
			return fcuk.Value + lambda1 * sfcu;
		}

		/// <summary>
		/// λ2·fcu,k（统计方法）：λ2 为 0.90（10～14组）、0.85（≥15组）
		/// </summary>
		protected double? GetFcukLambda2(AxCell cell)
		{
			var fcuk = GetFcuk(cell);
			if (fcuk == null)
				return null;
			// No area counts as zero groups, giving 0.90. C30 with 14 groups gives 27; with 15
			// groups it gives 25.5.
			return (GetMZJDZList(cell).Length < 15 ? 0.90 : 0.85) * fcuk.Value;
		}

		/// <summary>
		/// λ3·fcu,k（非统计方法，n &lt; 10）：λ3 为 1.15（低于 C60）、1.10（C60 及以上）
		/// </summary>
		protected double? GetFcukLambda3(AxCell cell)
		{
			var fcuk = GetFcuk(cell);
			if (fcuk == null)
				return null;
			// C30 gives 34.5; C60 gives 66.
			return (fcuk.Value < 60 ? 1.15 : 1.10) * fcuk.Value;
		}

		/// <summary>
		/// λ4·fcu,k（非统计方法）：λ4 为 0.95
		/// </summary>
		protected double? GetFcukLambda4(AxCell cell)
		{
			var fcuk = GetFcuk(cell);
			if (fcuk == null)
				return null;
			return 0.95 * fcuk.Value;
		}

		/// <summary>
		/// 将结果（保留两位小数）写入各表页的同一单元格；null 清空
		/// </summary>
		protected void WriteResult(AxCell cell, int col, int row, double? value)
		{
			var sheetCount = cell.GetTotalSheets();
			for (int sheet = 0; sheet < sheetCount; sheet++)
			{
				// null clears each sheet's cell with an empty string instead of writing 0.
				if (value.HasValue)
					cell.SetCellDouble(col, row, sheet, Math.Round(value.Value, 2));
				else
					cell.SetCellString(col, row, sheet, string.Empty);
			}
		}

		/// <summary>
		/// 将文字结果写入各表页的同一单元格
		/// </summary>
		protected void WriteResult(AxCell cell, int col, int row, string text)
		{
			var sheetCount = cell.GetTotalSheets();
			for (int sheet = 0; sheet < sheetCount; sheet++)
			{
				// null text is written as an empty string.
				cell.SetCellString(col, row, sheet, text ?? string.Empty);
			}
		}
	}
}
