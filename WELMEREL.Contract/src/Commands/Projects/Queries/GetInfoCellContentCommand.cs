/*
 * Names a project database and a row Id, with a byte array slot for cell content that is null
 * until assigned.
 */
using LANRIVEX.Common.Bus;
using WELMEREL.Contract.Entities.Projects;

namespace WELMEREL.Contract.Commands.Projects.Queries
{
    public class GetInfoCellContentCommand : Command
    {
        public string DbPath { get; set; }

        public string Id { get; set; }

        public byte[] ReturnContent { get; set; }
    }
}
