/// <summary>
/// The state of NetManager's link to the server.
/// </summary>
public enum ConnectStatus
{
	enConnectStatus_DisConnected,
	enConnectStatus_Connecting,
	enConnectStatus_Connected
}
