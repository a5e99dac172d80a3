/*
 * Declares an empty subclass through the fully qualified base name; it carries no data.
 */
namespace WELMEREL.AppContract.Commands.DratebexApi.Common
{
    public class ReportDogLoginCommand : LANRIVEX.Common.Bus.Command
    {
    }
}
