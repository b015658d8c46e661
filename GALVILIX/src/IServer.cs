/*
 * Server contract that is handed a client Socket and can be closed.
 */
using System.Net.Sockets;

public interface IServer
{
    void ConnectTo(Socket Client);
    void Close();
}
