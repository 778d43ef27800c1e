// Stand-in of PushSharp.Client (GCM on Android): registering with the push server, the broadcast
// receiver base that hands GCM intents to the app's push service, and that service's base. The
// push server here issues a random registration id; its messages come from the phone (`push TEXT`).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace PushSharp.Client
{
	public static class PushClient
	{
		public const string RegistrationAction = "com.google.android.c2dm.intent.REGISTRATION";
		public const string MessageAction = "com.google.android.c2dm.intent.RECEIVE";

		/// <summary>Asks the push server for a registration id; it answers later with a REGISTRATION broadcast.</summary>
		public static void Register(Context context, params string[] senderIds)
		{
			Launcher.RunInBackground(() =>
				context.SendBroadcast(new Intent(RegistrationAction).PutExtra("registration_id", Guid.NewGuid().ToString("N"))));
		}
	}

	public abstract class PushHandlerBroadcastReceiverBase<TService> : BroadcastReceiver where TService : PushHandlerServiceBase, new()
	{
		public override void OnReceive(Context context, Intent intent) => PushHandlerServiceBase.Start<TService>(context, intent);
	}

	/// <summary>An intent service: one instance, handling each intent on a background thread.</summary>
	public abstract class PushHandlerServiceBase : Service
	{
		static readonly Dictionary<Type, PushHandlerServiceBase> running = new Dictionary<Type, PushHandlerServiceBase>();

		public PushHandlerServiceBase(params string[] senderIds)
		{
		}

		internal static void Start<TService>(Context context, Intent intent) where TService : PushHandlerServiceBase, new()
		{
			PushHandlerServiceBase service;
			lock (running)
			{
				if (!running.TryGetValue(typeof(TService), out service))
					running[typeof(TService)] = service = new TService();
			}
			Launcher.RunInBackground(() =>
			{
				lock (service)
					service.OnHandleIntent(context, intent);
			});
		}

		void OnHandleIntent(Context context, Intent intent)
		{
			if (intent.Action == PushClient.MessageAction)
				OnMessage(context, intent);
			else
				OnRegistered(context, intent.Extras.Get("registration_id") as string);
		}

		protected abstract void OnRegistered(Context context, string registrationId);
		protected abstract void OnUnRegistered(Context context, string registrationId);
		protected abstract void OnMessage(Context context, Intent intent);
		protected abstract void OnError(Context context, string errorId);

		/// <summary>The base takes every recoverable error as passing.</summary>
		protected virtual bool OnRecoverableError(Context context, string errorId) => true;
	}
}
