/*
 * Builds a two-line conclusion from the GetMZJDZList values by comparing their mean and their
 * minimum with thresholds from the TestModelBase helpers, then writes it to the executing cell.
 * The text stays empty when there are no values or any threshold is null.
 */
using System;
using System.Linq;
using LANRIVEX.Common.Utils;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using BraroRia.Utils;

namespace BraroRia.Formulas
{
	/// <summary>
	/// 计算结论
	/// Excel单元格公式：=TestCountConclusion{}
	/// </summary>
	public class TestCountConclusionModel : TestModelBase
	{
		public override FormulaModelBase Analyze(string text)
		{
			if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] ps)) return null;
			if (!"TestCountConclusion".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;

			return new TestCountConclusionModel();
		}

		public override void Execute(ExecuteParameter parameters)
		{
			string text = string.Empty;

			var fcuList = GetMZJDZList(parameters.Cell);
			if (CollectionUtils.HasLength(fcuList))
			{
				var mfcu = CollectionUtils.Average(fcuList, m => m);
				if (mfcu != null)//平均值不为空
				{
					var minFcu = CollectionUtils.Min(fcuList, m => m);

					// Fewer than ten values use GetFcukLambda3 and GetFcukLambda4; ten or more use
					// GetFcukLambda1Sfcu and GetFcukLambda2.
					if (fcuList.Length < 10)
					{
						var fcuk = GetFcukLambda3(parameters.Cell);
						var fcukMin = GetFcukLambda4(parameters.Cell);
						if (mfcu != null && fcuk != null && fcukMin != null)
						{
							// Each line shows a value and its threshold rounded to two decimals.
							// They are joined by ≥ when the unrounded value reaches the threshold
							// and by < otherwise, so rounding can make both sides print as equal.
							var content = string.Format("mfcu={0}{1}λ\uE032fcu,k={2}", Math.Round(mfcu.Value, 2), mfcu.Value >= fcuk.Value ? "≥" : "<", Math.Round(fcuk.Value, 2));
							content += Environment.NewLine;
							content += string.Format("fcu,min={0}{1}λ\uE033fcu,k={2}", Math.Round(minFcu, 2), minFcu >= fcukMin.Value ? "≥" : "<", Math.Round(fcukMin.Value, 2));
							text = content;
						}
					}
					else
					{
						var fcuk = GetFcukLambda1Sfcu(parameters.Cell);
						var fcukMin = GetFcukLambda2(parameters.Cell);
						if (mfcu != null && fcuk != null && fcukMin != null)
						{
							var content = string.Format("mfcu={0}{1}fcu,k+λ\uE030Sfcu={2}", Math.Round(mfcu.Value, 2), mfcu.Value >= fcuk.Value ? "≥" : "<", Math.Round(fcuk.Value, 2));
							content += Environment.NewLine;
							content += string.Format("fcu,min={0}{1}λ\uE031fcu,k={2}", Math.Round(minFcu, 2), minFcu >= fcukMin.Value ? "≥" : "<", Math.Round(fcukMin.Value, 2));
							text = content;
						}
					}
				}
			}

			WriteResult(parameters.Cell, parameters.Col, parameters.Row, text);
		}

		public override string SerializeFormula()
		{
			return "TestCountConclusion{}";
		}
	}
}
