// Stand-in of Mono.Android's Android.OS: the Bundle of extras and the main Looper, the one UI thread
// with its own SynchronizationContext (so `await` on the UI thread resumes there).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;

namespace Android.OS
{
	public class Bundle
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public bool IsEmpty => values.Count == 0;

		public ICollection<string> KeySet() => values.Keys;

		public object Get(string key) => values.TryGetValue(key, out var value) ? value : null;

		public void PutString(string key, string value) => values[key] = value;
	}

	public sealed class Looper
	{
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		readonly Thread thread;
		int pending;

		public static Looper MainLooper { get; } = new Looper();

		/// <summary>Runs after each piece of UI work, as the renderers react to what it changed.</summary>
		public static Action AfterEach;

		Looper()
		{
			thread = new Thread(Loop) { IsBackground = true, Name = "main" };
			thread.Start();
		}

		public bool IsCurrentThread => Thread.CurrentThread == thread;

		public bool IsIdle => Volatile.Read(ref pending) == 0;

		public void Post(Action action)
		{
			Interlocked.Increment(ref pending);
			queue.Add(action);
		}

		public void PostDelayed(Action action, TimeSpan delay) => Task.Delay(delay).ContinueWith(t => Post(action));

		/// <summary>Runs the function on the UI thread and waits for its result.</summary>
		public T Invoke<T>(Func<T> function)
		{
			if (IsCurrentThread)
				return function();
			var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
			Post(() =>
			{
				try { done.SetResult(function()); }
				catch (Exception e) { done.SetException(e); }
			});
			return done.Task.GetAwaiter().GetResult();
		}

		public void Invoke(Action action) => Invoke(() => { action(); return 0; });

		void Loop()
		{
			SynchronizationContext.SetSynchronizationContext(new LooperContext(this));
			foreach (var action in queue.GetConsumingEnumerable())
			{
				try
				{
					action();
					AfterEach?.Invoke();
				}
				catch (Exception e)
				{
					Launcher.Print("CRASH " + e);
				}
				Interlocked.Decrement(ref pending);
			}
		}

		sealed class LooperContext : SynchronizationContext
		{
			readonly Looper looper;

			public LooperContext(Looper looper) { this.looper = looper; }

			public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));

			public override void Send(SendOrPostCallback d, object state) => looper.Invoke(() => d(state));

			public override SynchronizationContext CreateCopy() => this;
		}
	}
}
