/*
 * Models the single-point pass-rate formula over a rectangular cell area and fills that area with
 * random numbers. Execute widens the allowed range into a fill range and an outer limit, picks the
 * target cells, asks CommonUtils for the numbers and writes them. It then calls
 * UpdateRandomCellStyle to mark failing and far-out values, and UpdateStatInfo to write the
 * checked count, pass count and pass rate into cells found by variable name. The Get…VarName
 * helpers key those result cells by sheet and area, and UpdateAveragePassRate pools every single-
 * and multi-point area found in the sheet's links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common.Utils;
using BraroRia.Utils;
using LANRIVEX.Common.Delegates;

namespace BraroRia.Formulas
{
	/// <summary>
	/// 合格率单点评定
	/// Excel单元格公式：=SinglePingDing{20;0;20;0;1;0.99;1.01;90;2;True;True}
	/// 参数：
	/// 第一组20：选择区域的起始列
	/// 第二组0：选择区域的起始行
	/// 第三组20：选择区域的终止列
	/// 第四组0：选择区域的终止行
	/// 第五组1：选择区域所在的表页
	/// 第六组0.99：允许的最小值
	/// 第七组1.01：允许的最大值
	/// 第八组90：允许的最小值和最大值之间的数字占比
	/// 第九组2：超标数倍数（只在随机填数时使用）
	/// 第十组True：True表示允许最小值有下限, False表示不限制
	/// 第十一组True：True表示允许最大值有上限, False表示不限制
	/// </summary>
	public class SinglePingDingModel : FormulaModelBase
	{
		/// <summary>
		/// Factor for widening an unlimited bound: a non-negative maximum of 1.01 becomes 1.515 and
		/// a negative minimum of -5 becomes -7.5, while other bounds stay as they are.
		/// </summary>
		const double NoPassMultiple = 1.5;

		/// <summary>
		/// Builds the name of the cell variable that holds an area's pass rate, with the sheet
		/// first and then the four corners. UpdateStatInfo writes to the cell bound to this name,
		/// and UpdateAveragePassRate2 finds such cells by the "&amp;合格率[" part, which the
		/// pass-count name does not contain.
		/// </summary>
		private static string GetPassRateVarName(int sheet, int startCol, int startRow, int endCol, int endRow)
		{
			return string.Format("{0}&合格率[{1},{2},{3},{4}]", sheet, startCol, startRow, endCol, endRow);
		}

		private static string GetPassNumberVarName(int sheet, int startCol, int startRow, int endCol, int endRow)
		{
			return string.Format("{0}&合格率数量[{1},{2},{3},{4}]", sheet, startCol, startRow, endCol, endRow);
		}

		private static string GetCheckNumberVarName(int sheet, int startCol, int startRow, int endCol, int endRow)
		{
			return string.Format("{0}&应测点数[{1},{2},{3},{4}]", sheet, startCol, startRow, endCol, endRow);
		}

		/// <summary>
		/// These public overloads take the area from a CellArea, so callers build the same names
		/// that UpdateStatInfo uses.
		/// </summary>
		public static string GetPassRateVarName(CellArea randomArea)
		{
			return GetPassRateVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
		}

		public static string GetPassNumberVarName(CellArea randomArea)
		{
			return GetPassNumberVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
		}

		public static string GetCheckNumberVarName(CellArea randomArea)
		{
			return GetCheckNumberVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
		}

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

		[Obsolete]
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
		/// 更新统计信息（应测点数、合格点数、合格率）
		/// </summary>
		/// <param name="cell"></param>
		/// <param name="randomArea"></param>
		/// <param name="allowMinValue"></param>
		/// <param name="allowMaxValue"></param>
		/// <param name="passRateDecimalDigits"></param>
		public static void UpdateStatInfo(AxCELL50Lib.AxCell cell, CellArea randomArea, double allowMinValue, double allowMaxValue, int passRateDecimalDigits)
		{
			// Counts only cells whose text is non-empty and parses as a double; blank or text
			// cells count neither as checked nor as failed. A value passes when it lies within the
			// inclusive range. When nothing was checked, each of the three result cells is cleared
			// rather than set to zero, and any result cell with no bound variable is skipped.
			int checkNumber = 0;
			int passNumber = 0;

			var list = CellUtils.GetCellPositions(cell, randomArea);
			foreach (var position in list)
			{
				var text = CellUtils.GetCellString(cell, position);
				double number;
				if (!string.IsNullOrEmpty(text) && double.TryParse(text, out number))
				{
					checkNumber += 1;
					if (number >= allowMinValue && number <= allowMaxValue)
					{
						passNumber += 1;
					}
				}
			}
			// For example, 17 passes out of 20 checked gives 85. Two out of 3 gives 66.666…, which
			// is floored to 66 with zero digits or rounded to 66.7 with one digit. Any nonzero
			// digit count goes to Math.Round, which throws outside 0 to 15, so
			// passRateDecimalDigits must lie in that range.
			double passRate = checkNumber > 0 ? passNumber * 100.0 / checkNumber : 0;
			if (passRateDecimalDigits == 0)
			{
				passRate = Math.Floor(passRate);
			}
			else
			{
				passRate = Math.Round(passRate, passRateDecimalDigits);
			}

			var checkNumberVarName = GetCheckNumberVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
			var checkNumberPosition = CellUtils.GetCellPositionByCellVar(cell, checkNumberVarName);
			if (checkNumberPosition != null)
			{
				if (checkNumber > 0)
				{
					CellUtils.SetCellString(cell, checkNumberPosition, checkNumber.ToString());
				}
				else
				{
					CellUtils.SetCellString(cell, checkNumberPosition, string.Empty);
				}
			}

			var passNumberVarName = GetPassNumberVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
			var passNumberPosition = CellUtils.GetCellPositionByCellVar(cell, passNumberVarName);
			if (passNumberPosition != null)
			{
				if (checkNumber > 0)
				{
					CellUtils.SetCellString(cell, passNumberPosition, passNumber.ToString());
				}
				else
				{
					CellUtils.SetCellString(cell, passNumberPosition, string.Empty);
				}
			}

			var passRateVarName = GetPassRateVarName(randomArea.Sheet, randomArea.StartCol, randomArea.StartRow, randomArea.EndCol, randomArea.EndRow);
			var passRatePosition = CellUtils.GetCellPositionByCellVar(cell, passRateVarName);
			if (passRatePosition != null)
			{
				if (checkNumber > 0)
				{
					CellUtils.SetCellString(cell, passRatePosition, string.Format("{0}%", passRate));
				}
				else
				{
					CellUtils.SetCellString(cell, passRatePosition, string.Empty);
				}
			}
		}

		/// <summary>
		/// Recomputes the same fill range and outer limit as Execute, then restyles every cell of
		/// the model's area. With marking off, all cells are reset to no marker and black text.
		/// With marking on, a value outside the allowed range gets the marker and a value beyond
		/// the outer limit gets red text. Cells that do not parse as doubles count as passing and
		/// within limit, so they are reset.
		/// </summary>
		public static void UpdateRandomCellStyle(AxCELL50Lib.AxCell cell, SinglePingDingModel model, bool unPassRandomNumberShowTag)
		{
			var randomArea = new CellArea
			{
				Sheet = model.Sheet,
				StartCol = model.StartCol,
				StartRow = model.StartRow,
				EndCol = model.EndCol,
				EndRow = model.EndRow
			};

			double maxValue = Math.Max(model.AllowMaxValue, model.AllowMinValue);
			double minValue = Math.Min(model.AllowMaxValue, model.AllowMinValue);

			double finalMaxValue;//最大值范围
			if (model.LimitedMaxValue)
			{
				finalMaxValue = maxValue;
			}
			else
			{
				if (maxValue >= 0)
				{
					finalMaxValue = maxValue * NoPassMultiple;
				}
				else
				{
					finalMaxValue = maxValue;
				}
			}
			double finalMinValue;//最小值范围
			if (model.LimitedMinValue)
			{
				finalMinValue = minValue;
			}
			else
			{
				if (minValue < 0)
				{
					finalMinValue = minValue * NoPassMultiple;
				}
				else
				{
					finalMinValue = minValue;
				}
			}

			double finalOutMinValue;//超标最小值范围
			double finalOutMaxValue;//超标最大值范围

			// The outer limit scales only a side that lies away from zero: with a minimum of -7.5,
			// a maximum of 1.515 and OverweightMultiples 2, it spans -15 to 3.03. A non-negative
			// minimum or a negative maximum is kept unchanged.
			if (finalMinValue >= 0)
			{
				finalOutMinValue = finalMinValue;//超标最小值范围
			}
			else
			{
				finalOutMinValue = finalMinValue * model.OverweightMultiples;//超标最小值范围
			}
			if (finalMaxValue < 0)
			{
				finalOutMaxValue = finalMaxValue;//超标最大值范围
			}
			else
			{
				finalOutMaxValue = finalMaxValue * model.OverweightMultiples;//超标最大值范围
			}

			var list = CellUtils.GetCellPositions(cell, randomArea);
			for (int iPos = 0; iPos < list.Count; iPos++)
			{
				var pos = list[iPos];
				XAction changeNormal = new XAction(() =>
				{
					// Image index -1 clears the marker and index 0 sets it.
					cell.SetCellImage(pos.Col, pos.Row, pos.Sheet, -1, 2, 2, 2);
				});

				XAction changeUnPass = new XAction(() =>
				{
					cell.SetCellImage(pos.Col, pos.Row, pos.Sheet, 0, 2, 2, 2);
				});

				XAction changeOut = new XAction(() =>
				{
					CellUtils.SetTextColor(cell, pos.Sheet, pos.Col, pos.Row, System.Drawing.Color.Red);
				});

				XAction changeOutNormal = new XAction(() =>
				{
					CellUtils.SetTextColor(cell, pos.Sheet, pos.Col, pos.Row, System.Drawing.Color.Black);
				});

				if (unPassRandomNumberShowTag)
				{
					var valueCellString = CellUtils.GetCellString(cell, pos);
					bool pass = true;
					bool outOfLimit = false;

					double value;
					if (double.TryParse(valueCellString, out value))
					{
						if (value > maxValue || value < minValue)
						{
							pass = false;
						}

						if (value > finalOutMaxValue || value < finalOutMinValue)
						{
							outOfLimit = true;
						}
					}

					if (pass)
					{
						//格子背景色由红变白
						changeNormal();
					}
					else
					{
						//格子背景色由白变红
						changeUnPass();
					}

					if (outOfLimit)
					{
						//格子字体颜色变成红色
						changeOut();
					}
					else
					{
						//格子字体颜色变成黑色
						changeOutNormal();
					}
				}
				else
				{
					//格子背景色由红变白
					changeNormal();

					//格子字体颜色变成黑色
					changeOutNormal();
				}
			}
		}

		/// <summary>
		/// Older average that reads every cell-type variable whose name contains "&amp;合格率[",
		/// strips "%" from its text and averages the parsed rates, so each area weighs the same
		/// whatever its size. For example, 80% and 95% average to 87.5, which is floored to 87 when
		/// the digits are zero or negative. The average cell is cleared when no rate parsed.
		/// </summary>
		[Obsolete("原来的方式，要依赖于每行的合格率，新的方式（UpdateAveragePassRate）直接从原始示例数中统计")]
		public static void UpdateAveragePassRate2(AxCELL50Lib.AxCell cell, int passRateDecimalDigits)
		{
			var averageCell = CellUtils.GetCellPositionByCellVar(cell, "平均合格率[]");
			if (averageCell != null)
			{
				int number = 0;
				double totalRate = 0;

				var varInfos = CellUtils.GetVarInfos(cell);
				foreach (var varInfo in varInfos)
				{
					if (varInfo.Type == LANRIVEX.Cell.Models.VarType.Cell)
					{
						//行合格率
						if (varInfo.Name.IndexOf("&合格率[") != -1)
						{
							var passRatePosition = CellUtils.GetCellPositionByCellVar(cell, varInfo.Name);
							var passRateString = CellUtils.GetCellString(cell, passRatePosition);
							var passRateText = passRateString?.Replace("%", string.Empty)?.Trim();

							double passRateValue;
							if (double.TryParse(passRateText, out passRateValue))
							{
								number++;
								totalRate += passRateValue;
							}
						}
					}
				}

				string finalText;
				if (number > 0)
				{
					if (passRateDecimalDigits <= 0)
					{
						finalText = string.Format("{0}%", Math.Floor(totalRate / number));
					}
					else
					{
						finalText = string.Format("{0}%", Math.Round(totalRate / number, passRateDecimalDigits));
					}
				}
				else
				{
					finalText = string.Empty;
				}

				CellUtils.SetCellString(cell, averageCell, finalText);
			}
		}

		/// <summary>
		/// Pools raw values instead of per-area rates. For each link formula that parses as a
		/// single- or multi-point model, every position of its area is collected together with that
		/// model's allowed range, so a larger area weighs more and a position in two areas counts
		/// twice. Other formulas and empty formula lists are skipped, and nothing happens when no
		/// cell is bound to "平均合格率[]".
		/// </summary>
		public static void UpdateAveragePassRate(AxCELL50Lib.AxCell cell, int passRateDecimalDigits)
		{
			var averageCell = CellUtils.GetCellPositionByCellVar(cell, "平均合格率[]");
			if (averageCell != null)
			{
				var positions = new List<CellPosition>();
				var allowRanges = new List<double[]>();//每个位置的允许范围 {最小值, 最大值}

				var linkModels = Links.LinkUtils.GetCellLinkModels(cell);
				foreach (var linkInfo in linkModels)
				{
					if (!CollectionUtils.HasLength(linkInfo.Formula))
					{
						continue;
					}
					foreach (var formula in linkInfo.Formula)
					{
						CellArea area = null;
						double[] allowRange = null;
						var model = Analyzer.AnalyzeModel(formula);
						if (model != null)
						{
							if (model is SinglePingDingModel)
							{
								var pingdingModel = (SinglePingDingModel)model;
								allowRange = new[] { pingdingModel.AllowMinValue, pingdingModel.AllowMaxValue };
								area = new CellArea
								{
									Sheet = pingdingModel.Sheet,
									StartRow = pingdingModel.StartRow,
									StartCol = pingdingModel.StartCol,
									EndRow = pingdingModel.EndRow,
									EndCol = pingdingModel.EndCol
								};
							}
							else if (model is MultiplePingDingModel)
							{
								var pingdingModel = (MultiplePingDingModel)model;
								allowRange = new[] { pingdingModel.AllowMinValue, pingdingModel.AllowMaxValue };
								area = new CellArea
								{
									Sheet = pingdingModel.Sheet,
									StartRow = pingdingModel.StartRow,
									StartCol = pingdingModel.StartCol,
									EndRow = pingdingModel.EndRow,
									EndCol = pingdingModel.EndCol
								};
							}
						}
						if (area != null)
						{
							var cellPositions = CellUtils.GetCellPositions(cell, area);
							if (cellPositions?.Count > 0)
							{
								positions.AddRange(cellPositions);
								// Keeps allowRanges index-aligned with positions, because the loop
								// below reads allowRanges[iPos] for positions[iPos].
								allowRanges.AddRange(cellPositions.Select(_ => allowRange));
							}
						}
					}
				}

				//计算合格率
				int numberTotal = 0;//数量
				int passNumberTotal = 0;//合格数
				for (int iPos = 0; iPos < positions.Count; iPos++)
				{
					var pos = positions[iPos];
					var text = CellUtils.GetCellString(cell, pos);
					double number;
					if (!string.IsNullOrEmpty(text) && double.TryParse(text, out number))
					{
						numberTotal += 1;
						// Pass status compares the value with its area's allowed range, as
						// UpdateStatInfo does, so it holds whether or not failing cells are marked.
						if (number >= allowRanges[iPos][0] && number <= allowRanges[iPos][1])
						{
							passNumberTotal += 1;
						}
					}
				}

				// Uses the same rounding as UpdateStatInfo, so 3 out of 4 passing gives 75%; with
				// no numeric values the average cell is cleared.
				double passRate = numberTotal > 0 ? passNumberTotal * 100.0 / numberTotal : 0;
				if (passRateDecimalDigits == 0)
				{
					passRate = Math.Floor(passRate);
				}
				else
				{
					passRate = Math.Round(passRate, passRateDecimalDigits);
				}

				string finalText;
				if (numberTotal > 0)
				{
					finalText = string.Format("{0}%", passRate);
				}
				else
				{
					finalText = string.Empty;
				}

				CellUtils.SetCellString(cell, averageCell, finalText);
			}
		}

		/// <summary>
		/// Follows the same parsing rules as the multi-point model: exactly eleven parameters under
		/// the type name SinglePingDing, null on any failure, and the range put in order. For
		/// example, {20;0;20;0;1;0.99;1.01;90;2;True;True} covers column 20, row 0 on sheet 1 with
		/// a range of 0.99 to 1.01.
		/// </summary>
		public override FormulaModelBase Analyze(string text)
		{
			if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] ps)) return null;
			if (!"SinglePingDing".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;
			if (ps == null || ps.Length != 11) return null;

			var result = new SinglePingDingModel();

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

			double maxValue = Math.Max(result.AllowMaxValue, result.AllowMinValue);
			double minValue = Math.Min(result.AllowMaxValue, result.AllowMinValue);
			result.AllowMaxValue = maxValue;
			result.AllowMinValue = minValue;

			return result;
		}

		/// <summary>
		/// Writes the eleven parameters in the order Analyze reads them.
		/// </summary>
		public override string SerializeFormula()
		{
			return string.Format("SinglePingDing{{{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}}}", StartCol, StartRow, EndCol, EndRow, Sheet, AllowMinValue, AllowMaxValue, PassRatePercent, OverweightMultiples, LimitedMinValue, LimitedMaxValue);
		}

		/// <summary>
		/// The cast throws unless a RandomExecuteParameter is passed. With both bounds limited, the
		/// fill range equals the allowed range. An unlimited bound is widened by NoPassMultiple on
		/// the side away from zero, for example a maximum of 1.01 to 1.515 or a minimum of -5 to
		/// -7.5.
		/// </summary>
		public override void Execute(ExecuteParameter executeParameters)
		{
			RandomExecuteParameter parameters = (RandomExecuteParameter)executeParameters;

			double maxValue = Math.Max(AllowMaxValue, AllowMinValue);
			double minValue = Math.Min(AllowMaxValue, AllowMinValue);

			double finalMaxValue;//最大值范围
			if (LimitedMaxValue)
			{
				finalMaxValue = maxValue;
			}
			else
			{
				if (maxValue >= 0)
				{
					finalMaxValue = maxValue * NoPassMultiple;
				}
				else
				{
					finalMaxValue = maxValue;
				}
			}
			double finalMinValue;//最小值范围
			if (LimitedMinValue)
			{
				finalMinValue = minValue;
			}
			else
			{
				if (minValue < 0)
				{
					finalMinValue = minValue * NoPassMultiple;
				}
				else
				{
					finalMinValue = minValue;
				}
			}

			double finalOutMinValue;//超标最小值范围
			double finalOutMaxValue;//超标最大值范围

			if (finalMinValue >= 0)
			{
				finalOutMinValue = finalMinValue;//超标最小值范围
			}
			else
			{
				finalOutMinValue = finalMinValue * OverweightMultiples;//超标最小值范围
			}
			if (finalMaxValue < 0)
			{
				finalOutMaxValue = finalMaxValue;//超标最大值范围
			}
			else
			{
				finalOutMaxValue = finalMaxValue * OverweightMultiples;//超标最大值范围
			}

			int currentPassPercent;//合格率
			// Values outside the allowed range are only possible when a bound was widened, so only
			// then is the caller's pass percent requested; otherwise every filled value passes and
			// 100 is used.
			if (finalMinValue < minValue || finalMaxValue > maxValue)
			{
				currentPassPercent = parameters.GetPassPercentFunc();
			}
			else
			{
				currentPassPercent = 100;
			}

			double allowMinValue = minValue;
			double allowMaxValue = maxValue;

			// The current selection matters only for the SelectedCells range type.
			var area = CellUtils.GetSelectedArea(parameters.Cell);
			List<CellPosition> positions = new List<CellPosition>();

			for (int iRow = StartRow; iRow <= EndRow; iRow++)
			{
				for (int iCol = StartCol; iCol <= EndCol; iCol++)
				{
					var currentSheet = Sheet;

					bool addIn = false;
					// All takes every cell, HasValueCells takes only cells whose trimmed text is
					// non-empty, and SelectedCells takes only cells inside the selection; any
					// other value adds nothing.
					switch (parameters.RandomFillingRange)
					{
						case RandomFillingRangeType.All:
							addIn = true;
							break;
						case RandomFillingRangeType.HasValueCells:
							if (!string.IsNullOrEmpty(StringUtils.Trim(parameters.Cell.GetCellString(iCol, iRow, currentSheet))))
							{
								addIn = true;
							}
							break;
						case RandomFillingRangeType.SelectedCells:
							if (CellUtils.CheckAreaIncludePosition(area, new CellPosition() { Sheet = currentSheet, Col = iCol, Row = iRow }))
							{
								addIn = true;
							}
							break;
					}
					if (addIn)
					{
						positions.Add(new CellPosition() { Sheet = currentSheet, Col = iCol, Row = iRow });
					}

					// iCol jumps to the end column of the merge range reported for this cell, so
					// the increment resumes after it and a horizontally merged block is considered
					// once, at its first column.
					var endMergePosition = CellUtils.GetMergeRangeEndPosition(parameters.Cell, currentSheet, iCol, iRow);
					iCol = endMergePosition.Col;
				}
			}

			// With nothing to fill, no values, styles or statistics change.
			if (positions.Count == 0)
			{
				return;
			}

			// Rounded up: 20 cells at 85% need 17 passing values, and 7 cells at 90% need 6.3,
			// which becomes 7.
			int passNumber = Convert.ToInt32(Math.Ceiling(1.0 * positions.Count * currentPassPercent / 100));
			int precision;//小数位数
			// Only the exact range 0 to 2 uses RandomLess2Precision for decimal places; any other
			// range uses RandomPrecision.
			if (allowMinValue == 0 && allowMaxValue == 2)
			{
				precision = parameters.RandomLess2Precision;
			}
			else
			{
				precision = parameters.RandomPrecision;
			}

			// Receives the count, how many values must pass, the decimal places, the allowed range
			// and the fill range. The result is read by index, one value per position in the order
			// the positions were collected.
			var randomResult = CommonUtils.CreateRandomNumber(positions.Count, passNumber,
				precision,
				allowMinValue,
				allowMaxValue,
				finalMinValue,
				finalMaxValue);

			//将随机数填入单元格
			for (int iPos = 0; iPos < positions.Count; iPos++)
			{
				var pos = positions[iPos];
				var number = randomResult[iPos];
				parameters.Cell.SetCellDouble(pos.Col, pos.Row, pos.Sheet, number);
			}

			//重绘区域样式
			UpdateRandomCellStyle(parameters.Cell, this, parameters.UnPassRandomNumberShowTag);

			//更新应测点数、合格点数、合格率
			UpdateStatInfo(parameters.Cell, new CellArea { Sheet = Sheet, StartCol = StartCol, StartRow = StartRow, EndCol = EndCol, EndRow = EndRow }, AllowMinValue, AllowMaxValue, parameters.PassRateDecimalDigits);
		}
	}
}
