/*
 * Holds one quantity rule: its type plus optional minimum, multiple and fixed amount values.
 */
namespace BraroRia.Jians.Jian {
    internal class AmountParameter {
        public AmountParameterType Type { get; set; }
        public double? MinAmount { get; set; }
        public double? Multiple { get; set; }
        public double? Amount { get; set; }
    }
}
