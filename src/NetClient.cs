using System;
using System.Net;
using System.Net.Sockets;
using RALREREL;

/// <summary>
/// TCP client under NetMgr. Connect is asynchronous; every event is raised on a socket worker
/// thread, never on the Unity main thread. DataArrived hands over each received chunk as it came
/// off the socket (MsgDecode reassembles packets), and Close raises Disconnected while
/// CloseSliently does not.
/// </summary>
public class NetClient
{
    public event EventHandler<NetSocketConnectedEventArgs> Connected;
    public event EventHandler<NetSockDataArrivalEventArgs> DataArrived;
    public event EventHandler<NetSocketDisconnectedEventArgs> Disconnected;
    public event EventHandler<NetSockErrorReceivedEventArgs> ErrorReceived;
    public event EventHandler<NetSockStateChangedEventArgs> StateChanged;

    // Set by NetMgr once the server accepted the login; the client itself does not read it.
    public bool isLoginSuccess;

    private const int RECEIVE_BUFFER_SIZE = 8192;

    private readonly object sync = new object();
    private Socket socket;
    private SocketState state = SocketState.Unconnected;

    public SocketState State {
        get { return state; }
    }

    /// <summary>
    /// Starts connecting and returns at once. Connected follows on success, ErrorReceived on
    /// failure (the state then goes back to Unconnected). A socket still open is dropped silently.
    /// </summary>
    public void Connect(IPEndPoint endPoint) {
        CloseSliently();
        Socket s = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
        lock (sync) {
            socket = s;
        }
        SetState(SocketState.Connecting);
        try {
            s.BeginConnect(endPoint, OnConnected, s);
        } catch (Exception ex) {
            ConnectFailed(s, ex);
        }
    }

    /// <summary>
    /// Sends one framed packet. A failed send closes the connection and raises Disconnected.
    /// </summary>
    public void Send(byte[] data) {
        Socket s = socket;
        if (s == null) {
            return;
        }
        try {
            lock (s) {
                s.Send(data);
            }
        } catch (Exception ex) {
            CloseSocket(s, ex.Message, true);
        }
    }

    public void Close(string reason) {
        CloseSocket(socket, reason, true);
    }

    public void CloseSliently() {
        CloseSocket(socket, null, false);
    }

    private void OnConnected(IAsyncResult ar) {
        Socket s = (Socket)ar.AsyncState;
        try {
            s.EndConnect(ar);
        } catch (Exception ex) {
            ConnectFailed(s, ex);
            return;
        }
        // Closed while the connect was still pending.
        if (s != socket) {
            s.Close();
            return;
        }
        SetState(SocketState.Connected);
        if (Connected != null) {
            Connected(this, new NetSocketConnectedEventArgs(((IPEndPoint)s.RemoteEndPoint).Address));
        }
        BeginReceive(s, new byte[RECEIVE_BUFFER_SIZE]);
    }

    private void ConnectFailed(Socket s, Exception ex) {
        lock (sync) {
            if (s != socket) {
                return;
            }
            socket = null;
        }
        s.Close();
        SetState(SocketState.Unconnected);
        if (ErrorReceived != null) {
            ErrorReceived(this, new NetSockErrorReceivedEventArgs("Connect", ex));
        }
    }

    private void BeginReceive(Socket s, byte[] buffer) {
        try {
            s.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, ar => OnReceived(s, buffer, ar), null);
        } catch (Exception ex) {
            CloseSocket(s, ex.Message, true);
        }
    }

    private void OnReceived(Socket s, byte[] buffer, IAsyncResult ar) {
        // A receive still pending on a socket that was closed since ends here.
        if (s != socket) {
            return;
        }
        int length;
        try {
            length = s.EndReceive(ar);
        } catch (Exception ex) {
            CloseSocket(s, ex.Message, true);
            return;
        }
        if (length == 0) {
            CloseSocket(s, "Server closed the connection", true);
            return;
        }
        byte[] data = new byte[length];
        Array.Copy(buffer, data, length);
        if (DataArrived != null) {
            DataArrived(this, new NetSockDataArrivalEventArgs(data));
        }
        BeginReceive(s, buffer);
    }

    // Only the first close of a socket has an effect, so a socket error racing a Close raises
    // Disconnected once.
    private void CloseSocket(Socket s, string reason, bool notify) {
        lock (sync) {
            if (s == null || s != socket) {
                return;
            }
            socket = null;
        }
        SetState(SocketState.Closing);
        try {
            s.Shutdown(SocketShutdown.Both);
        } catch (Exception) {
        }
        s.Close();
        SetState(SocketState.Unconnected);
        if (notify && Disconnected != null) {
            Disconnected(this, new NetSocketDisconnectedEventArgs(reason));
        }
    }

    private void SetState(SocketState newState) {
        SocketState prevState = state;
        state = newState;
        if (StateChanged != null) {
            StateChanged(this, new NetSockStateChangedEventArgs(newState, prevState));
        }
    }
}
