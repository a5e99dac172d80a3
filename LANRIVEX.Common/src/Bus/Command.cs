namespace LANRIVEX.Common.Bus
{
    /// <summary>
    /// 命令基类：输入与结果都是子类的属性，处理器填写 Return* 属性，发送方在 Send 返回后读取
    /// </summary>
    public class Command
    {
    }
}
