/*
 * Checks that protocol messages come back unchanged after a pack and unpack. RoundTrip packs into
 * one ByteArray, copies its bytes into a new ByteArray, and unpacks with the given function, so
 * the reader sees nothing but those bytes. The cases cover every integer width at its limits and
 * at an ordinary value, both booleans, non-ASCII and null strings, byte arrays, and a nested list.
 * A body cut short must throw EndOfStreamException rather than yield a message.
 */
using NetProto.Proto;
using Xunit;

namespace Tests
{
    public class WireTests
    {
        static T RoundTrip<T>(NetBase msg, System.Func<ByteArray, T> unpack)
        {
            ByteArray w = new ByteArray();
            msg.Pack(w);
            return unpack(new ByteArray(w.ToArray()));
        }

        [Fact]
        public void EveryWireTypeSurvivesPackAndUnPack()
        {
            // The minimum and maximum values use every bit of each width, so a wrong sign or a
            // wrong byte order would change them.
            proto_test_info sent = new proto_test_info
            {
                u8_max = byte.MaxValue, u8_normal = 7,
                u16_max = ushort.MaxValue, u16_normal = 300,
                u32_max = uint.MaxValue, u32_normal = 70000,
                u64_max = ulong.MaxValue, u64_normal = 1UL << 40,
                s8_min = sbyte.MinValue, s8_max = sbyte.MaxValue, s8_normal = -5,
                s16_min = short.MinValue, s16_max = short.MaxValue, s16_normal = -300,
                s32_min = int.MinValue, s32_max = int.MaxValue, s32_normal = -70000,
                s64_min = long.MinValue, s64_max = long.MaxValue, s64_normal = -(1L << 40),
                bool_true = true,
                s = "héllo ♠",
                s_null = null,
                array_of_bytes = new byte[] { 1, 2, 255 },
                list = new[] { new proto_test_info_item { id = 1, name = "a" }, new proto_test_info_item { id = 2, name = "bé" } },
            };
            proto_test_info got = RoundTrip(sent, proto_test_info.UnPack);
            Assert.Equal((sent.u8_max, sent.u8_normal, sent.u16_max, sent.u16_normal), (got.u8_max, got.u8_normal, got.u16_max, got.u16_normal));
            Assert.Equal((sent.u32_max, sent.u32_normal, sent.u64_max, sent.u64_normal), (got.u32_max, got.u32_normal, got.u64_max, got.u64_normal));
            Assert.Equal((sent.s8_min, sent.s8_max, sent.s8_normal, sent.s16_min, sent.s16_max, sent.s16_normal), (got.s8_min, got.s8_max, got.s8_normal, got.s16_min, got.s16_max, got.s16_normal));
            Assert.Equal((sent.s32_min, sent.s32_max, sent.s32_normal, sent.s64_min, sent.s64_max, sent.s64_normal), (got.s32_min, got.s32_max, got.s32_normal, got.s64_min, got.s64_max, got.s64_normal));
            Assert.True(got.bool_true);
            // bool_false is never set, so its default of false has to come through as well.
            Assert.False(got.bool_false);
            Assert.Equal("héllo ♠", got.s);
            // A null string is read back as an empty string, not as null.
            Assert.Equal(string.Empty, got.s_null);
            Assert.Equal(sent.array_of_bytes, got.array_of_bytes);
            // The list keeps its order, and each item keeps its own non-ASCII name.
            Assert.Equal(new[] { "a", "bé" }, System.Array.ConvertAll(got.list, i => i.name));
            Assert.Equal(2, got.list[1].id);

            // A second message type checks a byte array that holds a zero byte.
            table_visitor_mode_info visitor = new table_visitor_mode_info { tid = 5, is_visitor = true, idle_seats = new byte[] { 0, 4, 8 } };
            table_visitor_mode_info visitorGot = RoundTrip(visitor, table_visitor_mode_info.UnPack);
            Assert.Equal(visitor.idle_seats, visitorGot.idle_seats);
        }

        [Fact]
        public void ABodyThatEndsEarlyIsRefused()
        {
            error_info error = new error_info { code = 1, msg = "long enough" };
            ByteArray w = new ByteArray();
            error.Pack(w);
            // Drops the last three bytes, so the reader runs out before the body is complete.
            byte[] cut = w.ToArray()[..^3];
            Assert.Throws<System.IO.EndOfStreamException>(() => error_info.UnPack(new ByteArray(cut)));
        }
    }
}
