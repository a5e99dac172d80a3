/*
 * Adds the settings SinglePingDingModel.Execute reads for random filling: a pass-percent callback,
 * two decimal precisions, which cells to fill, the pass-rate digits and whether failing cells get
 * marked.
 */
using LANRIVEX.Common.Delegates;

namespace BraroRia.Formulas
{
	public class RandomExecuteParameter : ExecuteParameter
	{
		public XFunc<int> GetPassPercentFunc
		{
			get;
			set;
		}

		public int RandomLess2Precision
		{
			get;
			set;
		}

		public int RandomPrecision
		{
			get;
			set;
		}

		public RandomFillingRangeType RandomFillingRange
		{
			get;
			set;
		}

		public int PassRateDecimalDigits
		{
			get;
			set;
		}

		/// <summary>
		/// 默认不显示样本合格率随机填充数超出范围的情况
		/// </summary>
		public bool UnPassRandomNumberShowTag
		{
			get;
			set;
		}
	}
}
