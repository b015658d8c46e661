/*
 * Accepts TCP clients on one port on a dedicated thread and hands each accepted socket to a new
 * connection object made by the IServerFactory. Connections are kept in a static, synchronized
 * list shared by every listener instance, and a connection leaves that list through Remove when it
 * closes. ListenOn starts the thread. Close signals the thread through a wake-up event, waits
 * briefly for it, and then closes every connection in the list. ListenerStoppedEvent is raised
 * from the listener thread whenever that thread ends.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

public class SmartListener
{
    #region " Events "

    public event ListenerStartedEventHandler ListenerStartedEvent;

    public event ListenerStoppedEventHandler ListenerStoppedEvent;

    public delegate void ListenerStartedEventHandler();

    public delegate void ListenerStoppedEventHandler();

    #endregion

    #region " Variables "

    private IServerFactory m_Factory;
    private int m_Port;
    private Thread m_ListenThread;

    private IPEndPoint m_IPEndPoint;
    private Socket m_IPServer;

    /// <summary>
    /// Close sets both: the flag tells DoListen to return and the event wakes its wait.
    /// </summary>
    private bool m_bShutDown;
    private ManualResetEvent m_hWakeUpEvt;

    /// <summary>
    /// Static, so one list holds the connections of every listener in the process.
    /// </summary>
    private static ArrayList _Servers;

    #endregion

    #region " New "

    static SmartListener()
    {
        _Servers = ArrayList.Synchronized(new ArrayList());
    }

    public SmartListener(IServerFactory serverFactory)
    {
        m_bShutDown = false;
        m_hWakeUpEvt = new ManualResetEvent(false);
        m_Factory = serverFactory;
    }

    #endregion

    #region " Public Methods "

    public ArrayList GetServerList()
    {
        lock (_Servers)
        {
            // Returns a shallow copy, so callers can iterate while connections are added or
            // removed.
            return (ArrayList)_Servers.Clone();
        }
    }

    public void ListenOn(int port)
    {
        if (m_ListenThread != null)
        {
            // Restarting closes the running listener first, which also closes every connection in
            // the shared list.
            Close();
        }
        m_hWakeUpEvt.Reset();
        m_bShutDown = false;
        m_Port = port;
        m_IPEndPoint = new IPEndPoint(IPAddress.Any, port);
        // The socket is created here but bound on the listener thread, so a port already in use is
        // reported only through ListenerStoppedEvent.
        m_IPServer = new Socket(m_IPEndPoint.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
        m_ListenThread = new Thread(new ThreadStart(DoListen));
        m_ListenThread.Start();
    }

    public void Close()
    {
        m_bShutDown = true;
        m_hWakeUpEvt.Set();

        if ((m_ListenThread != null) && m_ListenThread.IsAlive)
        {
            // Waits up to three seconds, then drops the reference whether or not the thread has
            // ended.
            m_ListenThread.Join(3000);
            m_ListenThread = null;
        }

        lock (_Servers)
        {
            // Relies on each IServer.Close calling Remove; a server that stayed in the list would
            // keep this loop running.
            while (_Servers.Count > 0)
            {
                IServer svr = (IServer)_Servers[0];
                svr.Close();
            }
        }
    }

    private void DoListen()
    {
        try
        {
            // Raised before Bind, so it fires even when the port cannot be bound.
            if (ListenerStartedEvent != null)
            {
                ListenerStartedEvent();
            }

            Thread.CurrentThread.Name = "SmartListener:" + m_Port;
            m_IPServer.Bind(m_IPEndPoint);
            // Passes the numeric value of SocketOptionName.MaxConnections as the backlog.
            m_IPServer.Listen(Convert.ToInt32(SocketOptionName.MaxConnections));

            // Use the AsyncResult to asynchronously accept the connection and perform a WaitAny(), so that we can use a waithandle to break out this loop
            while (true)
            {

                IAsyncResult AsyncResult = m_IPServer.BeginAccept(null, null);

                // Index 0 is the pending accept and index 1 is the wake-up event.
                WaitHandle[] waiter = new WaitHandle[] { AsyncResult.AsyncWaitHandle, m_hWakeUpEvt };
                int WaitResult;

                // Will wait for either of the two events. Once a client has connected it signals AsyncResult.AsyncWaitHandle
                do
                {
                    WaitResult = WaitHandle.WaitAny(waiter);

                    if (m_bShutDown)
                    {
                        return;
                    }

                } while (WaitResult != 0);

                Socket peer = m_IPServer.EndAccept(AsyncResult);
                IServer svr = m_Factory.GetServer();
                try
                {
                    svr.ConnectTo(peer);
                }
                catch (Exception)
                {
                    // A peer that fails while it is being connected is dropped; the listener goes on.
                    peer.Close();
                    continue;
                }

                lock (_Servers)
                {
                    // Only a connection that attached without error joins the list.
                    _Servers.Add(svr);
                }
            }
        }
        catch (Exception)
        {
            // A port in use or a failed accept ends this thread, not the process; the
            // ListenerStoppedEvent below tells of it.
        }
        finally
        {
            // Closing the listening socket also ends an accept still pending from the last loop.
            if (m_IPServer != null)
            {
                m_IPServer.Close();
            }

            if (ListenerStoppedEvent != null)
            {
                ListenerStoppedEvent();
            }
        }
    }

    /// <summary>
    /// Called by a connection as it closes; removing one that is not in the list does nothing.
    /// </summary>
    public static void Remove(IServer svr)
    {
        lock (_Servers)
        {
            _Servers.Remove(svr);
        }
    }

    #endregion

}
