/*
 * SubInfo counterpart of the Info delete-status command, with a flag and a nullable timestamp that
 * are set independently of each other.
 */
using LANRIVEX.Common.Bus;
using System;
namespace WELMEREL.Contract.Commands.Projects.SubInfos
{
    public class UpdateSubInfoDeleteStatusCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public bool DeleteStatus { get; set; }
        public DateTime? DeleteDateTime { get; set; }

    }
}
