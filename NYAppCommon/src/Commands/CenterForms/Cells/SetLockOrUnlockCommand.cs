using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 锁定解锁操作
    /// </summary>
    public class SetLockOrUnlockCommand : Command
    {
    }
}
