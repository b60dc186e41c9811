/*
 * Runs message documents through compiled XSLT stylesheets, outbound to produce channel output and
 * inbound to turn received content back into documents, handing the stylesheets a context object
 * and parameters through an XsltArgumentList. WriteMessage has WriteMessageInternal build the
 * outbound stream once per ChannelMessage, then replays that stream into the caller's writer on
 * every call. ReadMessage runs the inbound stylesheet and forwards either its fresh output or the
 * contents of the cached file, and in the cached case rebuilds the model from those bytes. The
 * shared state is _dataModel: ResetModel replaces it and raises its version, and WriteMessage
 * compares that version with the one a message recorded to choose ignoreMessage. Instance work
 * locks on this, while the three compiled stylesheets are static, compiled lazily, each under its
 * own guard.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using System.Text;
using System.Reflection;
using Elnerex.Denali.Client.ContextBase;
using Elnerex.Denali.Client.Xml;
using Elnerex.Denali.Client.Xml.Schema;
using Elnerex.Denali.Client.ChannelBase.Messaging;

namespace Elnerex.Denali.Client.ChannelBase
{
	/// <summary>
	/// Abstract; subclasses can override the three transformation properties and the context
	/// factory methods to supply their own stylesheets and contexts.
	/// </summary>
	internal abstract class TransformationChannel : Channel
	{
		/// <summary>
		/// Extension objects and parameters are registered under these URIs, so a stylesheet sees
		/// them only if it declares the same namespace URIs.
		/// </summary>
		public const string BaseNamespaceUri = "http://schemas.elnerex.com/Denali/Base/2006";
		public const string InboundBaseNamespaceUri = "http://schemas.elnerex.com/Denali/InboundBase/2006";
		public const string OutboundBaseNamespaceUri = "http://schemas.elnerex.com/Denali/OutboundBase/2006";
		public const string ReorderNamespaceUri = "http://schemas.elnerex.com/Denali/Reorder/2009";

		/// <summary>
		/// Parameter local names; the namespace each one is added under differs by call site, e.g.
		/// SId goes under OutboundBase on the outbound path and under InboundBase on the inbound
		/// path.
		/// </summary>
		public const string LastTNumParameterName = "LastTNum";
		public const string SIdParameterName = "SId";
		public const string LinkIdParameterName = "LinkId";
		public const string ParentIdParameterName = "ParentId";
		public const string ParentSIdParameterName = "ParentSId";
		public const string WithLinkParameterName = "WithLink";
		public const string ProgressiveLoadingParameterName = "ProgressiveLoading";
		public const string SkipTNumParameterName = "SkipTNum";
		public const string IgnoreMessageParameterName = "IgnoreMessage";
		public const string MutedParameterName = "Muted";
		public const string RootIdParameterName = "RootId";
		public const string SpaceIdParameterName = "CurrentSpaceId";
		public const string CurrentUserIdParameterName = "CurrentUserId";
		public const string InheritIdParameterName = "InheritId";
		public const string InheritSIdParameterName = "InheritSId";
		public const string MakeDocumentNewParameterName = "MakeDocumentNew";

		public const string MaximalDescriptionLengthParameterName = "MaximalDescriptionLength";
		/// <summary>
		/// Passed as the value of the MaximalDescriptionLength parameter to every outbound
		/// transformation.
		/// </summary>
		public const int MaximalDescriptionLength = 64;

		/// <summary>
		/// Backs RevertHappened; ReadMessage sets it to true when the inbound context reports a
		/// revert, and only the property setter can clear it.
		/// </summary>
		private bool _revertHappened;
		/// <summary>
		/// Replaced wholesale by ResetModel; TestCache swaps it out temporarily and puts the
		/// previous instance back.
		/// </summary>
		private Model _dataModel;
		private SchemaCache _schemaCache;
		
		public TransformationChannel(IChannelManager manager, IChannelHost host, IContinueRetrieveChannelHost continueRetrieveHost, SchemaCache schemaCache)
			: base(manager, host, continueRetrieveHost)
		{
			_schemaCache = schemaCache;
			// _schemaCache must already be set because ResetModel hands it to the new Model; with
			// no previous model the version starts at 0.
			ResetModel();
		}

		#region Methods (Outbound)
		/// <summary>
		/// Expects asyncResult to be a ChannelMessage; any other IAsyncResult makes the cast throw.
		/// </summary>
		public override void WriteMessage(
			IAsyncResult asyncResult,
			XPathDocument messageDocument,
			XsltArgumentList argumentList,
			XmlWriter messageWriter)
		{
			ChannelMessage channelMessage = ((ChannelMessage) asyncResult);

			// The transformation runs only on the first write or when no stream exists; later
			// calls replay the stored bytes. ignoreMessage is true when the model was reset after
			// the message was created, e.g. the message recorded version 2 and the model is now at
			// 3.
			if (!channelMessage.MessageAlreadyPlayed || channelMessage.MessageStream == null)
			{
				channelMessage.MessageStream = WriteMessageInternal(
					channelMessage, messageDocument, argumentList, ModelVersion != channelMessage.ChannelModelVersion);

				channelMessage.MessageAlreadyPlayed = true;
			}
			
			XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
			// Fragment conformance is needed because the stored output can hold several top-level
			// elements followed by the appended hash text.
			xmlReaderSettings.ConformanceLevel = ConformanceLevel.Fragment;
			
			// WriteMessageInternal and earlier replays leave the position at the end, so the
			// stream is rewound before each replay.
			channelMessage.MessageStream.Seek(0, SeekOrigin.Begin);
			
			BinaryInjectionDenaliXmlWriter writer = new BinaryInjectionDenaliXmlWriter(messageWriter);
			using (XmlReader reader = XmlReader.Create(
				channelMessage.MessageStream,
				xmlReaderSettings))
			{
				// Copies each top-level element in turn through the injection writer; WriteNode
				// moves past the element, and the loop stops at the first content node that is not
				// an element or at end of stream.
				while (reader.MoveToContent() == XmlNodeType.Element)
				{
					writer.WriteNode(reader, false);
				}
			}
		}

		/// <summary>
		/// The same context is registered under both the base and outbound namespaces so stylesheet
		/// functions under either prefix reach one object. Guids are passed as Base64 of their
		/// bytes. XsltArgumentList.AddParam throws on a duplicate name and namespace, so a
		/// caller-supplied list must not already hold these parameters.
		/// </summary>
		private void BuildOutboundArgumentList(XsltArgumentList argumentList, OutboundContext context, ChannelAsyncResult channelAsyncResult, bool ignoreMessage)
		{
			argumentList.AddExtensionObject(BaseNamespaceUri, context);
			argumentList.AddExtensionObject(OutboundBaseNamespaceUri, context);

			argumentList.AddParam(MaximalDescriptionLengthParameterName, OutboundBaseNamespaceUri, MaximalDescriptionLength);
			argumentList.AddParam(IgnoreMessageParameterName, OutboundBaseNamespaceUri, ignoreMessage);
			argumentList.AddParam(MutedParameterName, OutboundBaseNamespaceUri, Muted);
			
			// RootId comes from the channel's ObjectId property, not from the object id chosen in
			// WriteMessageInternal.
			argumentList.AddParam(RootIdParameterName, BaseNamespaceUri, Convert.ToBase64String(ObjectId.ToByteArray()));
			argumentList.AddParam(CurrentUserIdParameterName, BaseNamespaceUri, Manager.CurrentUserId);

			// SId is added only when the manager is attached to a space; otherwise the stylesheet
			// sees its own default.
			if(Manager.IsAttachedToSpace)
			{
				argumentList.AddParam(
					SIdParameterName,
					OutboundBaseNamespaceUri,
					Manager.SpaceId.ToString());
			}

			argumentList.AddParam(
				LastTNumParameterName,
				OutboundBaseNamespaceUri,
				KnownTransactionNumber.ToString());

			// The four link parameters are added together and only when the request carries a
			// link.
			if(channelAsyncResult.WithLink)
			{
				argumentList.AddParam(
					WithLinkParameterName,
					OutboundBaseNamespaceUri,
					true);

				argumentList.AddParam(
					LinkIdParameterName,
					OutboundBaseNamespaceUri,
					Convert.ToBase64String(channelAsyncResult.LinkId.ToByteArray()));

				argumentList.AddParam(
					ParentIdParameterName,
					OutboundBaseNamespaceUri,
					Convert.ToBase64String(channelAsyncResult.ParentId.ToByteArray()));

				argumentList.AddParam(
					ParentSIdParameterName,
					OutboundBaseNamespaceUri,
					channelAsyncResult.ParentSpaceId);
			}

			if (channelAsyncResult.IsProgressiveLoadingEnabled())
			{
				argumentList.AddParam(
					ProgressiveLoadingParameterName,
					BaseNamespaceUri,
					true);
			}
			
			// SkipTNum is the inverse of EchoesRequired: true when echoes are not required.
			argumentList.AddParam(
				SkipTNumParameterName,
				OutboundBaseNamespaceUri,
				!Manager.EchoesRequired);
		}

		/// <summary>
		/// Expects asyncResult.AsyncState to be a ChannelAsyncResult. Returns the new stream
		/// positioned at its end; WriteMessage rewinds it before reading.
		/// </summary>
		internal MemoryStream WriteMessageInternal(
			IAsyncResult asyncResult,
			XPathDocument messageDocument,
			XsltArgumentList xsltArgv,
			bool ignoreMessage)
		{
			lock (this)
			{
				ChannelAsyncResult channelAsyncResult = (ChannelAsyncResult) asyncResult.AsyncState;
				
				// An empty object id on the request falls back to the channel's own ObjectId.
				Guid objectId = channelAsyncResult.ObjectId.Equals(Guid.Empty) ? ObjectId : channelAsyncResult.ObjectId;
				InitializeObjectId(objectId);

				XsltArgumentList argumentList = xsltArgv;

				MemoryStream messageStream = new MemoryStream();

				// A null argument list is replaced by a fresh one so BuildOutboundArgumentList
				// always has a target.
				if (argumentList == null)
				{
					argumentList = new XsltArgumentList();
				}

				// The context lives only for this transformation and is disposed when the using
				// block ends.
				using (OutboundContext context = CreateOutboundContext(objectId, new ChannelMode[] { channelAsyncResult.Mode }))
				{
					BuildOutboundArgumentList(argumentList, context, channelAsyncResult, ignoreMessage);

					// Set up the writer
					XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
					xmlWriterSettings.OmitXmlDeclaration = true;
					xmlWriterSettings.ConformanceLevel = ConformanceLevel.Auto;

					XmlWriter messageWriter = XmlWriter.Create(messageStream, xmlWriterSettings);
					// The same id is logged on the start and end entries so the two can be paired;
					// the lambdas defer formatting to the log writer.
					Guid transformationId = Guid.NewGuid();
					Manager.LogWriter.Log(
						LogLevel.LogInfo,
						"XSLT",
						() => LogFormatter.LogWithDescriptionById(
							LogLevel.LogInfo,
							"Outbound Transformation Start",
							"XSLT",
							"Outbound Transformation",
							transformationId
							)
						);
					// A full collection runs before and after the transformation, only in Import
					// mode.
					if (channelAsyncResult.Mode == ChannelMode.Import)
					{
						GC.Collect();
					}
					try
					{
						OutboundTransformation.Transform(messageDocument, argumentList, messageWriter);
					}
					catch (Exception e)
					{
						Manager.LogWriter.Log(
							LogLevel.LogError, 
							"XSLT", 
							() => LogFormatter.LogWithType(
								LogLevel.LogError, 
								"Outbound Transformation Exception: " + e.Message+ "\r\n Stack Trace: \r\n" + e.StackTrace, "XSLT") 
								);
						// The failure goes to the host and is rethrown, so no stream is returned
						// and WriteMessage leaves the ChannelMessage unchanged and not marked as
						// played.
						Host.HandleFatalException(channelAsyncResult.AsyncState, Guid.Empty, e);
						throw;
					}
					Manager.LogWriter.Log(
						LogLevel.LogInfo,
						"XSLT",
						() => LogFormatter.LogWithDescriptionById(
							LogLevel.LogInfo,
							"Outbound Transformation End",
							"XSLT",
							"Outbound Transformation",
							transformationId)
						);
					if (channelAsyncResult.Mode == ChannelMode.Import)
					{
						GC.Collect();
					}

					// The hash string is appended after the transformed output, only when the
					// channel is not muted and the message is not ignored.
					if (!Muted && !ignoreMessage)
					{
						List<string> hashes = Manager.GetHashesForExecute(this);
						Byte[] hashBytes = System.Text.Encoding.UTF8.GetBytes(
							SpaceManager.CreateWithHashesString(hashes));
						messageStream.Write(hashBytes, 0, hashBytes.Length);
					}
				}

				return messageStream;
			}
		}
		#endregion

		#region Methods (Inbound)
		/// <summary>
		/// Builds a throwaway model from the cached file only to learn the result of
		/// InitializeModelFromString, then restores the previous model. The finally block restores
		/// it even if parsing throws, so ModelVersion is left as it was despite the ResetModel
		/// call. throwException is false here.
		/// </summary>
		protected override bool TestCache(Guid id)
		{
			string cachedFile = Manager.CacheHost.ItemPath(id);

			// The channel should not change any attributes except for the internal ones
			// of the CacheInitializationChannel.
			Model previousDataModel = DataModel;
			bool rehash;
			try
			{
				ResetModel();
				rehash = InitializeModelFromString(id, cachedFile, false);
			}
			finally
			{
				_dataModel = previousDataModel;
			}

			return rehash;
		}

		/// <summary>
		/// Unlike the outbound list, SkipTNum is still registered under the outbound namespace, and
		/// CurrentSpaceId is added whether or not the manager is attached to a space.
		/// </summary>
		private void BuildInboundArgumentList(XsltArgumentList argumentList, InboundContext context, ChannelAsyncResult channelAsyncResult)
		{
			argumentList.AddExtensionObject(BaseNamespaceUri, context);
			argumentList.AddExtensionObject(InboundBaseNamespaceUri, context);
			if (Manager.IsAttachedToSpace)
			{
				argumentList.AddParam(
					SIdParameterName,
					InboundBaseNamespaceUri,
					Manager.SpaceId.ToString());
			}
			if (channelAsyncResult.IsProgressiveLoadingEnabled())
			{
				argumentList.AddParam(
					ProgressiveLoadingParameterName,
					BaseNamespaceUri,
					true);
			}
			argumentList.AddParam(
					SkipTNumParameterName,
					OutboundBaseNamespaceUri,
					!Manager.EchoesRequired);
			argumentList.AddParam(RootIdParameterName, BaseNamespaceUri, Convert.ToBase64String(ObjectId.ToByteArray()));	
		 
			argumentList.AddParam(SpaceIdParameterName, InboundBaseNamespaceUri, Manager.SpaceId);
			argumentList.AddParam(CurrentUserIdParameterName, BaseNamespaceUri, Manager.CurrentUserId);
		}

		/// <summary>
		/// The whole read runs under the instance lock; when muted, nothing is written to
		/// messageWriter and the model is untouched.
		/// </summary>
		public override void ReadMessage(IAsyncResult asyncResult, XPathDocument messageDocument, XmlWriter messageWriter)
		{
			lock (this)
			{
				// We need to block the Message Reading during Muted
				if (!Muted)
				{
					ChannelAsyncResult channelAsyncResult = (ChannelAsyncResult)asyncResult.AsyncState;

					Guid objectId = channelAsyncResult.ObjectId.Equals(Guid.Empty) ? ObjectId : channelAsyncResult.ObjectId;

					// A new list is used each time, so parameters never collide with a caller's
					// list.
					XsltArgumentList argumentList = new XsltArgumentList();

					// Now we try to do a full transformation
					using (InboundContext inboundContext = CreateInboundContext(objectId, new ChannelMode[] { channelAsyncResult.Mode }))
					{
						BuildInboundArgumentList(argumentList, inboundContext, channelAsyncResult);

						// Set up the writer
						XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
						xmlWriterSettings.OmitXmlDeclaration = true;
						xmlWriterSettings.ConformanceLevel = ConformanceLevel.Auto;

						// If the cache has been expired, we need to write the in-memory document
						// to the cache. We do that through a MemoryStream and use the MemoryStream 
						// to get a XPathDocument for the XmlWriter. This leaves the question how
						// we communicate to the recieving Channel that it is supposed to look for the
						// value on the stream. As we pass an XmlWriter as a parameter we could pass
						// a special one that writes to the MemoryStream and the real MessageWriter 
						// alike. Next question is how the MessageStream the Channel is supposed to
						// read from will be marked as beeing already read?
						// 
						// The alternativ is to assume that if after a WriteMessage operation the cache
						// has been expired, we might not need a XPathDocument but can pass an XmlReader
						// as the MessageDocument parameter as we already have all needed at hand.
						//
						// The implementation will read on the sending side in order to calculate the 
						// Hash. If the cache has been expplicitly expired, we know this is done with
						// a XmlReader after the WriteMessage method. That means we can seek back 0 on
						// the MemoryStream and use that XPathDocument as the MessageDocument then.
						//
						MemoryStream messageStream = new MemoryStream();
						StreamWriter messageWriterStream = new StreamWriter(messageStream);
						XmlWriter inboundMessageWriter = XmlWriter.Create(messageWriterStream, xmlWriterSettings);
						Guid transformationId = Guid.NewGuid();
						Manager.LogWriter.Log(
							LogLevel.LogInfo,
							"XSLT",
							() => LogFormatter.LogWithDescriptionById(
								LogLevel.LogInfo,
								"Inbound Transformation Start",
								"XSLT",
								"Inbound Transformation",
								transformationId
								)
							);
						// Output goes into messageStream; it is forwarded only when the context
						// reports the cache as expired.
						InboundTransformation.Transform(messageDocument, argumentList, inboundMessageWriter);
						Manager.LogWriter.Log(
							LogLevel.LogInfo,
							"XSLT",
							() => LogFormatter.LogWithDescriptionById(
								LogLevel.LogInfo,
								"Inbound Transformation End",
								"XSLT",
								"Inbound Transformation",
								transformationId
								)
							);

						XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
						xmlReaderSettings.ConformanceLevel = ConformanceLevel.Fragment;
						// When the cache is still valid, the fresh transformation output is
						// dropped and the cached file for this object is replayed instead.
						if (!inboundContext.CacheExpired)
						{
							Manager.LogWriter.Log(LogLevel.LogDebug, "Cache", () =>
							{
								string description = "Using cached document " + Convert.ToBase64String(objectId.ToByteArray());
								return LogFormatter.LogWithDescription(LogLevel.LogDebug, description, "Cache", description);
							});

							// The cache path is keyed by the object id in braces ("B") format.
							string cachedFile = Manager.CacheHost.ItemPath(objectId.ToString("B"));
							MemoryStream cacheStream = new MemoryStream();

							XmlWriterSettings cacheWriterSettings = new XmlWriterSettings();
							XmlWriter cacheWriter = XmlWriter.Create(cacheStream, cacheWriterSettings);
							// Elements from the cached file pass through the extraction writer
							// into cacheStream rather than straight to the caller.
							BinaryExtractionMmXmlWriter writer2 = new BinaryExtractionMmXmlWriter(cacheWriter);

							// Read the cached values through a CriticalSection
							lock (CacheHost.__CacheGuard)
							{
								// Use the BinaryExtractionMmXmlWriter for the cached file
								using (XmlReader reader2 = XmlReader.Create(cachedFile, xmlReaderSettings))
								{
									// Reads the file under CacheHost.__CacheGuard so other holders
									// of that lock do not interleave with the read.
									while (reader2.MoveToContent() == XmlNodeType.Element)
									{
										writer2.WriteNode(reader2, false);
									}
								}
							}
							// Flush first so cacheStream holds every byte before it is rewound and
							// read.
							writer2.Flush();
							cacheStream.Seek(0, SeekOrigin.Begin);

							StreamReader messageReaderStream = new StreamReader(cacheStream);
							XmlReader messageReader = XmlReader.Create(messageReaderStream, xmlReaderSettings);

							// Now write the cleaned up and ready for merge document to the
							// message writer supplied by the calling channel.
							while (messageReader.MoveToContent() == XmlNodeType.Element)
							{
								// Copies each top-level element of the processed cache content
								// into the caller's writer.
								messageWriter.WriteNode(messageReader, false);
							}

							// and seek back messageStream to allow it being read by the 
							// InitializeModelFromString method
							cacheStream.Seek(0, SeekOrigin.Begin);

							// Rebuilds the model from the same bytes with throwException true; the
							// StreamReader inside that overload disposes cacheStream when done.
							InitializeModelFromString(objectId, cacheStream, true);
						}
						else
						{
							// Rewound so the transformation output can be read back from the
							// start.
							messageStream.Seek(0, SeekOrigin.Begin);

							StreamReader messageReaderStream = new StreamReader(messageStream);
							XmlReader messageReader = XmlReader.Create(messageReaderStream, xmlReaderSettings);

							// Now write the cleaned up and ready for merge document to the
							// message writer supplied by the calling channel.
							while (messageReader.MoveToContent() == XmlNodeType.Element)
							{
								messageWriter.WriteNode(messageReader, false);
							}
						}

						// For Map channels the model is also reset, which raises ModelVersion, so
						// messages recorded under the old version are transformed with
						// ignoreMessage set on their first write.
						if (inboundContext.RevertHappened)
						{
							RevertHappened = true;
							if(Type == ChannelType.Map)
							{
								// "Sollbruchstelle", f. d. Inbound-Channel.
								// Job: Model-Initialisierung, vgl. Ctr und ResetModel()
								ResetModel();
							}
						}
					}

					// Same Import-only collection as on the outbound path, run after the context
					// has been disposed.
					if (channelAsyncResult.Mode == ChannelMode.Import)
					{
						GC.Collect();
					}
				}
			}
		}

		public override bool RevertHappened
		{
			get { return _revertHappened; }
			set { _revertHappened = value; }
		}

		/// <summary>
		/// Treats the string as a file path and reads it as UTF-16 unless a byte order mark says
		/// otherwise; disposing the reader closes the file.
		/// </summary>
		public bool InitializeModelFromString(Guid objectId, string cachedXml, bool throwException)
		{
#pragma warning disable 168

			using (StreamReader bufferStream = new StreamReader(cachedXml, Encoding.Unicode))
			{
#pragma warning restore 168
				return InitializeModelFromString(objectId, bufferStream, throwException);
			}
		}

		/// <summary>
		/// Reads with StreamReader's default encoding detection; disposing the reader also disposes
		/// the MemoryStream.
		/// </summary>
		public bool InitializeModelFromString(Guid objectId, MemoryStream cachedXml, bool throwException)
		{
#pragma warning disable 168
			
			using (StreamReader bufferStream = new StreamReader(cachedXml))
			{
#pragma warning restore 168
				return InitializeModelFromString(objectId, bufferStream, throwException);
			}
		}

		/// <summary>
		/// Runs the outbound stylesheet over the cached XML in InitFromCache mode and discards the
		/// output, which goes to an unreferenced MemoryStream; the value returned is what
		/// GetWeights reports afterwards. Only the context, SId and RootId are supplied, unlike the
		/// full outbound list.
		/// </summary>
		private bool InitializeModelFromString(Guid objectId, StreamReader streamReader, bool throwException)
		{
			bool result = true;
			
			XsltArgumentList argumentList = new XsltArgumentList();

			using (OutboundContext context = CreateOutboundContext(objectId, new ChannelMode[] { ChannelMode.InitFromCache }))
			{
				argumentList.AddExtensionObject(BaseNamespaceUri, context);
				argumentList.AddExtensionObject(OutboundBaseNamespaceUri, context);
				if (Manager.IsAttachedToSpace)
				{
					argumentList.AddParam(
						SIdParameterName,
						OutboundBaseNamespaceUri,
						Manager.SpaceId.ToString());
				}
				argumentList.AddParam(RootIdParameterName, BaseNamespaceUri, Convert.ToBase64String(ObjectId.ToByteArray()));		

				// Set up the message writer (MemoryStream is the key here, we'll need that afterwards)
				XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();

				using (XmlWriter messageWriter = XmlWriter.Create(new MemoryStream(), xmlWriterSettings))
				{
					// XPathDocument reads the whole stream into memory before the transformation
					// starts.
					XPathDocument document = new XPathDocument(streamReader);

					// Export all attributes to the cache without diffing
					Guid transformationId = Guid.NewGuid();
					Manager.LogWriter.Log(
						LogLevel.LogInfo,
						"XSLT",
						() => LogFormatter.LogWithDescriptionById(
							LogLevel.LogInfo,
							"Initialize Model Transformation Start",
							"XSLT",
							"Initialize Model Transformation",
							transformationId
							)
						);
					OutboundTransformation.Transform(document, argumentList, messageWriter);
					// GetWeights runs after the transformation and receives throwException
					// unchanged from the caller.
					result = GetWeights(throwException);

					Manager.LogWriter.Log(
						LogLevel.LogInfo,
						"XSLT",
						() => LogFormatter.LogWithDescriptionById(
							LogLevel.LogInfo,
							"Initialize Model Transformation End",
							"XSLT",
							"Initialize Model Transformation",
							transformationId)
						);
				}

			}

			return result;
		}
		#endregion

		#region Methods (ContinueRetrieves)
		/// <summary>
		/// Returns an empty string when contentDocument is null; otherwise the inbound output, with
		/// bytes decoded as UTF-8.
		/// </summary>
		protected override string MergeContinueRetrieve(XPathDocument contentDocument, Guid continueId)
		{
			Byte[] result = new Byte[0];
			
			if (contentDocument != null)
			{
				lock (this)
				{
					XsltArgumentList argumentList = new XsltArgumentList();

					// ContinueRetrieve mode does not reset the model, since CreateInboundContext
					// resets only for Import.
					InboundContext context = CreateInboundContext(ObjectId, new ChannelMode[] { ChannelMode.ContinueRetrieve });
					argumentList.AddExtensionObject(InboundBaseNamespaceUri, context);
					argumentList.AddExtensionObject(BaseNamespaceUri, context);
					// Progressive loading is always on for continue retrieves, whatever the
					// original request had.
					argumentList.AddParam(ProgressiveLoadingParameterName, BaseNamespaceUri, true);
					argumentList.AddParam(RootIdParameterName, BaseNamespaceUri, Convert.ToBase64String(ObjectId.ToByteArray()));

					MemoryStream messageStream = new MemoryStream();
					StreamWriter messageWriterStream = new StreamWriter(messageStream);
					// Monitor locks are re-entrant, so taking this lock again inside the outer one
					// does not block.
					lock (this)
					{
						Guid transactionId = Guid.NewGuid();
						Manager.LogWriter.Log(
							LogLevel.LogInfo,
							"XSLT",
							() =>
							{
								string description = string.Format("Continue Retrieve Transformation({0})", Convert.ToBase64String(continueId.ToByteArray()));
								return LogFormatter.LogWithDescriptionById(
									LogLevel.LogInfo,
									description + " Start",
									"XSLT",
									description,
									transactionId);
							}
							);
						InboundTransformation.Transform(contentDocument, argumentList, new XmlTextWriter(messageWriterStream));
						Manager.LogWriter.Log(
							LogLevel.LogInfo,
							"XSLT",
							() =>
							{
								string description = string.Format("Continue Retrieve Transformation({0})", Convert.ToBase64String(continueId.ToByteArray()));
								return LogFormatter.LogWithDescriptionById(
									LogLevel.LogInfo,
									description + " End",
									"XSLT",
									description,
									transactionId);
							}
							); 
					}
					// ToArray copies the bytes regardless of the stream's current position.
					result = messageStream.ToArray();
				}
			}

			return Encoding.UTF8.GetString(result);
		}
		#endregion

		#region properties
		/// <summary>
		/// Concrete subclasses must supply the channel's inbound transformation.
		/// </summary>
		public virtual XslCompiledTransform InboundTransformation
		{
			// Compiled once on first use and stored in a static field, so every instance and
			// StaticInboundTransformation share one compiled stylesheet.
			get
			{
				lock (__inboundGuard)
				{
					if (__inboundCompiledTransform == null)
					{
						InitializeTransformation(ref __inboundCompiledTransform, "Elnerex.Denali.Client.Transformations.InboundBase.xslt");
					}
				}

				return __inboundCompiledTransform;
			}
		}

		/// <summary>
		/// Concrete subclasses must supply the channel's reorder transformation.
		/// </summary>
		public virtual XslCompiledTransform ReorderTransformation
		{
			// Same lazy, guarded compilation as the inbound stylesheet, using its own guard and
			// field.
			get
			{
				lock (__reorderGuard)
				{
					if (__reorderCompiledTransform == null)
					{
						InitializeTransformation(ref __reorderCompiledTransform, "Elnerex.Denali.Client.Transformations.Reorder.xslt");
					}
				}

				return __reorderCompiledTransform;
			}
		}

		/// <summary>
		/// Concrete subclasses must supply the channel's outbound transformation.
		/// </summary>
		public virtual XslCompiledTransform OutboundTransformation
		{
			// Same lazy, guarded compilation; WriteMessageInternal and InitializeModelFromString
			// both use this stylesheet.
			get
			{
				lock (__outboundGuard)
				{
					if (__outboundCompiledTransform == null)
					{
						InitializeTransformation(ref __outboundCompiledTransform, "Elnerex.Denali.Client.Transformations.OutboundBase.xslt");
					}
				}

				return __outboundCompiledTransform;
			}
		}

		/// <summary>
		/// This property can be used by static methods not relying on concrete
		/// transformations. (ConvertFileToWeights)
		/// </summary>
		public static XslCompiledTransform StaticInboundTransformation
		{
			// Shares the field and guard with InboundTransformation, so whichever runs first
			// compiles the stylesheet; a subclass override of InboundTransformation does not
			// affect this property.
			get
			{
				lock (__inboundGuard)
				{
					if (__inboundCompiledTransform == null)
					{
						InitializeTransformation(ref __inboundCompiledTransform, "Elnerex.Denali.Client.Transformations.InboundBase.xslt");
					}
				}

				return __inboundCompiledTransform;
			}
		}

		/// <summary>
		/// Reads the current model's version, which changes each time ResetModel replaces the
		/// model.
		/// </summary>
		public override int ModelVersion
		{
			get { return _dataModel.Version; }
		}
		#endregion

		#region Factory Methods
		/// <summary>
		/// Any Import entry in modes resets the model before the context is built, e.g. an Import
		/// read turns version 3 into 4; the id argument is not used.
		/// </summary>
		protected virtual InboundContext CreateInboundContext(Guid id, ChannelMode[] modes)
		{
			foreach (ChannelMode mode in modes)
			{
				if (mode == ChannelMode.Import)
				{
					ResetModel();
				}
			}
			return new InboundContext(this, modes, SessionContextKey);
		}

		protected virtual OutboundContext CreateOutboundContext(Guid id, ChannelMode[] modes)
		{
			return new OutboundContext(this, modes, SessionContextKey);
		}

		/// <summary>
		/// Unlike the other factories, no session context key is passed.
		/// </summary>
		protected virtual ReorderContext CreateReorderContext()
		{
			return new ReorderContext(this, new ChannelMode[] { ChannelMode.ReorderSchema });
		}
		#endregion

		/// <summary>
		/// Takes the instance lock so caching does not overlap the locked read and write paths.
		/// </summary>
		protected override void CacheModel()
		{
			lock (this)
			{
				_dataModel.Cache();
			}
		}

		internal virtual bool GetWeights(bool throwException)
		{
			return _dataModel.GetWeights(throwException);
		}

		/// <summary>
		/// The new model gets the old version plus one, or 0 when none existed, e.g. 4 after 3. The
		/// method takes no lock itself.
		/// </summary>
		public void ResetModel()
		{
			int oldVersion = (_dataModel != null) ? (_dataModel.Version + 1) : 0;
				
			_dataModel = new Model(this, _schemaCache);
			_dataModel.Version = oldVersion;
		}

		/// <summary>
		/// Also empties the model, so that the next open binds everything anew.
		/// </summary>
		public override void ForceEmpty()
		{
			// The base class is emptied first, outside the lock; the model reset then happens
			// under it.
			base.ForceEmpty();
			lock (this)
			{
				ResetModel();
			}
		}

		public Model DataModel
		{
			get { return _dataModel; }
		}

		public SchemaCache SchemaCache
		{
			get
			{
				return _schemaCache;
			}
		}

		/// <summary>
		/// Looks up the stylesheet as an embedded resource of the calling assembly and compiles it
		/// with debugging enabled. XsltSettings(true, true) allows the document() function and
		/// embedded scripts, and the StylesheetManager, passed as the resolver, resolves imports
		/// and includes against the same assembly.
		/// </summary>
		public static void InitializeTransformation(ref XslCompiledTransform transformation, string xsltPath)
		{
			Assembly dataContextAssembly = Assembly.GetCallingAssembly();
			Stream stylesheet = dataContextAssembly.GetManifestResourceStream(xsltPath);
			XmlTextReader reader = new XmlTextReader(stylesheet);

			// Compile the style sheet
			transformation = new XslCompiledTransform(true);

			// Load the script, so that this class can handle these callbacks.
			XsltSettings settings = new XsltSettings(true, true);

			transformation.Load(reader, settings, new StylesheetManager(dataContextAssembly));
		}

		/// <summary>
		/// Static, so all channel instances and subclasses share these compiled stylesheets and
		/// guards.
		/// </summary>
		private static XslCompiledTransform __inboundCompiledTransform;
		private static XslCompiledTransform __reorderCompiledTransform;
		private static XslCompiledTransform __outboundCompiledTransform;
		private static object __inboundGuard = new object();
		private static object __reorderGuard = new object();
		private static object __outboundGuard = new object();
		/// <summary>
		/// Static and shared by every instance; this class adds nothing to it and takes no lock
		/// around it.
		/// </summary>
		private static Dictionary<string, PropertyContext> __customAttributeContexts = new Dictionary<string, PropertyContext>();

		public static Dictionary<string, PropertyContext> CustomAttributeContexts
		{
			get { return __customAttributeContexts; }
		}
	}
}
