/*
 * Keeps one TCP connection to the game server. Connect only starts an asynchronous connect; each
 * Update call polls it, then flushes queued frames, reads every waiting byte and dispatches each
 * complete frame. Outgoing messages are stored in m_SendQueue as finished, already encrypted
 * frames. Incoming bytes collect in m_ReceiveData until a whole frame is present. Requests with a
 * registered reply ID also wait in m_PairMsgList until that reply arrives. Close resets the socket
 * and the buffers, but it keeps the pair list, the pair table and the key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// 与游戏服务器的 TCP 会话，收发都在主线程的 Update 中进行（非阻塞套接字）。
/// 帧格式（大端）：4 字节长度 N（其后的字节数），2 字节消息号，N-2 字节消息体。
/// 设置了密钥（SetKey）时消息体与密钥循环异或。收到的消息交给 LuaEventManager；
/// 连上与断开分别以 C2C_Connect、C2C_Disconnect 通知 Lua。
/// RegisterMsgPair 登记的请求在收到对应回复前保留，断线重连后可由 ReSendPair 重发。
/// </summary>
public class ClientSession : Singleton<ClientSession>
{
    private const int LENGTH_SIZE = 4;
    private const int MSGID_SIZE = 2;

    /// <summary>
    /// Holds a pending request as Lua passed it. BuildFrame encrypts only its own copy of the body,
    /// so a resend can rebuild the frame later.
    /// </summary>
    private class PairMsg
    {
        public ushort msgID;
        public ushort replyID;
        public byte[] body;
    }

    public static int ServerID = 0;

    /// <summary>
    /// ReSendPair 的次数，成对请求全部收到回复或被清除时归零
    /// </summary>
    public int PairMsgReSendTimes = 0;

    private Socket m_Socket;
    /// <summary>
    /// The pending BeginConnect; it is non-null only between Connect and the Update that finishes
    /// the connect.
    /// </summary>
    private IAsyncResult m_ConnectResult;
    /// <summary>
    /// Becomes true only after EndConnect succeeds, and Close sets it back to false.
    /// </summary>
    private bool m_bConnected = false;

    private string m_szIP;
    private int m_nPort;
    private string m_szAccount;
    private string m_szKey;

    private byte[] m_EncryptKey;
    /// <summary>
    /// Starts as true, so the first Connect clears any stale pair list.
    /// </summary>
    private bool m_bNewConnect = true;
    private int m_nSessionState = 0;

    /// <summary>
    /// Every entry is a complete frame that was encrypted with the key in force when it was built.
    /// </summary>
    private Queue<byte[]> m_SendQueue = new Queue<byte[]>();
    /// <summary>
    /// m_SendingData is the frame currently being written, and m_nSendOffset counts how many of its
    /// bytes are already sent.
    /// </summary>
    private byte[] m_SendingData;
    private int m_nSendOffset = 0;

    /// <summary>
    /// m_ReceiveBuffer is scratch space for one Receive call. m_ReceiveData holds unparsed bytes,
    /// and only its first m_nReceiveLength bytes are valid.
    /// </summary>
    private byte[] m_ReceiveBuffer = new byte[8192];
    private byte[] m_ReceiveData = new byte[8192];
    private int m_nReceiveLength = 0;

    /// <summary>
    /// Maps a request ID to its reply ID. m_PairMsgList holds the sent requests that have not been
    /// answered yet, in sending order.
    /// </summary>
    private Dictionary<ushort, ushort> m_MsgPairTable = new Dictionary<ushort, ushort>();
    private List<PairMsg> m_PairMsgList = new List<PairMsg>();

    /// <summary>
    /// 由 MainGame.OnStart 调用：退出游戏时关闭连接
    /// </summary>
    public void Start()
    {
        MainGame.Instance.CallbackOnQuit += Close;
    }

    public string FinalUrl(string url)
    {
        return url;
    }

    public string FinalIPAddress(string hostOrName)
    {
        return hostOrName;
    }

    /// <summary>
    /// 连接服务器；之前的连接先关闭。结果在 Update 中以 C2C_Connect 或 C2C_Disconnect 通知 Lua。
    /// 新连接（SetNewConnect(true)）清除未回复的成对请求，重连时保留它们供 ReSendPair 重发。
    /// </summary>
    public void Connect(string ip, int port, string account, string key, string szParam1, string szParam2, int nParam)
    {
        // Close empties the send queue, so messages queued before Connect are dropped. Messages
        // sent after this call wait in the queue until the connect finishes.
        Close();

        m_szIP = ip;
        m_nPort = port;
        m_szAccount = account;
        m_szKey = key;
        if (m_bNewConnect)
        {
            ClearPairMessage();
        }

        IPAddress address;
        // A host name is resolved synchronously, and the first address returned also decides the
        // socket's address family.
        if (!IPAddress.TryParse(ip, out address))
        {
            address = Dns.GetHostAddresses(ip)[0];
        }
        m_Socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
        // Turns off Nagle batching, so small frames go out without delay.
        m_Socket.NoDelay = true;
        try
        {
            // No callback is passed; Update finds out about completion by polling IsCompleted.
            m_ConnectResult = m_Socket.BeginConnect(new IPEndPoint(address, port), null, null);
        }
        catch (SocketException e)
        {
            Debug.LogError("ClientSession connect " + ip + ":" + port + " failed: " + e.Message);
            // Here Lua gets C2C_Disconnect synchronously, inside the Connect call itself.
            OnDisconnect();
        }
    }

    /// <summary>
    /// 主动关闭，不通知 Lua；未发出的消息丢弃
    /// </summary>
    public void Close()
    {
        if (m_Socket != null)
        {
            try
            {
                // Shutdown happens only on a connected socket, and any socket error it raises is
                // ignored before the socket is closed.
                if (m_bConnected)
                {
                    m_Socket.Shutdown(SocketShutdown.Both);
                }
            }
            catch (SocketException)
            {
            }
            m_Socket.Close();
            m_Socket = null;
        }
        m_ConnectResult = null;
        m_bConnected = false;
        m_SendQueue.Clear();
        m_SendingData = null;
        m_nSendOffset = 0;
        m_nReceiveLength = 0;
    }

    public void SetKey(byte[] key)
    {
        // The new key affects only frames built later and bodies received later. Frames already in
        // the queue keep their old encryption.
        m_EncryptKey = key;
    }

    public void SetNewConnect(bool state)
    {
        m_bNewConnect = state;
    }

    public void SetClientSessionState(int estate)
    {
        m_nSessionState = estate;
    }

    /// <summary>
    /// 登记请求与回复的消息号：请求发出后在收到回复前算作未完成
    /// </summary>
    public void RegisterMsgPair(ushort requestMsgID, ushort replyMsgID)
    {
        // Registering the same request ID again replaces its reply ID.
        m_MsgPairTable[requestMsgID] = replyMsgID;
    }

    public bool BHavePairMsg()
    {
        return m_PairMsgList.Count > 0;
    }

    /// <summary>
    /// 按原顺序重发所有未回复的成对请求
    /// </summary>
    public void ReSendPair()
    {
        // The counter goes up even when the list is empty.
        PairMsgReSendTimes++;
        for (int i = 0; i < m_PairMsgList.Count; i++)
        {
            // Resent frames go behind anything already queued, and they are encrypted with the
            // current key.
            m_SendQueue.Enqueue(BuildFrame(m_PairMsgList[i].msgID, m_PairMsgList[i].body));
        }
    }

    public void ClearPairMessage()
    {
        m_PairMsgList.Clear();
        PairMsgReSendTimes = 0;
    }

    /// <summary>
    /// Lua 发来的消息进入发送队列，连接建立后在 Update 中发出
    /// </summary>
    public void SendFromLua(ushort msgID, byte[] body)
    {
        ushort replyID;
        // The request is recorded before any connection check, so it is kept even if the frame is
        // later dropped by Close.
        if (m_MsgPairTable.TryGetValue(msgID, out replyID))
        {
            PairMsg pair = new PairMsg();
            pair.msgID = msgID;
            pair.replyID = replyID;
            pair.body = body;
            m_PairMsgList.Add(pair);
        }
        // A null body is allowed and produces a frame with only the header.
        m_SendQueue.Enqueue(BuildFrame(msgID, body));
    }

    public void Update()
    {
        if (m_Socket == null)
        {
            return;
        }

        if (!m_bConnected)
        {
            // The connect is still in progress, so this frame does no I/O.
            if (m_ConnectResult == null || !m_ConnectResult.IsCompleted)
            {
                return;
            }
            try
            {
                // EndConnect throws when the connect failed, which turns into a disconnect notice.
                m_Socket.EndConnect(m_ConnectResult);
            }
            catch (SocketException e)
            {
                Debug.LogError("ClientSession connect " + m_szIP + ":" + m_nPort + " failed: " + e.Message);
                OnDisconnect();
                return;
            }
            m_ConnectResult = null;
            m_bConnected = true;
            // In non-blocking mode Send and Receive return WouldBlock instead of waiting, which
            // keeps Update from stalling.
            m_Socket.Blocking = false;
            Singleton<LuaEventManager>.Instance.SendEventServerMessage((int)Proto.MsgID.C2C_Connect, new MemoryStream());
            // A Lua handler may have called Close or Connect during the notice. In that case the
            // old socket must not be used.
            if (!m_bConnected)
            {
                return;
            }
        }

        // If sending fails, the && skips receiving. Bytes already buffered are still dispatched.
        bool alive = SendData() && ReceiveData();
        // 对方回复后立即关闭时，已读到的完整帧先交给 Lua，再通知断开
        DispatchMessages();
        // This checks m_bConnected because DispatchMessages or a listener may already have
        // disconnected. Lua is notified only once.
        if (!alive && m_bConnected)
        {
            OnDisconnect();
        }
    }

    /// <summary>
    /// 发到套接字写满为止，余下的下一帧继续；返回 false 表示连接已断
    /// </summary>
    private bool SendData()
    {
        while (m_SendingData != null || m_SendQueue.Count > 0)
        {
            if (m_SendingData == null)
            {
                m_SendingData = m_SendQueue.Dequeue();
                m_nSendOffset = 0;
            }

            SocketError error;
            // The overload with an out SocketError reports failures through error instead of
            // throwing.
            int count = m_Socket.Send(m_SendingData, m_nSendOffset, m_SendingData.Length - m_nSendOffset, SocketFlags.None, out error);
            if (error == SocketError.WouldBlock)
            {
                // The buffer is full. The offset is kept so the next Update continues the same
                // frame.
                return true;
            }
            if (error != SocketError.Success)
            {
                Debug.LogError("ClientSession send failed: " + error);
                return false;
            }
            // A partial send only moves the offset forward; the frame is released once all of its
            // bytes are written.
            m_nSendOffset += count;
            if (m_nSendOffset >= m_SendingData.Length)
            {
                m_SendingData = null;
                m_nSendOffset = 0;
            }
        }
        return true;
    }

    /// <summary>
    /// 读出套接字里现有的全部数据；对方关闭（读到 0 字节）或出错时返回 false
    /// </summary>
    private bool ReceiveData()
    {
        while (true)
        {
            SocketError error;
            int count = m_Socket.Receive(m_ReceiveBuffer, 0, m_ReceiveBuffer.Length, SocketFlags.None, out error);
            if (error == SocketError.WouldBlock)
            {
                return true;
            }
            // A successful read of 0 bytes means the peer closed the connection.
            if (error != SocketError.Success || count == 0)
            {
                return false;
            }

            // The buffer at least doubles. For example, with 8000 bytes held in 8192 and 8192 more
            // arriving, the new size is max(16384, 16192) = 16384.
            if (m_nReceiveLength + count > m_ReceiveData.Length)
            {
                byte[] data = new byte[Math.Max(m_ReceiveData.Length * 2, m_nReceiveLength + count)];
                Buffer.BlockCopy(m_ReceiveData, 0, data, 0, m_nReceiveLength);
                m_ReceiveData = data;
            }
            Buffer.BlockCopy(m_ReceiveBuffer, 0, m_ReceiveData, m_nReceiveLength, count);
            m_nReceiveLength += count;
        }
    }

    /// <summary>
    /// 取出所有完整的帧交给 Lua，不完整的留到下次
    /// </summary>
    private void DispatchMessages()
    {
        int offset = 0;
        while (m_nReceiveLength - offset >= LENGTH_SIZE)
        {
            // Reads a big-endian int. If the top bit is set the value is negative, and the next
            // check rejects it.
            int length = (m_ReceiveData[offset] << 24) | (m_ReceiveData[offset + 1] << 16) | (m_ReceiveData[offset + 2] << 8) | m_ReceiveData[offset + 3];
            // The length must cover the 2-byte message ID. A length of 2 means an empty body.
            if (length < MSGID_SIZE)
            {
                Debug.LogError("ClientSession bad frame length " + length);
                OnDisconnect();
                return;
            }
            // The frame is not complete yet. Its bytes stay in the buffer for the next Update.
            if (m_nReceiveLength - offset - LENGTH_SIZE < length)
            {
                break;
            }

            ushort msgID = (ushort)((m_ReceiveData[offset + LENGTH_SIZE] << 8) | m_ReceiveData[offset + LENGTH_SIZE + 1]);
            byte[] body = new byte[length - MSGID_SIZE];
            Buffer.BlockCopy(m_ReceiveData, offset + LENGTH_SIZE + MSGID_SIZE, body, 0, body.Length);
            // For example, a length of 10 moves offset forward by 14 bytes and gives an 8-byte
            // body.
            offset += LENGTH_SIZE + length;

            // The body is decrypted with key position 0, which matches how BuildFrame encrypts
            // every body.
            Encrypt(body, 0, body.Length);
            OnReceiveMessage(msgID, body);
            if (!m_bConnected)
            {
                // A listener closed or replaced the session; the rest of the data is dropped.
                return;
            }
        }

        // Shifts the leftover partial frame to the front of the buffer. For example, with 30 bytes
        // held and 14 consumed, 16 bytes move to index 0.
        if (offset > 0)
        {
            Buffer.BlockCopy(m_ReceiveData, offset, m_ReceiveData, 0, m_nReceiveLength - offset);
            m_nReceiveLength -= offset;
        }
    }

    private void OnReceiveMessage(ushort msgID, byte[] body)
    {
        // Matching is by reply ID. Only the oldest matching request is removed, so two identical
        // pending requests need two replies.
        for (int i = 0; i < m_PairMsgList.Count; i++)
        {
            if (m_PairMsgList[i].replyID == msgID)
            {
                m_PairMsgList.RemoveAt(i);
                if (m_PairMsgList.Count == 0)
                {
                    PairMsgReSendTimes = 0;
                }
                break;
            }
        }
        // The pair list is updated before Lua sees the message, so handlers get the current
        // BHavePairMsg result.
        Singleton<LuaEventManager>.Instance.SendEventServerMessage(msgID, new MemoryStream(body));
    }

    /// <summary>
    /// 连接失败或断开：关闭套接字并通知 Lua
    /// </summary>
    private void OnDisconnect()
    {
        Close();
        Singleton<LuaEventManager>.Instance.SendEventServerMessage((int)Proto.MsgID.C2C_Disconnect, new MemoryStream());
    }

    private byte[] BuildFrame(ushort msgID, byte[] body)
    {
        // For example, a 5-byte body gives length 7, header bytes 0,0,0,7 and an 11-byte frame.
        // Message ID 0x1234 is then written as 0x12, 0x34.
        int bodyLength = body != null ? body.Length : 0;
        int length = MSGID_SIZE + bodyLength;
        byte[] frame = new byte[LENGTH_SIZE + length];
        frame[0] = (byte)(length >> 24);
        frame[1] = (byte)(length >> 16);
        frame[2] = (byte)(length >> 8);
        frame[3] = (byte)length;
        frame[LENGTH_SIZE] = (byte)(msgID >> 8);
        frame[LENGTH_SIZE + 1] = (byte)msgID;
        if (bodyLength > 0)
        {
            Buffer.BlockCopy(body, 0, frame, LENGTH_SIZE + MSGID_SIZE, bodyLength);
            // Only the body is encrypted. The length and the ID always stay readable.
            Encrypt(frame, LENGTH_SIZE + MSGID_SIZE, bodyLength);
        }
        return frame;
    }

    /// <summary>
    /// 与密钥循环异或，加密和解密相同；没有密钥时不变
    /// </summary>
    private void Encrypt(byte[] data, int offset, int count)
    {
        if (m_EncryptKey == null || m_EncryptKey.Length == 0)
        {
            return;
        }
        for (int i = 0; i < count; i++)
        {
            // The key index comes from i, not from offset, so the key restarts at the first byte
            // of every body.
            data[offset + i] = (byte)(data[offset + i] ^ m_EncryptKey[i % m_EncryptKey.Length]);
        }
    }
}
