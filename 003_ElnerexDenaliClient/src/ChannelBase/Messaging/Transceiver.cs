/*
 * Queues messages and dispatches them from a worker thread onto a fixed pool of protocols, one
 * message per protocol, with at most one message in flight per affinity other than -1. The queue,
 * the protocol slots, the busy-affinity table and the state are guarded by locking this. The
 * thread sleeps in Monitor.Wait until SetStateReady or SetStateDisposing pulses it. Begin
 * enqueues, Run assigns and starts messages, AsyncCallback and EndMessage free the protocol and
 * choose the next state, and Dispose stops the thread before disposing the protocols.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Xml.XPath;
using Microsoft.Web.Services3;

namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
	class Transceiver<ProtocolT> where ProtocolT : IProtocol, new()
	{
		#region // ProtocolState structure
		/// <summary>
		/// int.MaxValue marks a free protocol; any other value is the affinity of the message it
		/// runs. Because this is a struct, Run and EndMessage change it in place through the array
		/// element.
		/// </summary>
		struct ProtocolState
		{
			public IProtocol Protocol;
			int _affinity;

			public ProtocolState(IProtocol protocol)
			{
				Protocol = protocol;
				_affinity = int.MaxValue;
			}

			public bool IsProcessing()
			{
				return _affinity != int.MaxValue;
			}

			public void StartProcessing(int affinity)
			{
				_affinity = affinity;
			}

			public void StopProcessing()
			{
				_affinity = int.MaxValue;
			}
		}
		#endregion

		#region // State enumeration
		enum State
		{
			Idle,
			Ready,
			Processing,
			Paused,
			Disposing,
			Failed
		}
		#endregion

		private LinkedList<Message> _messages = new LinkedList<Message>();
		private ProtocolState[] _protocolStates;
		/// <summary>
		/// Keyed by the affinity of each message in flight; only the keys are read, to hold back
		/// other messages with the same affinity.
		/// </summary>
		private Dictionary<int, ProtocolState> _busyAffinities;
		private bool _disposeRequested;
		private bool _pauseRequested;
		private State _state;
		private Thread _thread;
		private string _label;

		public Transceiver(IProtocolManager protocolManager, int protocolCount, string label)
		{
			_label = label;
			_protocolStates = new ProtocolState[protocolCount];
			_busyAffinities = new Dictionary<int, ProtocolState>(16);
			for (int protocolIndex = 0; protocolIndex < protocolCount; ++protocolIndex)
			{
				IProtocol protocol = new ProtocolT();
				protocolManager.InitializeProtocol(protocol);
				protocol.Init(protocolIndex, label);
				_protocolStates[protocolIndex] = new ProtocolState(protocol);
			}
			// The first pass of Run skips the wait, finds the default Idle state unless Begin
			// already ran, and then waits.
			_thread = new Thread(Run);
			_thread.Start();
		}

		public void Dispose(StopUrgency urgency)
		{
			lock (this)
			{
				_disposeRequested = true;
				SetStateDisposing();
			}
			// Join returns only after Run leaves its loop, so no new request is started on a
			// protocol once disposal begins.
			_thread.Join();
			for (int index = 0; index < _protocolStates.Length; ++index)
			{
				_protocolStates[index].Protocol.Dispose(urgency);
			}
		}

		void Run()
		{
			List<Message> messagesToBegin = new List<Message>();
			bool runOnce = true;
			while (true)
			{
				lock (this)
				{
					if (_disposeRequested)
					{
						break;
					}

					// The first pass skips the wait. So does a pass after a dispatch in which the
					// state left Processing, because a Pulse sent while this thread was not
					// waiting is lost.
					if (runOnce)
					{
						runOnce = false;
					}
					else if (_state != State.Ready && _state != State.Disposing)
					{
						Monitor.Wait(this);
					}

					DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "Protocols", delegate()
					{
						string logString = _label + " Wake";
						return LogFormatter.LogWithDescription(LogLevel.LogDebug, logString, "Protocols", logString);
					});

					if (_state == State.Ready)
					{
						DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "Protocols", delegate()
						{
							return LogFormatter.LogWithDescription(LogLevel.LogDebug, _label + " Run", "Protocols", _label + " Run");
						});

						// Each free protocol takes the first queued message whose affinity is not
						// busy. For example, with two free protocols and a queue of A(5), B(5),
						// C(-1), protocol 0 takes A and marks 5 busy. Protocol 1 then skips B and
						// takes C, and B stays queued until A ends.
						for (int protocolIndex = 0; protocolIndex < _protocolStates.Length; ++protocolIndex)
						{
							if (!_protocolStates[protocolIndex].IsProcessing())
							{
								foreach (Message message in _messages)
								{
									bool affinityIsBusy = false;
									if (message.Affinity != -1 && _busyAffinities.ContainsKey(message.Affinity))
									{
										affinityIsBusy = true;
									}
									if (!affinityIsBusy)
									{
										_messages.Remove(message);

										// add message to dispatch list
										message.AssignProtocol(_protocolStates[protocolIndex].Protocol);
										messagesToBegin.Add(message);

										// mark protocol as busy:
										_protocolStates[protocolIndex].StartProcessing(message.Affinity);
										_busyAffinities[message.Affinity] = _protocolStates[protocolIndex];
										break;
									}
								}
							}
							if (_messages.Count == 0)
							{
								break;
							}
						}
						// The state becomes Processing even when nothing could be dispatched;
						// Ready comes back through Begin, Resume or EndMessage.
						SetStateProcessing();
					}
					else if (_state == State.Disposing)
					{
						break;
					}
					else
					{
						continue;
					}
				}

				// Requests start after the lock is released, so Begin and completion callbacks on
				// other threads are not held up meanwhile.
				foreach (Message nextMessage in messagesToBegin)
				{
					DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "Protocols", delegate()
					{
						string logString = String.Format("{0} playing message {1}/{2}, {3} messages queued",
						                                 nextMessage.Protocol.Label, nextMessage.Id, nextMessage.Affinity,
						                                 _messages.Count);
						return LogFormatter.LogWithDescription(LogLevel.LogDebug, logString, "Protocols", logString);
					});

					nextMessage.Protocol.Begin(nextMessage, AsyncCallback, nextMessage);

					// A message that failed while starting is ended at once without replay, which
					// moves the transceiver to Failed unless a dispose is pending.
					if (nextMessage.ReadWriteException != null)
					{
						EndMessage(nextMessage, null);
					}

					// If a completion changed the state while requests were being started, the
					// next pass skips the wait so that change is handled.
					if (!runOnce)
					{
						runOnce = _state != State.Processing;
					}
				}
				messagesToBegin.Clear();
			}
		}

		public void Pause()
		{
			lock (this)
			{
				if (_state == State.Idle)
				{
					// an idle transceiver is suspended at once
					SetStatePaused();
				}
				else
				{
					// otherwise, flag to pause after current requests complete
					_pauseRequested = true;
				}
			}
		}

		public void Resume()
		{
			lock (this)
			{
				if (_state == State.Paused)
				{
					if (_messages.Count != 0)
					{
						SetStateReady();
					}
					else
					{
						SetStateIdle();
					}
				}
				else if (_pauseRequested)
				{
					_pauseRequested = false;
				}
			}
		}

		public void Begin(Message message)
		{
			lock (this)
			{
				_messages.AddLast(message);
				// While a pause is pending or in effect the message waits for Resume.
				if (!_pauseRequested && _state != State.Paused)
				{
					SetStateReady();
				}
			}
		}

		public static Message End(IAsyncResult asyncResult)
		{
			// The IAsyncResult must be the Message passed to Begin, or the cast throws; the result
			// comes from the protocol assigned at dispatch.
			Message message = (Message)asyncResult;
			Message result = message.Protocol.End(message);
			return result;
		}

		public static void ResetAfterException(IAsyncResult asyncResult)
		{
			Message message = (Message)asyncResult;
			WebServicesClientProtocol protocol = message.Protocol as WebServicesClientProtocol;
			if (protocol != null)
			{
				protocol.Abort();
			}
		}

		void EndMessage(Message currentMessage, Message replayMessage)
		{
			bool messageReplayed = false;

			lock (this)
			{
				// terminate association
				bool processingBusy = false;
				for (int protocolIndex = 0; protocolIndex < _protocolStates.Length; ++protocolIndex)
				{
					if (_protocolStates[protocolIndex].Protocol == currentMessage.Protocol)
					{
						_protocolStates[protocolIndex].StopProcessing();
						_busyAffinities.Remove(currentMessage.Affinity);
						break;
					}
				}
				for (int protocolIndex = 0; protocolIndex < _protocolStates.Length; ++protocolIndex)
				{
					if (_protocolStates[protocolIndex].IsProcessing())
					{
						processingBusy = true;
						break;
					}
				}

				// state transition
				if (_state == State.Failed || currentMessage.ReadWriteException != null)
				{
					// transition to failed state overrides everything
					// unless we are disposing.
					if (_disposeRequested)
					{
						if (!processingBusy)
						{
							_disposeRequested = false;
							SetStateDisposing();
						}
					}
					else if (_state != State.Failed)
					{
						SetStateFailed();
					}
				}
				else if (replayMessage != null)
				{
					// we don't want to transition state when its failed.
					if (_disposeRequested)
					{
						if (!processingBusy)
						{
							_disposeRequested = false;
							SetStateDisposing();
						}
					}
					else
					{
						_messages.AddFirst(replayMessage);
						if (!_pauseRequested && _state != State.Paused)
						{
							SetStateReady();
						}
						else if (_pauseRequested && !processingBusy)
						{
							_pauseRequested = false;
							SetStatePaused();
						}
						messageReplayed = true;
					}
				}
				else
				{
					// normal message completion
					if (_pauseRequested)
					{
						if (!processingBusy)
						{
							_pauseRequested = false;
							SetStatePaused();
						}
					}
					else
					{
						// With nothing queued the state goes Idle, or Disposing when a dispose is
						// pending and no protocol is busy; with messages left it is Ready again.
						if (_messages.Count == 0)
						{
							if (_disposeRequested)
							{
								if (!processingBusy)
								{
									_disposeRequested = false;
									SetStateDisposing();
								}
							}
							else
							{
								SetStateIdle();
							}
						}
						else
						{
							SetStateReady();
						}
					}
				}

				if (!messageReplayed)
				{
					DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "Protocols", delegate()
					{
						string logString = String.Format("{0} finished message {1}", currentMessage.Protocol.Label, currentMessage.Id);
						return LogFormatter.LogWithDescription(LogLevel.LogDebug, logString, "Protocols", logString);
					});
				}
				else
				{
					DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "Protocols", delegate()
					{
						string logString = String.Format("{0} failed; replaying message {1}", currentMessage.Protocol.Label, currentMessage.Id);
						return LogFormatter.LogWithDescription(LogLevel.LogDebug, logString, "Protocols", logString);
					});
				}
			}

			// A replayed message is back in the queue and must stay alive; every other message is
			// disposed after the lock is released.
			if (!messageReplayed)
			{
				currentMessage.Dispose();
			}
		}

		void AsyncCallback(IAsyncResult asyncResult)
		{
			Message message = (Message)asyncResult.AsyncState;
			Message replayMessage = null;
			message.InnerAsyncResult = asyncResult;
			// While a dispose is requested, the completion is dropped: the protocol slot is not
			// freed and the message is not disposed.
			if (!_disposeRequested)
			{
				try
				{
					if (message.AsyncCallback != null)
					{
						// Any exception from the caller's callback replays the message unless a
						// dispose is pending; the replay count is kept on the message and is not
						// checked here.
						message.AsyncCallback(message);
					}
				}
				catch
				{
					// replay the message (when its not being disposed)
					lock (this)
					{
						if (!_disposeRequested)
						{
							message.IncrementReplayCounter();
							replayMessage = message;
						}
					}
				}
				EndMessage(message, replayMessage);
			}
		}

		void SetStateIdle()
		{
			_state = State.Idle;
		}

		/// <summary>
		/// Callers hold the lock on this, which Monitor.Pulse requires; the pulse wakes Run from
		/// its wait.
		/// </summary>
		void SetStateReady()
		{
			_state = State.Ready;
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "Protocols", delegate()
			{
				return LogFormatter.LogWithDescription(LogLevel.LogDebug, _label + " Set State Ready", "Protocols", _label + " Set State Ready");
			});
			Monitor.Pulse(this);
		}

		void SetStateProcessing()
		{
			_state = State.Processing;
		}

		void SetStatePaused()
		{
			_state = State.Paused;
		}

		void SetStateDisposing()
		{
			_state = State.Disposing;
			Monitor.Pulse(this);
		}

		void SetStateFailed()
		{
			_state = State.Failed;
		}
	}
}
