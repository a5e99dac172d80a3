/*
 * Checks the command bus and a few shared helpers. For the bus tests, one MbHandlers object is
 * registered on a CommandBus built with a file logger. Sending GetMbCodeCommand reaches its
 * explicit handler, which sends GetMbVersionCommand through the same bus and reads that result
 * once the inner Send returns. The remaining tests cover building and parsing user state keys,
 * mapping between relation table types and user table info types, and small collection, parsing
 * and clamping helpers.
 */
using System;
using System.IO;
using System.Linq;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Logging;
using LANRIVEX.Common.Utils;
using WELMEREL.AppContract.Commands.RelationManager;
using WELMEREL.AppContract.Configs;
using WELMEREL.Contract.Commands.Mbs;
using Xunit;
using UserTableInfoType = WELMEREL.Contract.Entities.UserTables.InfoType;

namespace NYEM2.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// One object handles two commands, one of them through an explicit interface implementation
        /// that sends the other from inside Handle.
        /// </summary>
        private class MbHandlers : ICommandHandler<GetMbVersionCommand>, ICommandHandler<GetMbCodeCommand>
        {
            /// <summary>
            /// The bus that dispatches to this object, passed in by CreateBus so a handler can send
            /// a nested command.
            /// </summary>
            private readonly ICommandSender _sender;

            public MbHandlers(ICommandSender sender)
            {
                _sender = sender;
            }

            public void Handle(GetMbVersionCommand command)
            {
                // A null file name is the failure case the exception test relies on.
                if (command.DbFileName == null)
                {
                    throw new BizException("没有文件");
                }
                // Results come back through properties on the command object, read by the sender
                // after Send returns.
                command.ReturnVersion = "v-" + command.DbFileName;
            }

            void ICommandHandler<GetMbCodeCommand>.Handle(GetMbCodeCommand command)
            {
                // Copies the file name into a separate command, so a null name still reaches the
                // version handler and raises its BizException.
                var version = new GetMbVersionCommand { DbFileName = command.DbFileName };
                _sender.Send(version);
                // For a.db this gives v-a.db/code.
                command.ReturnCode = version.ReturnVersion + "/code";
            }
        }

        private static CommandBus CreateBus()
        {
            // Each test builds a fresh bus; all of them log to one shared file in the temp folder.
            var bus = new CommandBus(new FileLogFactory(Path.Combine(Path.GetTempPath(), "nyem2-tests.log")));
            // One registration covers both commands because the object implements both handler
            // interfaces.
            bus.RegisterHandler(new MbHandlers(bus));
            return bus;
        }

        [Fact]
        public void Send_ReachesExplicitHandler_WhichSendsAgain_ReturnReadAfterSend()
        {
            // Declared as the base Command type; the test expects Send to still reach the
            // GetMbCodeCommand handler.
            Command command = new GetMbCodeCommand { DbFileName = "a.db" };
            CreateBus().Send(command);
            Assert.Equal("v-a.db/code", ((GetMbCodeCommand)command).ReturnCode);
        }

        [Fact]
        public void Send_HandlerException_ReachesSender()
        {
            // DbFileName stays null, so the inner handler throws, and the sender sees a
            // BizException with the same message.
            var ex = Assert.Throws<BizException>(() => CreateBus().Send(new GetMbCodeCommand()));
            Assert.Equal("没有文件", ex.Message);
        }

        [Fact]
        public void UserStateKeys_VipKeyRoundTrips_MalformedKeysRejected()
        {
            var key = UserStateKeys.GetVipProvinceExpireDateTimeKey(12);
            Assert.True(UserStateKeys.CheckIsVipProvinceExpireDateTimeKey(key));
            Assert.True(UserStateKeys.TryGetProvinceIdFromVipProvinceExpireDateTimeKey(key, out var id));
            Assert.Equal(12, id);
            // A trailing suffix makes parsing fail and resets the out value to 0.
            Assert.False(UserStateKeys.TryGetProvinceIdFromVipProvinceExpireDateTimeKey(key + "_x", out id));
            Assert.Equal(0, id);
            // A VIP key is not accepted as an MbView key.
            Assert.False(UserStateKeys.CheckIsMbViewProvinceExpireDateTimeKey(key));
            Assert.True(UserStateKeys.TryGetProvinceIdFromMbViewProvinceExpireDateTimeKey("MbViewProvinceExpireDateTime_7", out id));
            Assert.Equal(7, id);
        }

        [Fact]
        public void RelationTableType_RoundTrips_UnknownThrows()
        {
            // Each info type must survive FromInfoType then ToInfoType; the values are compared by
            // name because the two enums are different types.
            foreach (UserTableInfoType type in Enum.GetValues(typeof(UserTableInfoType)))
            {
                var back = GetRelationDetailsCommand.ToInfoType(GetRelationDetailsCommand.FromInfoType(type));
                Assert.Equal(type.ToString(), back.ToString());
            }
            // Every defined value mapped cleanly in the loop, so 0 is not among them and is
            // rejected.
            Assert.Throws<ArgumentOutOfRangeException>(() => GetRelationDetailsCommand.FromInfoType((UserTableInfoType)0));
            Assert.Throws<ArgumentOutOfRangeException>(() => GetRelationDetailsCommand.ToInfoType((GetRelationDetailsCommand.TableType)99));
        }

        [Fact]
        public void Intermingle_KeepsEveryItem()
        {
            var items = Enumerable.Range(0, 50).ToList();
            // Intermingle may reorder but must keep each of the 50 items exactly once; sorting the
            // result makes the comparison ignore order.
            Assert.Equal(items, CollectionUtils.Intermingle(items).OrderBy(m => m));
        }

        [Fact]
        public void IntParse_FallsBackToDefault()
        {
            Assert.Equal(12, ConvertUtils.IntParse("12", 7));
            // Input that is not a whole integer gives the default instead of throwing.
            Assert.Equal(7, ConvertUtils.IntParse("12a", 7));
        }

        [Fact]
        public void IfLtBecome_IfGtBecome_ClampPassCount()
        {
            // As YuanHandlers clamps the pass count into [0, checkCount] with checkCount 5.
            Func<int, int> clamp = v => NumberUtils.IfLtBecome(NumberUtils.IfGtBecome(v, 5, 5), 0, 0);
            // 7 is above 5 and becomes 5, -2 is below 0 and becomes 0, and 3 passes both bounds
            // unchanged.
            Assert.Equal(new[] { 5, 0, 3 }, new[] { clamp(7), clamp(-2), clamp(3) });
        }
    }
}
