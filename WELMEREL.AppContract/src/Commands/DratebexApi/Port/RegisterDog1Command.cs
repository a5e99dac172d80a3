/*
 * Carries two strings, a serial Number and a HardwareNumber, and defines no result property.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Port
{
    public class RegisterDog1Command : Command
    {
        /// <summary>
        /// 序列号
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// 硬件号
        /// </summary>
        public string HardwareNumber { get; set; }

    }
}
