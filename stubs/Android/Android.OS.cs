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
		int pending, process;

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

		public void Post(Action action) => Post(action, Volatile.Read(ref process));

		/// <summary>Work of an ended process (a timer, an await, a post) is dropped when its turn comes.</summary>
		void Post(Action action, int from)
		{
			Interlocked.Increment(ref pending);
			queue.Add(() => { if (from == Volatile.Read(ref process)) action(); });
		}

		public void PostDelayed(Action action, TimeSpan delay)
		{
			var from = Volatile.Read(ref process);
			Task.Delay(delay).ContinueWith(t => Post(action, from));
		}

		/// <summary>The app's process ends and a new one starts on this thread.</summary>
		public void NewProcess()
		{
			var from = Interlocked.Increment(ref process);
			Invoke(() => SynchronizationContext.SetSynchronizationContext(new LooperContext(this, from)));
		}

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
			SynchronizationContext.SetSynchronizationContext(new LooperContext(this, process));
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
			readonly int process;

			public LooperContext(Looper looper, int process) { this.looper = looper; this.process = process; }

			public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state), process);

			public override void Send(SendOrPostCallback d, object state) => looper.Invoke(() => d(state));

			public override SynchronizationContext CreateCopy() => this;
		}
	}
}
