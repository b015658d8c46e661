/*
 * Carries whole objects over one TCP socket in both directions, each framed as a four-byte length
 * followed by the serialised object. ConnectTo attaches a socket and starts a chain of
 * asynchronous reads. Each completed read feeds HandleData, which gathers bytes until a frame is
 * complete, deserialises it through MessageBinder and raises DataReceivedEvent. Send serialises
 * and writes either on the caller's thread or on a pool thread. Reads, writes and Disconnect share
 * one lock on the stream, and the opened, closed and data events can be marshalled onto a form's
 * thread.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

public class SmartConnection
{
    #region " Events "

    public event DataReceivedEventHandler DataReceivedEvent;
    public event ConnectionClosedEventHandler ConnectionClosedEvent;
    public event ConnectionOpenedEventHandler ConnectionOpenedEvent;

    public delegate void ConnectionClosedEventHandler(string Address);
    public delegate void ConnectionOpenedEventHandler(string Address);
    public delegate void DataReceivedEventHandler(object Data);

    #endregion

    #region " Variables "

    private Socket m_Client;
    public string m_ClientAddress;
    private Stream m_ClientStream;

    /// <summary>
    /// Receive buffer: every asynchronous read fills it from offset zero, and HandleData copies its
    /// bytes into m_BufferStream before the next read reuses it.
    /// </summary>
    private byte[] m_ClientBuffer;
    private MemoryStream m_BufferStream;
    /// <summary>
    /// Total size of the frame being gathered, including its four-byte header.
    /// </summary>
    private long m_DataLength;
    /// <summary>
    /// Frame parsing state: 0 means no frame is started, 1 means fewer than four header bytes have
    /// arrived, and 2 means the length is known and the payload is being gathered.
    /// </summary>
    private int m_State;

    private BinaryFormatter m_Formatter;

    #endregion

    #region " New "

    public SmartConnection()
        : this(null)
    {
    }

    public SmartConnection(object SyncObj)
    {
        m_ClientBuffer = new byte[8193];
        m_Formatter = new BinaryFormatter();
        // Limits which types the formatter will create when it reads a frame.
        m_Formatter.Binder = new MessageBinder();
        // SyncObj must be a Form or null, since any other type makes this cast throw.
        m_SyncObj = (Form)SyncObj;
    }

    #endregion

    #region " Public Methods "

    public Socket ClientSocket
    {
        get
        {
            return m_Client;
        }
    }

    public bool IsConnected
    {
        get
        {
            // True from ConnectTo until Disconnect clears m_Client; it does not tell whether the
            // peer can still be reached.
            return (m_Client != null);
        }
    }

    public string ClientAddress
    {
        get
        {
            return m_ClientAddress;
        }
    }

    /// <summary>
    /// Opens an outgoing IPv4 TCP connection; if connecting fails, the socket is closed and the
    /// exception passes on to the caller.
    /// </summary>
    public void ConnectTo(string hostName, int port)
    {
        Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        try
        {
            s.Connect(hostName, port);
        }
        catch (Exception)
        {
            s.Close();
            throw;
        }
        ConnectTo(s);
    }

    public void ConnectTo(Socket client)
    {
        m_Client = client;
        m_ClientAddress = m_Client.RemoteEndPoint.ToString();
        // The opened event is raised before the stream exists and before any read starts.
        OnConnectionOpened(m_ClientAddress);
        // The NetworkStream owns the socket, so closing the stream also closes the socket, and the
        // synchronized wrapper serialises calls on it.
        m_ClientStream = Stream.Synchronized(new NetworkStream(client, true));
        // A write that blocks longer than 15000 ms throws, and DoSend turns that into a
        // disconnect.
        m_ClientStream.WriteTimeout = 15000;
        m_ClientStream.BeginRead(m_ClientBuffer, 0, m_ClientBuffer.GetLength(0), OnReceive, null);
    }

    /// <summary>
    /// Completion callback of each read. It runs on a pool thread and queues the next read itself,
    /// so one read is pending at a time while the connection is open.
    /// </summary>
    private void OnReceive(IAsyncResult ar)
    {
        lock (m_ClientStream)
        {
            // Disconnect may have run while this read was pending.
            if (!IsConnected)
            {
                return;
            }

            int Length;

            try
            {
                Length = m_ClientStream.EndRead(ar);
            }
            catch (Exception)
            {
                Disconnect();
                return;
            }

            // Zero bytes means the peer closed its end of the connection.
            if (Length > 0)
            {
                try
                {
                    // A parse or handler failure is swallowed so the read loop keeps going.
                    HandleData(Length);
                }
                catch (Exception)
                {
                }

                try
                {
                    m_ClientStream.BeginRead(m_ClientBuffer, 0, m_ClientBuffer.GetLength(0), OnReceive, null);
                }
                catch (Exception)
                {
                    Disconnect();
                }
            }
            else
            {
                Disconnect();
            }
        }
    }

    /// <summary>
    /// Serialises into a temporary stream first, so the length can be written ahead of the payload;
    /// BinaryWriter writes the Int32 in little-endian order, which HandleData reads back the same
    /// way.
    /// </summary>
    private void WriteObject(object obj, Stream target)
    {
        MemoryStream ms = new MemoryStream();
        BinaryWriter bw = new BinaryWriter(target);
        m_Formatter.Serialize(ms, obj);
        ms.Position = 0L;
        bw.Write(Convert.ToInt32(ms.Length));
        ms.WriteTo(target);
        ms.Close();
    }

    /// <summary>
    /// Reads the four-byte length, then that many payload bytes, and deserialises them; HandleData
    /// calls it only once the whole frame is buffered.
    /// </summary>
    private object ReadObject(Stream source)
    {
        BinaryReader br = new BinaryReader(source);
        int Length = br.ReadInt32();
        byte[] bytes = new byte[Length];
        source.Read(bytes, 0, Length);
        MemoryStream ms = new MemoryStream(bytes);
        object o = m_Formatter.Deserialize(ms);
        ms.Close();
        return o;
    }

    /// <summary>
    /// Appends count bytes from m_ClientBuffer to the current frame and advances the state. For
    /// example, a 100-byte payload gives m_DataLength 104. If reads deliver 2 and then 108 bytes,
    /// the state stays 1 after the first read and becomes 2 after the second, the frame is
    /// dispatched, and the 6 surplus bytes start the next frame.
    /// </summary>
    private void HandleData(int count)
    {
        if (m_State == 0)
        {
            m_BufferStream = new MemoryStream();
            m_State = 1;
        }

        if (m_State == 1)
        {
            m_BufferStream.Write(m_ClientBuffer, 0, count);
            int Header = sizeof(int);

            if (m_BufferStream.Length >= Header)
            {
                BinaryReader br = new BinaryReader(m_BufferStream);
                // Rewinds to read the length, then seeks back to the end so that later writes
                // append.
                m_BufferStream.Position = 0L;
                m_DataLength = br.ReadInt32() + Header;
                m_BufferStream.Seek(0L, SeekOrigin.End);
                br = null;
                m_State = 2;
            }
        }
        else if (m_State == 2)
        {
            m_BufferStream.Write(m_ClientBuffer, 0, count);
        }

        if (m_State == 2 && m_BufferStream.Length >= m_DataLength)
        {
            // Only materialise the object when someone is listening for received data. A message
            // that cannot be read or handled is skipped, so the next one is read from its start.
            if (DataReceivedEvent != null)
            {
                m_BufferStream.Position = 0L;
                try
                {
                    object data = ReadObject(m_BufferStream);
                    OnDataReceived(data);
                }
                catch (Exception)
                {
                }
            }
            // Moves past this frame whether or not it was read, so a bad frame does not shift the
            // next one.
            m_BufferStream.Position = m_DataLength;
            m_State = 0;

            if (m_BufferStream.Length > m_DataLength)
            {
                // Copies the surplus bytes to the front of m_ClientBuffer and parses them as the
                // start of a new frame; the state is 0 here, so a fresh buffer stream is created.
                HandleData(m_BufferStream.Read(m_ClientBuffer, 0, Convert.ToInt32(m_BufferStream.Length - m_DataLength)));
            }
        }
    }

    #endregion

    #region " Methods "

    private Form m_SyncObj;

    /// <summary>
    /// While a form is set, handlers of all three events run through its Invoke on that form's
    /// thread; with null they run on the raising thread.
    /// </summary>
    public void Synchronize(Form synchronizingObject)
    {
        m_SyncObj = synchronizingObject;
    }

    protected virtual void OnConnectionClosed(string Address)
    {
        if ((ConnectionClosedEvent != null))
        {
            if ((m_SyncObj != null))
                m_SyncObj.Invoke(ConnectionClosedEvent, new object[] { Address });
            else
                ConnectionClosedEvent(Address);
        }
    }

    protected virtual void OnConnectionOpened(string Address)
    {
        if ((ConnectionOpenedEvent != null))
        {
            if ((m_SyncObj != null))
                m_SyncObj.Invoke(ConnectionOpenedEvent, new object[] { Address });
            else
                ConnectionOpenedEvent(Address);
        }
    }

    protected virtual void OnDataReceived(object data)
    {
        if ((DataReceivedEvent != null))
        {
            if ((m_SyncObj != null))
                m_SyncObj.Invoke(DataReceivedEvent, new object[] { data });
            else
                DataReceivedEvent(data);
        }
    }

    /// <summary>
    /// Builds the whole frame in memory so a single write under the lock carries it, which keeps
    /// frames from two senders from interleaving.
    /// </summary>
    private void DoSend(object state)
    {
        lock (m_ClientStream)
        {
            if (!IsConnected)
            {
                return;
            }

            MemoryStream ms = new MemoryStream();
            WriteObject(state, ms);

            try
            {
                ms.WriteTo(m_ClientStream);
            }
            catch (Exception)
            {
                Disconnect();
            }
        }
    }

    public void Send(object data)
    {
        Send(data, false);
    }

    /// <summary>
    /// With sync true the write finishes before the call returns; otherwise it is queued on the
    /// thread pool, and queued sends may go out in a different order from the one they were made
    /// in.
    /// </summary>
    public void Send(object data, bool sync)
    {
        if (sync)
        {
            DoSend(data);
        }
        else
        {
            ThreadPool.QueueUserWorkItem(DoSend, data);
        }
    }

    /// <summary>
    /// A later call finds m_Client null and does nothing, so a handler of the closed event can call
    /// it again.
    /// </summary>
    public void Disconnect()
    {
        if (m_Client != null)
        {
            lock (m_ClientStream)
            {
                m_ClientStream.Close();
                m_Client.Close();
                m_Client = null;
            }
            // Raised outside the lock, after the socket is already closed.
            OnConnectionClosed(m_ClientAddress);
        }
    }

    /// <summary>
    /// Reads only the message type that the connections send; any other type in the stream is
    /// refused before it is made.
    /// </summary>
    private class MessageBinder : SerializationBinder
    {
        /// <summary>
        /// Looks the name up only in the assembly that defines DataMessage and throws for any type
        /// other than DataMessage and its MessageTypes enum, including a name that is not found.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type t = typeof(GALVILIX.DataMessage).Assembly.GetType(typeName);
            if (t != typeof(GALVILIX.DataMessage) && t != typeof(GALVILIX.DataMessage.MessageTypes))
                throw new SerializationException("Unexpected type in message: " + typeName);
            return t;
        }
    }

    #endregion

}
