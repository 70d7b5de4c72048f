/*
 * Connects ClientSession through Lua, either to a GameServer or to a bare TcpListener acting as
 * the peer, and reads the events that net_session.lua records in NetTest. Each helper waits up to
 * 400 rounds of one frame plus 5 ms, because the socket works on its own threads. Frames are a
 * 4-byte big-endian length that counts the 2-byte id and the body, then the 2-byte big-endian id,
 * then the body. Requests registered as pairs stay pending until their reply arrives: ReSendPair
 * sends them again and counts, and a new connection drops them.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LuaFramework;
using LuaInterface;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>
/// ClientSession against the game-server stand-in, from the game start; Lua listens through
/// LuaEventManager as the game's Lua does.
/// </summary>
[Collection("engine")]
public class NetworkTests
{
    private const int EnterGame = (int)Proto.MsgID.C2S_EnterGame;
    private const int Chat = (int)Proto.MsgID.S2C_Chat;

    private static LuaManager Lua(int port)
    {
        SceneTestGame.Start();
        LuaManager lua = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // Loads net_session.lua into the shared Lua state, then sets the port the Lua side
        // connects to.
        lua.DoString(File.ReadAllText("Lua/net_session.lua"));
        lua.DoString("Game.GameServerPort = " + port);
        return lua;
    }

    private static string Events(LuaManager lua)
    {
        return (string)lua.CallFunction("NetTest.Events")[0];
    }

    /// <summary>
    /// Frames until Lua has heard the event (the socket works on its own threads meanwhile).
    /// </summary>
    private static string WaitFor(LuaManager lua, string text)
    {
        // Returns the event list either once the text shows up or after the last round, so on a
        // timeout the caller's assert shows what was actually heard.
        for (int i = 0; i < 400 && !Events(lua).Contains(text); i++)
        {
            EngineLoop.Step();
            Thread.Sleep(5);
        }
        return Events(lua);
    }

    private static void WaitForServer(GameServer server, int count)
    {
        for (int i = 0; i < 400 && server.Received.Count < count; i++)
        {
            EngineLoop.Step();
            Thread.Sleep(5);
        }
    }

    private static int FreePort()
    {
        // Port 0 lets the operating system pick a free port; the listener is stopped at once, so a
        // connection to that port is refused.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    [Fact]
    public void LuaConnectsSendsAndGetsThePairedReplyAsBytes()
    {
        using (GameServer server = GameServer.Start(0))
        {
            LuaManager lua = Lua(server.Port);
            LuaToGameInterface game = Singleton<LuaToGameInterface>.Instance;
            lua.CallFunction("NetTest.Connect");
            Assert.Equal("connect", WaitFor(lua, "connect"));
            Assert.Equal(7, ClientSession.ServerID);

            // With a key set, the body the server receives is not the plain "hello".
            lua.DoString("LuaToGameInterface.Instance:SetMessageEncryptkey('!B')");
            lua.CallFunction("NetTest.Send", EnterGame, "hello");
            // The request stays pending until its reply comes back, and then BHavePairMsg turns
            // false.
            Assert.True(game.BHavePairMsg());

            Assert.Equal("connect,reply:hello", WaitFor(lua, "reply"));
            Assert.False(game.BHavePairMsg());
            Assert.Equal(EnterGame, server.Received[0].Key);
            Assert.NotEqual("hello", Encoding.ASCII.GetString(server.Received[0].Value));
            // Closing the socket and clearing the key matters because LuaToGameInterface is a
            // singleton, and later tests would otherwise inherit the key.
            game.CloseSocket();
            game.SetMessageEncryptkey(null);
        }
    }

    [Fact]
    public void RefusedConnectionIsReportedAsDisconnect()
    {
        int port = FreePort();
        LuaManager lua = Lua(port);
        string logged = null;
        Application.LogCallback onLog = (text, stack, type) =>
        {
            if (type == LogType.Error)
            {
                logged = text;
            }
        };
        Application.logMessageReceived += onLog;
        try
        {
            lua.CallFunction("NetTest.Connect");
            Assert.Equal("disconnect", WaitFor(lua, "disconnect"));
            Assert.StartsWith("ClientSession connect 127.0.0.1:" + port + " failed", logged);
        }
        finally
        {
            Application.logMessageReceived -= onLog;
        }
    }

    private static byte[] Frame(int id, string body)
    {
        byte[] data = Encoding.ASCII.GetBytes(body);
        byte[] frame = new byte[6 + data.Length];
        // The length counts the id and the body: "first" gives 2 + 5 = 7, in a frame of 11 bytes,
        // [0,0,0,7, id high, id low, then the body].
        int length = 2 + data.Length;
        frame[0] = (byte)(length >> 24);
        frame[1] = (byte)(length >> 16);
        frame[2] = (byte)(length >> 8);
        frame[3] = (byte)length;
        frame[4] = (byte)(id >> 8);
        frame[5] = (byte)id;
        Buffer.BlockCopy(data, 0, frame, 6, data.Length);
        return frame;
    }

    [Fact]
    public void FramesSplitOrJoinedInReadsReachLuaWholeAndInOrder()
    {
        TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
        peer.Start();
        try
        {
            LuaManager lua = Lua(((IPEndPoint)peer.LocalEndpoint).Port);
            lua.CallFunction("NetTest.Connect");
            using (TcpClient client = peer.AcceptTcpClient())
            {
                WaitFor(lua, "connect");
                NetworkStream stream = client.GetStream();
                byte[] first = Frame(Chat, "first");
                // Three bytes do not even complete the length header, so after five frames only
                // "connect" has been heard.
                stream.Write(first, 0, 3);
                for (int i = 0; i < 5; i++)
                {
                    EngineLoop.Step();
                    Thread.Sleep(5);
                }
                Assert.Equal("connect", Events(lua));
                stream.Write(first, 3, first.Length - 3);
                WaitFor(lua, "chat:first");
                // "two" makes a 9-byte frame and "three" an 11-byte one; both are packed into the
                // first 20 bytes of one write.
                byte[] two = new byte[first.Length * 2];
                Buffer.BlockCopy(Frame(Chat, "two"), 0, two, 0, 9);
                Buffer.BlockCopy(Frame(Chat, "three"), 0, two, 9, 11);
                stream.Write(two, 0, 20);
                Assert.Equal("connect,chat:first,chat:two,chat:three", WaitFor(lua, "three"));

                client.Close();
                Assert.Equal("connect,chat:first,chat:two,chat:three,disconnect", WaitFor(lua, "disconnect"));
            }
        }
        finally
        {
            peer.Stop();
        }
    }

    [Fact]
    public void AReplySentJustBeforeTheServerClosesReachesLuaBeforeTheDisconnect()
    {
        TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
        peer.Start();
        try
        {
            LuaManager lua = Lua(((IPEndPoint)peer.LocalEndpoint).Port);
            lua.CallFunction("NetTest.Connect");
            using (TcpClient client = peer.AcceptTcpClient())
            {
                WaitFor(lua, "connect");
                lua.CallFunction("NetTest.Send", EnterGame, "hello");
                // Waits until 11 bytes have arrived, the size Frame gives a 5-byte body such as
                // "hello".
                for (int i = 0; i < 400 && client.Available < 11; i++)
                {
                    EngineLoop.Step();
                    Thread.Sleep(5);
                }
                // The reply and the close both arrive before the session's next frame.
                byte[] reply = Frame((int)Proto.MsgID.S2C_EnterGame, "hello");
                client.GetStream().Write(reply, 0, reply.Length);
                client.Close();
                // The pause lets both the reply and the close reach the socket before the
                // session's next frame.
                Thread.Sleep(50);
                Assert.Equal("connect,reply:hello,disconnect", WaitFor(lua, "disconnect"));
                Assert.False(Singleton<LuaToGameInterface>.Instance.BHavePairMsg());
            }
        }
        finally
        {
            peer.Stop();
        }
    }

    [Fact]
    public void UnansweredPairsSurviveAReconnectAndAreResentUntilAnswered()
    {
        LuaToGameInterface game = Singleton<LuaToGameInterface>.Instance;
        using (GameServer server = GameServer.Start(0))
        {
            LuaManager lua = Lua(server.Port);
            string address = "127.0.0.1:" + server.Port;
            // Id 130 is registered as a request answered by 131; the chat message sent below is
            // not a pair.
            Singleton<LuaEventManager>.Instance.RegisterMsgPair(130, 131);
            game.SetNewConnect(true);
            game.ConnectServer(address, "account", "key", 1);
            WaitFor(lua, "connect");
            game.SendMessage(130, new LuaByteBuffer(Encoding.ASCII.GetBytes("mail")));
            game.SendMessage((int)Proto.MsgID.C2S_Chat, new LuaByteBuffer(Encoding.ASCII.GetBytes("chat")));
            Assert.True(game.BHavePairMsg());
            WaitForServer(server, 2);

            // A reconnect keeps the unanswered request; ReSendPair sends it again and counts.
            game.SetNewConnect(false);
            lua.DoString("NetTest.events = {}");
            game.ConnectServer(address, "account", "key", 1);
            WaitFor(lua, "connect");
            game.ReSendPair();
            // The first resend is counted as 1, while the server does not yet answer 130.
            Assert.Equal(1, game.GetPairMsgReSendTimes());
            WaitForServer(server, 3);
            // From here on the server answers 130, so the second resend is answered and the count
            // returns to 0.
            server.RegisterPair(130, 131);
            game.ReSendPair();
            for (int i = 0; i < 400 && game.BHavePairMsg(); i++)
            {
                EngineLoop.Step();
                Thread.Sleep(5);
            }
            Assert.False(game.BHavePairMsg());
            Assert.Equal(0, game.GetPairMsgReSendTimes());
            // Only 130 is sent again, twice, while the chat message is sent once.
            Assert.Equal(new ushort[] { 130, (ushort)Proto.MsgID.C2S_Chat, 130, 130 }, server.Received.ConvertAll(m => m.Key).ToArray());

            // A new connection drops what is still unanswered.
            game.SendMessage(130, new LuaByteBuffer(new byte[0]));
            game.SetNewConnect(true);
            game.ConnectServer(address, "account", "key", 1);
            // ConnectServer with new connect set clears the pending request at once, before any
            // frame runs.
            Assert.False(game.BHavePairMsg());
            game.CloseSocket();
        }
    }
}
