/*
 * Adds no members to Command, so the type itself is the whole request.
 */
using System;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.ProjectManager
{
    [Obsolete("是否还有在用")]
    public class BackupCurrentProjectCommand : Command
    {
    }
}
