/*
 * Every formula model parses its text into an instance, executes against the sheet and serializes
 * back to text.
 */
namespace BraroRia.Formulas
{
	/// <summary>
	/// 公式模型基类
	/// </summary>
	public abstract class FormulaModelBase : IModelAnalyze<FormulaModelBase>, IModelSerialization
	{
		public abstract FormulaModelBase Analyze(string text);
		public abstract void Execute(ExecuteParameter parameters);
		public abstract string SerializeFormula();
	}
}
