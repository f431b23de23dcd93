using System.Collections.Generic;

/// <summary>
/// NAverManager's request: the string and byte messages queued on it, taken out in order, and the
/// error that ends it.
/// </summary>
public class NAverRequest
{
	public string error;

	private readonly Queue<string> strMessages = new Queue<string>();

	private readonly Queue<byte[]> byteMessages = new Queue<byte[]>();

	public void queueingStrMessage(string message)
	{
		strMessages.Enqueue(message);
	}

	public void queueingByteMessage(byte[] message)
	{
		byteMessages.Enqueue(message);
	}

	/// <summary>
	/// Null when nothing is queued.
	/// </summary>
	public string dequeueString()
	{
		return strMessages.Count > 0 ? strMessages.Dequeue() : null;
	}

	public byte[] dequeueByte()
	{
		return byteMessages.Count > 0 ? byteMessages.Dequeue() : null;
	}

	/// <summary>
	/// Drops what is still queued.
	/// </summary>
	public void removeAction()
	{
		strMessages.Clear();
		byteMessages.Clear();
	}
}
