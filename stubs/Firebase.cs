// Plain stand-in for Firebase Analytics and Cloud Messaging, which need Google's servers:
// events are printed and kept, and messages come only through Deliver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Firebase.Analytics {

	public class Parameter {
		internal readonly string text;

		public Parameter(string parameterName, string parameterValue)
		{
			text = parameterName + "=" + parameterValue;
		}
	}

	public static class FirebaseAnalytics {
		// Stand-in only: the events logged, as "name parameter=value, ...".
		public static readonly List<string> Logged = new List<string>();

		public static void LogEvent(string name, string parameterName, string parameterValue)
		{
			LogEvent(name, new Parameter(parameterName, parameterValue));
		}

		public static void LogEvent(string name, params Parameter[] parameters)
		{
			string line = name + " " + string.Join(", ", parameters.Select(parameter => parameter.text));
			Console.WriteLine("Analytics: " + line);
			Logged.Add(line);
		}
	}
}

namespace Firebase.Messaging {

	public class TokenReceivedEventArgs : EventArgs {
	}

	public class FirebaseMessage {
		public IDictionary<string, string> Data { get; internal set; }
	}

	public class MessageReceivedEventArgs : EventArgs {
		public FirebaseMessage Message { get; internal set; }
	}

	public static class FirebaseMessaging {
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

		// Stand-in only: the server's part, delivering a message with the given data.
		public static void Deliver(IDictionary<string, string> data)
		{
			MessageReceived?.Invoke(null, new MessageReceivedEventArgs { Message = new FirebaseMessage { Data = data } });
		}
	}
}
