/*
 * Averages the values GetMZJDZList returns and writes the result to the executing cell.
 */
using System;
using System.Linq;
using LANRIVEX.Common.Utils;
using BraroRia.Utils;

namespace BraroRia.Formulas
{
	/// <summary>
	/// 平均值
	/// 去重复Excel公式：=TestAverage{}
	/// </summary>
	public class TestAverageModel : TestModelBase
	{
		/// <summary>
		/// Any parameter list, even empty braces, is accepted once the type name matches
		/// TestAverage.
		/// </summary>
		public override FormulaModelBase Analyze(string text)
		{
			if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] ps)) return null;
			if (!"TestAverage".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;

			return new TestAverageModel();
		}

		public override void Execute(ExecuteParameter parameters)
		{
			var list = GetMZJDZList(parameters.Cell);
			// The lambda passes each value through unchanged, and the average goes to WriteResult
			// as returned.
			var value = CollectionUtils.Average(list, m => m);

			WriteResult(parameters.Cell, parameters.Col, parameters.Row, value);
		}

		public override string SerializeFormula()
		{
			return "TestAverage{}";
		}
	}
}
