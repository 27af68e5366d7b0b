using System;

namespace Util {
	/// <summary>
	/// Event arguments use for ProgressManager.Created, Changed, and Disposed.
	/// </summary>
	public class ProgressEventArgs : EventArgs {
		private readonly string m_title;
		private readonly string m_message;
		private readonly bool m_percentMode;
		private readonly int m_percent;

		/// <summary>
		/// Values are copied from the reporter when the event is raised, so a handler sees the
		/// state at that moment even if the reporter changes later.
		/// </summary>
		internal ProgressEventArgs(ProgressReporter progressReporter) {
			m_title = progressReporter.Title;
			m_message = progressReporter.Message;
			m_percentMode = progressReporter.PercentMode;
			m_percent = progressReporter.Percent;
		}

		/// <summary>
		/// Progress report source.
		/// </summary>
		public string Title {
			get { return m_title; }
		}

		/// <summary>
		/// Progress report message.
		/// </summary>
		public string Message {
			get { return m_message; }
		}

		/// <summary>
		/// Percent mode is available.
		/// </summary>
		public bool PercentMode {
			get { return m_percentMode; }
		}

		/// <summary>
		/// Percent progress value.
		/// </summary>
		public int Percent {
			get { return m_percent; }
		}
	}
}
