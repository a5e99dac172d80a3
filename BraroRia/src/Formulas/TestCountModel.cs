/*
 * Counts the values GetMZJDZList returns and writes the count to the executing cell.
 */
using System;
using LANRIVEX.Common.Utils;
using BraroRia.Utils;

namespace BraroRia.Formulas
{
	/// <summary>
	/// 计数
	/// 去重复Excel公式：=TestCount{}
	/// </summary>
	public class TestCountModel : TestModelBase
	{
		public override FormulaModelBase Analyze(string text)
		{
			// Any parameters inside the braces are ignored.
			if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] ps)) return null;
			if (!"TestCount".Equals(type, StringComparison.OrdinalIgnoreCase)) return null;

			return new TestCountModel();
		}

		public override void Execute(ExecuteParameter parameters)
		{
			var list = GetMZJDZList(parameters.Cell);
			var countNumber = list.Length;
			// A count of zero becomes null, so WriteResult receives no value instead of 0; three
			// values give 3.0.
			double? totalValue = countNumber > 0 ? (double?)countNumber : null;

			WriteResult(parameters.Cell, parameters.Col, parameters.Row, totalValue);
		}

		public override string SerializeFormula()
		{
			return "TestCount{}";
		}
	}
}
