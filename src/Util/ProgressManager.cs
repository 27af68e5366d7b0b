using System;

namespace Util {
	/// <summary>
	/// Manages the mapping between program events and ProgressReporters.
	/// </summary>
	public sealed class ProgressManager {
		/// <summary>
		/// Created lazily by GetInstance under a lock; never reset, so every caller shares one
		/// instance and one set of event subscribers.
		/// </summary>
		private static ProgressManager m_instance;
		private readonly Log m_log;

		/// <summary>
		/// ProgressEvents.Created occurs when A ProgressReporter adds its first progress message.
		/// </summary>
		public event EventHandler<ProgressEventArgs> Created;

		/// <summary>
		/// ProgressEvents.Changed occurs whenever the progress message changes.
		/// </summary>
		public event EventHandler<ProgressEventArgs> Changed;

		/// <summary>
		/// ProgressEvents.Disposed occurs when A ProgressReporter is closed.
		/// </summary>
		public event EventHandler<ProgressEventArgs> Disposed;

		private ProgressManager() {
			m_log = LogManager.GetLogger(GetType());
		}

		/// <summary>
		/// Gets the one and only ProgressManager instance.
		/// </summary>
		/// <returns>The one and only ProgressManager instance.</returns>
		public static ProgressManager GetInstance() {
			// The lock makes two threads racing on the first call create only one instance.
			lock (typeof(ProgressManager)) {
				if (m_instance == null) {
					m_instance = new ProgressManager();
				}
			}
			return m_instance;
		}

		/// <summary>
		/// Exceptions thrown by subscribers are logged and swallowed, so a failing handler never
		/// breaks the code reporting progress.
		/// </summary>
		internal void RaiseCreatedEvent(ProgressReporter progressReporter) {
			try {
				// Events with no subscribers are null; raising them unchecked would throw.
				if (Created != null) {
					Created(this, new ProgressEventArgs(progressReporter));
				}
			} catch (Exception ex) {
				m_log.Catastrophic("RaiseCreatedEvent", "Failed to raise the Created event", ex);
			}
		}

		internal void RaiseChangedEvent(ProgressReporter progressReporter) {
			try {
				if (Changed != null) {
					Changed(this, new ProgressEventArgs(progressReporter));
				}
			} catch (Exception ex) {
				m_log.Catastrophic("RaiseChangedEvent", "Failed to raise the Changed event", ex);
			}
		}

		internal void RaiseDisposedEvent(ProgressReporter progressReporter) {
			try {
				if (Disposed != null) {
					Disposed(this, new ProgressEventArgs(progressReporter));
				}
			} catch (Exception ex) {
				m_log.Catastrophic("RaiseDisposedEvent", "Failed to raise the Disposed event", ex);
			}
		}
	}
}
