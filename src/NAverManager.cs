/*
 * Static hub that forwards outgoing string or byte messages to one NAverRequest held in
 * requestManager and hands queued incoming data back to subscribers through delegate chains. Every
 * send and receive method first checks that request. With none, it does nothing. With a non-empty
 * error, it tears the request down, clears the field and reports the error to failHandler.
 * Receiving is polled: a caller must invoke ProcessReceived or CheckBase64String repeatedly, and
 * each call drains the request's queue into successHandler or createSuccessHandler depending on
 * needBytes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NAverManager
{
	/// <summary>
	/// Delegate types for the callback chains; each field below holds a multicast chain built with
	/// Delegate.Combine and stays null while nothing is subscribed.
	/// </summary>
	public delegate void FailHandler(string error);
	public delegate void SuccessHandler(byte[] data);

	public delegate void CreateFailHandler(string error);
	public delegate void CreateSuccessHandler(string requestID);

	private static NAverManager.SuccessHandler successHandler;

	private static NAverManager.CreateSuccessHandler createSuccessHandler;

	private static NAverManager.FailHandler failHandler;

	private static NAverManager.CreateFailHandler createFailHandler = null;

	/// <summary>
	/// The active request that all send and receive calls go through; it is set to null after a
	/// reported error or a close, which turns later calls into no-ops.
	/// </summary>
	private static NAverRequest requestManager;

	/// <summary>
	/// Selects which queue the receive loops drain: true reads byte payloads for successHandler,
	/// false reads strings for createSuccessHandler.
	/// </summary>
	private static bool needBytes;

	/// <summary>
	/// The Add and Remove pairs edit shared chains. AddRecvDataEvent and AddDataHandler both change
	/// successHandler, so subscribing one method through both makes it run twice per payload, and
	/// one Remove call drops only one of those entries.
	/// </summary>
	public static void AddRecvDataEvent(NAverManager.SuccessHandler _sc)
	{
		NAverManager.successHandler = (NAverManager.SuccessHandler)Delegate.Combine(NAverManager.successHandler, _sc);
	}

	public static void RemoveRecvDataEvent(NAverManager.SuccessHandler _sc)
	{
		// Delegate.Remove returns the chain unchanged when the handler is absent, and null when
		// the last one is removed; the null checks before each invoke rely on this.
		NAverManager.successHandler = (NAverManager.SuccessHandler)Delegate.Remove(NAverManager.successHandler, _sc);
	}

	public static void AddCreateResultEvent(NAverManager.CreateSuccessHandler _sc)
	{
		NAverManager.createSuccessHandler = (NAverManager.CreateSuccessHandler)Delegate.Combine(NAverManager.createSuccessHandler, _sc);
	}

	public static void RemoveCreateResultEvent(NAverManager.CreateSuccessHandler _sc)
	{
		NAverManager.createSuccessHandler = (NAverManager.CreateSuccessHandler)Delegate.Remove(NAverManager.createSuccessHandler, _sc);
	}

	public static void AddRecvErrorEvent(NAverManager.FailHandler _sc)
	{
		NAverManager.failHandler = (NAverManager.FailHandler)Delegate.Combine(NAverManager.failHandler, _sc);
	}

	public static void RemoveRecvErrorEvent(NAverManager.FailHandler _sc)
	{
		NAverManager.failHandler = (NAverManager.FailHandler)Delegate.Remove(NAverManager.failHandler, _sc);
	}

	public static void AddCreateErrorEvent(NAverManager.CreateFailHandler _sc)
	{
		NAverManager.createFailHandler = (NAverManager.CreateFailHandler)Delegate.Combine(NAverManager.createFailHandler, _sc);
	}

	public static void RemoveCreateErrorEvent(NAverManager.CreateFailHandler _sc)
	{
		NAverManager.createFailHandler = (NAverManager.CreateFailHandler)Delegate.Remove(NAverManager.createFailHandler, _sc);
	}

	public static void AddDataHandler(NAverManager.SuccessHandler _sc)
	{
		NAverManager.successHandler = (NAverManager.SuccessHandler)Delegate.Combine(NAverManager.successHandler, _sc);
	}

	public static void RemoveDataHandler(NAverManager.SuccessHandler _sc)
	{
		NAverManager.successHandler = (NAverManager.SuccessHandler)Delegate.Remove(NAverManager.successHandler, _sc);
	}

	public static void AddResultHandler(NAverManager.CreateSuccessHandler _sc)
	{
		NAverManager.createSuccessHandler = (NAverManager.CreateSuccessHandler)Delegate.Combine(NAverManager.createSuccessHandler, _sc);
	}

	public static void RemoveResultHandler(NAverManager.CreateSuccessHandler _sc)
	{
		NAverManager.createSuccessHandler = (NAverManager.CreateSuccessHandler)Delegate.Remove(NAverManager.createSuccessHandler, _sc);
	}

	public static void AddErrorHandler(NAverManager.FailHandler _sc)
	{
		NAverManager.failHandler = (NAverManager.FailHandler)Delegate.Combine(NAverManager.failHandler, _sc);
	}

	public static void RemoveErrorHandler(NAverManager.FailHandler _sc)
	{
		NAverManager.failHandler = (NAverManager.FailHandler)Delegate.Remove(NAverManager.failHandler, _sc);
	}

	public static void AddCreateErrorHandler(NAverManager.CreateFailHandler _sc)
	{
		NAverManager.createFailHandler = (NAverManager.CreateFailHandler)Delegate.Combine(NAverManager.createFailHandler, _sc);
	}

	public static void RemoveCreateErrorHandler(NAverManager.CreateFailHandler _sc)
	{
		NAverManager.createFailHandler = (NAverManager.CreateFailHandler)Delegate.Remove(NAverManager.createFailHandler, _sc);
	}

	/// <summary>
	/// Queues a string on the active request after the shared error check; SendString takes the
	/// same steps.
	/// </summary>
	public static void ManagerQueueing(string _sendStr)
	{
		if(NAverManager.requestManager == null)
		{
			return;
		}
		// The error is read before the request is released, and requestManager is cleared before
		// failHandler runs. A handler that calls back into this class therefore finds no request
		// and returns at once. An empty error string counts as no error.
		if(NAverManager.requestManager.error != null && NAverManager.requestManager.error.Length > 0)
		{
			string error = NAverManager.requestManager.error;
			// removeAction runs before the field is cleared because the field is the only handle
			// to the request here.
			NAverManager.requestManager.removeAction();
			NAverManager.requestManager = null;
			if(NAverManager.failHandler != null)
			{
				NAverManager.failHandler(error);
			}
			return;
		}
        NAverManager.requestManager.queueingStrMessage(_sendStr);
	}

	/// <summary>
	/// Byte counterpart of the string overload; SendBytes takes the same steps.
	/// </summary>
	public static void ManagerQueueing(byte[] _sendBytes)
	{
		if(NAverManager.requestManager == null)
		{
			return;
		}
		if(NAverManager.requestManager.error != null && NAverManager.requestManager.error.Length > 0)
		{
			string error = NAverManager.requestManager.error;
			NAverManager.requestManager.removeAction();
			NAverManager.requestManager = null;
			if(NAverManager.failHandler != null)
			{
				NAverManager.failHandler(error);
			}
			return;
		}
		NAverManager.requestManager.queueingByteMessage(_sendBytes);
	}

	public static void SendString(string _sendStr)
	{
		if(NAverManager.requestManager == null)
		{
			return;
		}
		if(NAverManager.requestManager.error != null && NAverManager.requestManager.error.Length > 0)
		{
			string error = NAverManager.requestManager.error;
			NAverManager.requestManager.removeAction();
			NAverManager.requestManager = null;
			if(NAverManager.failHandler != null)
			{
				NAverManager.failHandler(error);
			}
			return;
		}
		NAverManager.requestManager.queueingStrMessage(_sendStr);
	}

	public static void SendBytes(byte[] _sendBytes)
	{
		if(NAverManager.requestManager == null)
		{
			return;
		}
		if(NAverManager.requestManager.error != null && NAverManager.requestManager.error.Length > 0)
		{
			string error = NAverManager.requestManager.error;
			NAverManager.requestManager.removeAction();
			NAverManager.requestManager = null;
			if(NAverManager.failHandler != null)
			{
				NAverManager.failHandler(error);
			}
			return;
		}
		NAverManager.requestManager.queueingByteMessage(_sendBytes);
	}

	/// <summary>
	/// Loops until the dequeue call yields null, so one call delivers a whole backlog. An exception
	/// thrown by a handler leaves the loop early, and the remaining items are not delivered in that
	/// call. ProcessReceived performs the same error check and loop.
	/// </summary>
	public static void CheckBase64String()
	{
		if(NAverManager.requestManager == null)
		{
			return;
		}
		if(NAverManager.requestManager.error != null && NAverManager.requestManager.error.Length > 0)
		{
			string error = NAverManager.requestManager.error;
			NAverManager.requestManager.removeAction();
			NAverManager.requestManager = null;
			if(NAverManager.failHandler != null)
			{
				NAverManager.failHandler(error);
			}
			return;
		}
		for(; ;)
		{
			// needBytes is re-read on each pass, so a handler that changes it switches which queue
			// the rest of the loop drains.
			if(NAverManager.needBytes)
			{
				byte[] data = NAverManager.requestManager.dequeueByte();
				if(data == null)
				{
					break;
				}
				if(NAverManager.successHandler != null)
				{
					NAverManager.successHandler(data);
				}
			}
			else
			{
				string strData = NAverManager.requestManager.dequeueString();
				if(strData == null)
				{
					break;
				}
				if(NAverManager.createSuccessHandler != null)
				{
					NAverManager.createSuccessHandler(strData);
				}
			}
		}
	}

	public static void ProcessReceived()
	{
		if(NAverManager.requestManager == null)
		{
			return;
		}
		if(NAverManager.requestManager.error != null && NAverManager.requestManager.error.Length > 0)
		{
			string error = NAverManager.requestManager.error;
			NAverManager.requestManager.removeAction();
			NAverManager.requestManager = null;
			if(NAverManager.failHandler != null)
			{
				NAverManager.failHandler(error);
			}
			return;
		}
		for(; ;)
		{
			if(NAverManager.needBytes)
			{
				byte[] data = NAverManager.requestManager.dequeueByte();
				if(data == null)
				{
					break;
				}
				if(NAverManager.successHandler != null)
				{
					NAverManager.successHandler(data);
				}
			}
			else
			{
				string strData = NAverManager.requestManager.dequeueString();
				if(strData == null)
				{
					break;
				}
				if(NAverManager.createSuccessHandler != null)
				{
					NAverManager.createSuccessHandler(strData);
				}
			}
		}
	}

	/// <summary>
	/// Releases the request if there is one and clears the field; with no request it only leaves
	/// the field null. Disconnect does the same.
	/// </summary>
	public static void ClosePort()
	{
		if(NAverManager.requestManager != null)
		{
			NAverManager.requestManager.removeAction();
		}
		NAverManager.requestManager = null;
	}

	public static void Disconnect()
	{
		if(NAverManager.requestManager != null)
		{
			NAverManager.requestManager.removeAction();
		}
		NAverManager.requestManager = null;
	}
}
