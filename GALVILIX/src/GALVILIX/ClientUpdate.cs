using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALVILIX
{
    public class ClientUpdate
    {
        private static Logger PDCLogger;

        private SmartListener PDCListener = new SmartListener(new PDCClientServer());

        // Constructor
        public ClientUpdate(Logger cPDCLogger)
        {
            PDCLogger = cPDCLogger;
            PDCListener.ListenerStoppedEvent += PDCListener_ListenerStopped;
        }

        // The listener ended: stopped, or its port could not be used
        private void PDCListener_ListenerStopped()
        {
            PDCLogger.Log("Client listener stopped.");
        }

        // Start listening for clients on the given port
        public void StartUpdate(int ServerPort)
        {
            PDCListener.ListenOn(ServerPort);
        }

        // Stop listening and close all client connections
        public void StopUpdate()
        {
            PDCListener.Close();
        }

        // Update the LOG window field
        public void UpdateLOGWindow(ref String Msg)
        {
          SendToClients(new DataMessage(DataMessage.MessageTypes.LOGPrinterRaw, Msg));
        }

        // Update the RT window field
        public void UpdateRTWindow(ref String Msg)
        {
          SendToClients(new DataMessage(DataMessage.MessageTypes.RTPrinterRaw, Msg));
        }

        // Update field and values for the LOG window
        public void UpdateLOGFields(ref String[] Fields)
        {
          SendToClients(new DataMessage(DataMessage.MessageTypes.LOGPrinterFields, Fields));
        }

        // Update field and values for the RT window
        public void UpdateRTFields(ref String[] Fields)
        {
          SendToClients(new DataMessage(DataMessage.MessageTypes.RTPrinterFields, Fields));
        }

        // Update logging window
        public void UpdateLoggingWindow(ref String Msg)
        {
          SendToClients(new DataMessage(DataMessage.MessageTypes.LoggingWindow, Msg));
        }

        // Send out message to clients
        public void SendToClients(DataMessage Data)
        {
          System.Collections.ArrayList ServerList = PDCListener.GetServerList();

          // One client that fails does not keep the message from the others
          foreach (PDCClientServer PDCServer in ServerList)
          {
            try
            {
              if (PDCServer.IsConnected)
              {
                PDCServer.Send(Data, true);
              }
            }
            catch (Exception Ex)
            {
              PDCLogger.Log("Exception in SendToClients: " + Ex.Message);
            }
          }
        }

        #region "PDCClientServer"

        public class PDCClientServer : SmartConnection, IServer, IServerFactory
        {

          public PDCClientServer()
          {
            this.ConnectionClosedEvent += PDCClientServer_ConnectionClosed;
            this.ConnectionOpenedEvent += PDCClientServer_ConnectionOpened;
          }

          public void ServerConnect(System.Net.Sockets.Socket client)
          {
             this.ConnectTo(client);
          }

          public void Close()
          {
             this.Disconnect();
             SmartListener.Remove(this);
          }

          public IServer GetServer()
    	  {
    	    return new PDCClientServer();
    	  }

          /// <summary>
          ///   The client disconnected, release the connection
          /// </summary>
          private void PDCClientServer_ConnectionClosed(String Address)
          {
            PDCLogger.Log(string.Format("Client {0} disconnected.", Address));
            Close();
          }

          /// <summary>
          ///   Log a successful client connection
          /// </summary>
          private void PDCClientServer_ConnectionOpened(String Address)
          {
            PDCLogger.Log(string.Format("Client {0} connected.", Address));
          }
        }

        #endregion

    }
}
