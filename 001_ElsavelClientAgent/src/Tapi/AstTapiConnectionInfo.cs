using System;
using System.Net.Sockets;
using System.Text;

namespace Elsavel.Client.Agent.Tapi
{
  /// <summary>
  ///  AstTapi Connection Class.
  /// </summary>
  internal class AstTapiConnectionInfo
  {
    /// <summary>
    /// Connection id.
    /// </summary>
    public string _id;

    /// <summary>
    /// Cache Data Received.
    /// </summary>
    private string _receivedData;

    /// <summary>
    /// Listener connection.
    /// </summary>
    public TcpClient _connection;

    /// <summary>
    /// Unique id.
    /// </summary>
    public int _uniqueId = 99;

    /// <summary>
    /// Save connection object.
    /// </summary>
    public AstTapiConnectionInfo(string id, TcpClient connection)
    {
      _id = id;
      _receivedData = String.Empty;
      _connection = connection;
    }

    /// <summary>
    /// Save packets received.
    /// </summary>
    public void AppendReceivedData(byte[] data, int offset, int count)
    {
      // Bytes are decoded as ASCII, so values above 127 become '?'. Chunks are appended, so a
      // command split across reads is rebuilt here.
      _receivedData += Encoding.ASCII.GetString(data, offset, count);
    }

    /// <summary>
    /// Get received command data.
    /// </summary>
    public string GetReceivedCommand()
    {
      // A command ends at a blank line ("\r\n\r\n"). Until that arrives, null is returned and the
      // buffer is kept. For example, "A\r\n\r\nB" returns "A" and keeps "B". Call this repeatedly
      // to drain several buffered commands.
      int index = _receivedData.IndexOf("\r\n\r\n");
      if (index == -1) return null;
      string command = _receivedData.Substring(0, index);
      _receivedData = _receivedData.Substring(index + 4);
      return command;
    }

    /// <summary>
    /// Create unique id for each connection.
    /// </summary>
    public int CreateUniqueId()
    {
      // The counter starts at 99 and is pre-incremented, so the first id handed out is 100.
      return ++_uniqueId;
    }

    /// <summary>
    /// Return the connection property.
    /// </summary>
    public string Id
    {
      get
      {
        return _id;
      }
    }

    /// <summary>
    /// Return the unique id property.
    /// </summary>
    public int UniqueId
    {
      get
      {
        return _uniqueId;
      }
    }

    /// <summary>
    /// Return the connection.
    /// </summary>
    public TcpClient Connection
    {
      get
      {
        return _connection;
      }
    }
  } // class AstTapiConnectionInfo
} // namespace Elsavel.Client.Agent.Tapi
