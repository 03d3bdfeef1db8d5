// Plain stand-ins for the Unity Ads, Google Mobile Ads, Firebase (app, analytics, messaging) and
// OneSignal SDKs: none of their services can be reached here, so each call prints one line.
using System;
using System.Threading.Tasks;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isInitialized { get; internal set; }

		public static void Initialize (string gameId)
		{
			Console.WriteLine ("Advertisement.Initialize " + gameId);
			// isInitialized turns true at once here, while Unity Ads sets it only after its
			// start-up completes.
			isInitialized = true;
		}
	}
}

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize (string appId)
		{
			Console.WriteLine ("MobileAds.Initialize " + appId);
		}
	}
}

namespace Firebase
{
	public enum DependencyStatus { Available, UnavailableMissing }

	public static class FirebaseApp
	{
		// Nothing is missing here.
		public static Task<DependencyStatus> CheckAndFixDependenciesAsync ()
		{
			Console.WriteLine ("FirebaseApp.CheckAndFixDependenciesAsync");
			return Task.FromResult (DependencyStatus.Available);
		}
	}
}

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public static void LogEvent (string name)
		{
			Console.WriteLine ("FirebaseAnalytics.LogEvent " + name);
		}
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessage
	{
		public string From { get; set; }
	}

	public class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; set; }
	}

	public class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; set; }
	}

	// No token or message ever arrives here, so the handlers are only acknowledged.
	public static class FirebaseMessaging
	{
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived {
			add { Console.WriteLine ("FirebaseMessaging.TokenReceived handler added"); }
			remove { Console.WriteLine ("FirebaseMessaging.TokenReceived handler removed"); }
		}

		public static event EventHandler<MessageReceivedEventArgs> MessageReceived {
			add { Console.WriteLine ("FirebaseMessaging.MessageReceived handler added"); }
			remove { Console.WriteLine ("FirebaseMessaging.MessageReceived handler removed"); }
		}
	}
}

public class OSNotificationOpenedResult
{
}

public static class OneSignal
{
	public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

	public delegate void NotificationOpened (OSNotificationOpenedResult result);

	public static OSInFocusDisplayOption inFocusDisplayType;

	public class Builder
	{
		public Builder HandleNotificationOpened (NotificationOpened handler)
		{
			// The handler is dropped, so it never runs in this stub; the OneSignal SDK keeps it
			// for opened notifications.
			return this;
		}

		public void EndInit ()
		{
			Console.WriteLine ("OneSignal.EndInit");
		}
	}

	public static Builder StartInit (string appId)
	{
		Console.WriteLine ("OneSignal.StartInit " + appId);
		return new Builder ();
	}
}
