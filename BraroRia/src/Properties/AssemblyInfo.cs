using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("NYEM2.Tests")]
// 检验批设置窗口（NYAppCommon）读写检验批模型
[assembly: InternalsVisibleTo("NYAppCommon")]
