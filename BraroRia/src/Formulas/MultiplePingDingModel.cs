/*
 * Models the multi-point pass-rate formula, whose eleven semicolon-separated parameters match
 * those of the single-point formula. Analyze turns formula text into a model with the allowed
 * range put in order, and SerializeFormula writes the same eleven values back. Execute hands off
 * to a SinglePingDingModel carrying identical settings, and only when the executing cell itself is
 * a checked checkbox. The random filling, marking and statistics therefore all come from the
 * single-point code.
 */
using System;
using System.Linq;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using BraroRia.Utils;

namespace BraroRia.Formulas
{
	/// <summary>
	/// 合格率多点评定
	/// Excel单元格公式：=MultiplePingDing{6;6;8;10;1;-5;5;85;2;True;True}
	/// 参数：
	/// 第一组6：选择区域的起始列
	/// 第二组6：选择区域的起始行
	/// 第三组8：选择区域的终止列
	/// 第四组10：选择区域的终止行
	/// 第五组1：选择区域所在的表页
	/// 第六组-5：允许的最小值
	/// 第七组5：允许的最大值
	/// 第八组85：允许的最小值和最大值之间的数字占比
	/// 第九组2：超标数倍数（只在随机填数时使用）
	/// 第十组True：True表示允许最小值有下限, False表示不限制
	/// 第十一组True：True表示允许最大值有上限, False表示不限制
	/// </summary>
	public class MultiplePingDingModel : FormulaModelBase
	{
		public int StartCol
		{
			get;
			set;
		}

		public int StartRow
		{
			get;
			set;
		}

		public int EndCol
		{
			get;
			set;
		}

		public int EndRow
		{
			get;
			set;
		}

		public int Sheet
		{
			get;
			set;
		}

		public double AllowMinValue
		{
			get;
			set;
		}

		public double AllowMaxValue
		{
			get;
			set;
		}

		public double PassRatePercent
		{
			get;
			set;
		}

		public double OverweightMultiples
		{
			get;
			set;
		}

		public bool LimitedMinValue
		{
			get;
			set;
		}

		public bool LimitedMaxValue
		{
			get;
			set;
		}

		/// <summary>
		/// Returns null instead of throwing on any mismatch: a wrong type name, a parameter count
		/// other than eleven, or any value that fails to parse. The first five must be integers,
		/// the next four doubles and the last two booleans in the True/False form that
		/// bool.TryParse accepts. For example, {6;6;8;10;1;-5;5;85;2;True;True} gives columns 6 to
		/// 8 and rows 6 to 10 on sheet 1, with a range of -5 to 5.
		/// </summary>
		public override FormulaModelBase Analyze(string text)
		{
			if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] ps)) return null;
			if (!"MultiplePingDing".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
			if (ps == null || ps.Length != 11) return null;

			var result = new MultiplePingDingModel();

			if (int.TryParse(ps[0] ?? string.Empty, out int startCol))
			{
				result.StartCol = startCol;
			}
			else
			{
				return null;
			}

			if (int.TryParse(ps[1] ?? string.Empty, out int startRow))
			{
				result.StartRow = startRow;
			}
			else
			{
				return null;
			}

			if (int.TryParse(ps[2] ?? string.Empty, out int endCol))
			{
				result.EndCol = endCol;
			}
			else
			{
				return null;
			}

			if (int.TryParse(ps[3] ?? string.Empty, out int endRow))
			{
				result.EndRow = endRow;
			}
			else
			{
				return null;
			}

			if (int.TryParse(ps[4] ?? string.Empty, out int sheet))
			{
				result.Sheet = sheet;
			}
			else
			{
				return null;
			}

			if (double.TryParse(ps[5] ?? string.Empty, out double allowMinValue))
			{
				result.AllowMinValue = allowMinValue;
			}
			else
			{
				return null;
			}

			if (double.TryParse(ps[6] ?? string.Empty, out double allowMaxValue))
			{
				result.AllowMaxValue = allowMaxValue;
			}
			else
			{
				return null;
			}

			if (double.TryParse(ps[7] ?? string.Empty, out double passRatePercent))
			{
				result.PassRatePercent = passRatePercent;
			}
			else
			{
				return null;
			}

			if (double.TryParse(ps[8] ?? string.Empty, out double overweightMultiples))
			{
				result.OverweightMultiples = overweightMultiples;
			}
			else
			{
				return null;
			}

			if (bool.TryParse(ps[9] ?? string.Empty, out bool limitedMinValue))
			{
				result.LimitedMinValue = limitedMinValue;
			}
			else
			{
				return null;
			}

			if (bool.TryParse(ps[10] ?? string.Empty, out bool limitedMaxValue))
			{
				result.LimitedMaxValue = limitedMaxValue;
			}
			else
			{
				return null;
			}

			// Puts the range in order, so {…;5;-5;…} yields AllowMinValue -5 and AllowMaxValue 5;
			// SerializeFormula then writes them in that sorted order.
			double maxValue = Math.Max(result.AllowMaxValue, result.AllowMinValue);
			double minValue = Math.Min(result.AllowMaxValue, result.AllowMinValue);
			result.AllowMaxValue = maxValue;
			result.AllowMinValue = minValue;

			return result;
		}

		/// <summary>
		/// The cast throws InvalidCastException unless the caller passes a RandomExecuteParameter.
		/// Every cell of the sheet is scanned, but only a checked checkbox at parameters.Col and
		/// parameters.Row triggers a run, so at most one single-point run happens per call.
		/// </summary>
		public override void Execute(ExecuteParameter executeParameters)
		{
			RandomExecuteParameter parameters = (RandomExecuteParameter)executeParameters;

			int colCount = parameters.Cell.GetCols(Sheet);
			int rowCount = parameters.Cell.GetRows(Sheet);
			for (int iCol = 0; iCol < colCount; iCol++)
			{
				for (int iRow = 0; iRow < rowCount; iRow++)
				{
					if (CellUtils.GetCellType(parameters.Cell, iCol, iRow, Sheet) == CellType.CheckBox)
					{
						if (CellUtils.GetCheckStatus(parameters.Cell, iCol, iRow, Sheet) == true)
						{
							// Only the executing link cell's own check decides, as in the stats
							// update (UpdateRandomStatInfoCommand).
							if (iCol == parameters.Col && iRow == parameters.Row)
							{
								new SinglePingDingModel
								{
									AllowMaxValue = this.AllowMaxValue,
									AllowMinValue = this.AllowMinValue,
									EndCol = EndCol,
									EndRow = EndRow,
									LimitedMaxValue = LimitedMaxValue,
									LimitedMinValue = LimitedMinValue,
									OverweightMultiples = OverweightMultiples,
									PassRatePercent = PassRatePercent,
									Sheet = Sheet,
									StartCol = StartCol,
									StartRow = StartRow
								}.Execute(parameters);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Doubled braces emit literal braces. Doubles and booleans use their default ToString, so
		/// the text parses back through Analyze when it is formatted and parsed under the same
		/// culture.
		/// </summary>
		public override string SerializeFormula()
		{
			return string.Format("MultiplePingDing{{{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}}}", StartCol, StartRow, EndCol, EndRow, Sheet, AllowMinValue, AllowMaxValue, PassRatePercent, OverweightMultiples, LimitedMinValue, LimitedMaxValue);
		}
	}
}
