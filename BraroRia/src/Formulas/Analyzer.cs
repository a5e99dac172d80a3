using System;
using System.Collections.Generic;
using LANRIVEX.Common.Utils;

namespace BraroRia.Formulas
{
	/// <summary>
	/// Entry point that turns cell formula text into a formula model by trying every concrete model
	/// type in this assembly.
	/// </summary>
	public class Analyzer
	{
		private static List<Type> _formulaModelTypes;
		private static List<Type> FormulaModelTypes
		{
			get
			{
				// The type list is built once on first use and cached; the check is not locked, so
				// concurrent first calls may each build it.
				if (_formulaModelTypes == null)
				{
					var list = new List<Type>();

					Type[] types = typeof(FormulaModelBase).Assembly.GetTypes();
					foreach (var type in types)
					{
						if (typeof(FormulaModelBase).IsAssignableFrom(type) &&
							!type.IsAbstract)
						{
							list.Add(type);
						}
					}

					_formulaModelTypes = list;
				}

				return _formulaModelTypes;
			}
		}

		public static FormulaModelBase AnalyzeModel(string text)
		{
			if (string.IsNullOrEmpty(text)) return null;

			foreach (var type in FormulaModelTypes)
			{
				// Matching is by prefix of the class name minus its "Model" suffix; "TestCount"
				// also prefixes "TestCountConclusion", so a type whose Analyze returns null is
				// passed over and the next matching type is tried.
				if (text.StartsWith(StringUtils.TrimEnd(type.Name, "Model"), StringComparison.OrdinalIgnoreCase))
				{
					var methodInfo = typeof(IModelAnalyze<FormulaModelBase>).GetMethod(nameof(IModelAnalyze<FormulaModelBase>.Analyze));
					// Each attempt creates a fresh instance only to call Analyze on it; the parsed
					// model is a separate new object.
					var model = methodInfo.Invoke(Activator.CreateInstance(type), new object[] { text }) as FormulaModelBase;
					if (model != null)
					{
						return model;
					}
				}
			}

			return null;
		}
	}
}
