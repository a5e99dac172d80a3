/*
 * Carries a list of ExceptionItem records. Each record holds only strings: a type name, a message
 * and a stack trace. No live Exception object travels with the command.
 */
using LANRIVEX.Common.Bus;
using System.Collections.Generic;

namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    public class ReportExceptionCommand : Command
    {
        public List<ExceptionItem> Exceptions { get; set; }
        public class ExceptionItem
        {
            public string ErrorTypeName { get; set; }
            public string Message { get; set; }
            public string StackTrace { get; set; }
        }
    }
}
