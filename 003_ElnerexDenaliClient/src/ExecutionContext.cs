/*
 * Holds an ExecutionApi and an optional method name, which ToString renders as "Api" or
 * "Api:MethodName". The constructors that take no api default it to ExecutionApi.DataModel.
 */
using System;

namespace Elnerex.Denali.Client
{
	internal class ExecutionContext
	{
		private ExecutionApi _api;
		private string _methodName;

		public ExecutionContext()
			: this(ExecutionApi.DataModel)
		{
		}

		public ExecutionContext(ExecutionApi api)
		{
			_api = api;
		}

		public ExecutionContext(string methodName)
			: this()
		{
			_methodName = methodName;
		}

		public ExecutionContext(ExecutionApi api, string methodName)
			: this(api)
		{
			_methodName = methodName;
		}

		public override string ToString()
		{
			// Null and empty names both give the bare api name.
			if (String.IsNullOrEmpty(_methodName))
			{
				return _api.ToString();
			}
			else
			{
				return String.Format("{0}:{1}", _api, _methodName);
			}
		}

		// data members
		// api
		public ExecutionApi Api
		{
			get
			{
				return _api;
			}
			set
			{
				_api = value;
			}
		}

		// method name
		public string MethodName
		{
			get
			{
				return _methodName;
			}
			set
			{
				_methodName = value;
			}
		}
	}
}
