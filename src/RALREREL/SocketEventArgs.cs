using System;
using System.Net;
using System.Net.Sockets;


namespace RALREREL
{
    /// <summary>
    /// SockConnectedEventArgs
    /// Encapsulates the event that occurs after a connection established
    /// </summary>
    public class NetSocketConnectedEventArgs : EventArgs
    {
        public NetSocketConnectedEventArgs(IPAddress ip)
        {
            this.SourceIP = ip;
        }

        /// <summary>
        /// Public field that any handler can reassign after construction.
        /// </summary>
        public IPAddress SourceIP;
    }

    /// <summary>
    /// SockDisconnectedEventArgs
    /// Encapsulates the event that occurs after a connection closed
    /// </summary>
    public class NetSocketDisconnectedEventArgs : EventArgs
    {
        public NetSocketDisconnectedEventArgs(string reason)
        {
            this.Reason = reason;
        }

        /// <summary>
        /// Free text with no enforced format.
        /// </summary>
        public string Reason;
    }

    /// <summary>
    /// SockStateChangedEventArgs
    /// Encapsulates the event arising when the connection state has changed
    /// </summary>
    public class NetSockStateChangedEventArgs : EventArgs
    {
        public NetSockStateChangedEventArgs(SocketState newState, SocketState prevState)
        {
            this.NewState = newState;
            this.PrevState = prevState;
        }

        /// <summary>
        /// Both states travel together, so a handler can react to the transition and not only to
        /// the result.
        /// </summary>
        public SocketState NewState;
        public SocketState PrevState;
    }

    /// <summary>
    /// SockDataArrivalEventArgs
    /// Encapsulates the event arising when the work thread receives data
    /// </summary>
    public class NetSockDataArrivalEventArgs : EventArgs
    {
        public NetSockDataArrivalEventArgs(byte[] data)
        {
            // Holds the caller's array itself, so a handler that changes its bytes changes what
            // later handlers see.
            this.Data = data;
        }

        public byte[] Data;
    }

    /// <summary>
    /// SockErrorReceivedEventArgs
    /// Encapsulates the event arising when error occurs, check Exception and Function
    /// </summary>
    public class NetSockErrorReceivedEventArgs : EventArgs
    {
        public NetSockErrorReceivedEventArgs(string function, Exception ex)
        {
            this.Function = function;
            this.Exception = ex;
        }
        /// <summary>
        /// Function names where the failure arose, and Exception carries the cause.
        /// </summary>
        public string Function;
        public Exception Exception;
    }

    /// <summary>
    /// SockConnReqEventArgs
    /// Connection request, server side use only
    /// </summary>
    public class NetSockConnectionRequestEventArgs : EventArgs
    {
        public NetSockConnectionRequestEventArgs(Socket client)
        {
            this.Client = client;
        }

        /// <summary>
        /// The socket accepted for this request on the server side.
        /// </summary>
        public Socket Client;
    }

}
