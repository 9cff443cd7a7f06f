/*
 * Checks the client's packet decoder on bytes built the way the server frames them, and one
 * request's round trip through NetMgr against the running test server. The decoder test feeds one
 * byte stream in two reads to a single MsgDecode.
 */
using System.Collections.Generic;
using System.Linq;
using PRITANIA;
using protos.game_protobuf;
using RALREREL;
using Xunit;

/// <summary>The client's framing (MsgDecode) on what the server sends, and a request through NetMgr.</summary>
public class NetworkTests
{
    [Fact]
    public void PacketsSplitAcrossReadsSeveralInOneReadAndTheContainerAreAllDecoded()
    {
        Login_reply login = new Login_reply { status = Login_Status.LOGIN_SUCCESS, user_id = 5 };
        User_info user = new User_info { money = new User_money_info { money = 321 } };
        // Three frames are laid back to back: a string message 4370 in flow 7, a login reply 2 in
        // flow 8, and a container in flow 9 holding a user info 82 and another string 4370.
        byte[] bytes = Wire.Packet(4370, 7, Messages.Write("1700000000"))
            .Concat(Wire.Packet(2, 8, Messages.Write(login)))
            .Concat(Wire.Container(9, new List<KeyValuePair<int, byte[]>>
            {
                new KeyValuePair<int, byte[]>(82, Messages.Write(user)),
                new KeyValuePair<int, byte[]>(4370, Messages.Write("42")),
            })).ToArray();
        // The first read ends 51 bytes into the stream, and only the first message comes out of
        // it. MsgDecode must keep the leftover bytes and join them with the next read, which
        // yields the other three.
        int split = 17 + 14 + 20;
        MsgDecode decode = new MsgDecode();

        var first = decode.Decode(bytes.Take(split).ToArray(), split).ToList();
        var rest = decode.Decode(bytes.Skip(split).ToArray(), bytes.Length - split).ToList();

        Assert.Equal(new[] { 4370 }, first.Select(m => m.Key.cmd));
        Assert.Equal("1700000000", first[0].Value);
        Assert.Equal(new[] { 2, 82, 4370 }, rest.Select(m => m.Key.cmd));
        // Messages unpacked from the container take the container's flow, 9.
        Assert.Equal(new[] { 8, 9, 9 }, rest.Select(m => m.Key.flow));
        Assert.Equal(5u, ((Login_reply)rest[0].Value).user_id);
        Assert.Equal(321u, ((User_info)rest[1].Value).money.money);
        Assert.Equal("42", rest[2].Value);
    }

    [Fact]
    public void ARequestSentThroughNetMgrGetsItsDecodedReplyInItsCallback()
    {
        GameSession.Start();
        object reply = null;
        bool succeeded = false;

        // Sends request 1029 with no body; the callback gets the reply already decoded, here as
        // Friends_module_info.
        NetMgr.Instance.Send(1029, null, (id, data, isSucceed) => { reply = data; succeeded = isSucceed; });

        Assert.True(MainScene.Wait(10, () => reply != null));
        Assert.True(succeeded);
        // The server's second user must be in the friend list.
        Assert.Contains(((Friends_module_info)reply).friends_module_items_list, f => f.user_id == GameSession.Users.SecondUser.Id);
    }
}
