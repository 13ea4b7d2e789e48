using System;
using System.Net.Sockets;

/// <summary>
/// Probes the connection with a TCP connect to _IP:_port. The setting DOMINOES_PROBE (host:port,
/// default 127.0.0.1:8080) points the probe at this machine instead of the address that the
/// caller names.
/// </summary>
public class ConnectivityTest {

	public string _IP;
	public int _port;

	public bool CheckConnectionViaTCPSocket () {
		string[] probe = (Environment.GetEnvironmentVariable ("DOMINOES_PROBE") ?? "127.0.0.1:8080").Split (':');
		try {
			using (TcpClient client = new TcpClient ()) {
				return client.ConnectAsync (probe [0], int.Parse (probe [1])).Wait (1000) && client.Connected;
			}
		} catch (Exception) {
			return false;
		}
	}
}
