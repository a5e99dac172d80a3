/*
 * Names a database file, an InfoId and an FbfxId, all plain strings.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Mbs
{
    public class UpdateInfoFbfxIdCommand : Command
    {
        public string DbFileName { get; set; }

        public string InfoId { get; set; }

        public string FbfxId { get; set; }
    }
}
