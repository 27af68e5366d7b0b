using System;
using System.Text;

namespace Util {
	/// <summary>
	/// A single log entry.
	/// </summary>
	public sealed class LogEntry {
		private readonly DateTime m_timeStamp;
		private readonly Levels m_level;
		private readonly string m_where;
		private readonly string m_text; 
		private readonly Exception m_exception;

		/// <summary>
		/// Creates an instance of the LogEntry class.
		/// </summary>
		/// <param name="level">Level of this log entry.</param>
		/// <param name="where">Where is this log entry from?</param>
		/// <param name="text">The log message.</param>
		public LogEntry(Levels level, string where, string text) {
			// The timestamp is taken at construction, not when the entry is written out.
			m_timeStamp = DateTime.Now;
			m_level = level;
			m_where = where;
			m_text = text;
			m_exception = null;
		}

		/// <summary>
		/// Creates an instance of the LogEntry class.
		/// </summary>
		/// <param name="level">Level of this log entry.</param>
		/// <param name="where">Where is this log entry from?</param>
		/// <param name="text">The log message.</param>
		/// <param name="e">An exception be to logged.</param>
		public LogEntry(Levels level, string where, string text, Exception e) {
			m_timeStamp = DateTime.Now;
			m_level = level;
			m_where = where;
			m_text = text;
			m_exception = e;
		}

		/// <summary>
		/// Gets the time of this log entry issue.
		/// </summary>
		/// <returns>The time this log entry was issued.</returns>
		public DateTime TimeStamp {
			get { return m_timeStamp; }
		}

		/// <summary>
		/// Gets the log entry level.
		/// </summary>
		/// <returns>Log entry level.</returns>
		public Levels Level {
			get { return m_level; }
		}

		/// <summary>
		/// Gets the log entry message.
		/// </summary>
		/// <returns>Log entry message.</returns>
		public string Text {
			// The exception message is appended only here; the stored text stays unchanged for
			// ToString, which adds the full exception instead.
			get {
				if (m_exception != null) {
					return m_text + ", ex: " + m_exception.Message;
				} else {
					return m_text;
				}
			}
		}

		/// <summary>
		/// Gets the source of the log entry.
		/// </summary>
		/// <returns>Source of the log entry.</returns>
		public string Where {
			get { return m_where; }
		}

		/// <summary>
		/// Override of Object.ToString().
		/// </summary>
		/// <returns>Returns a single line (unterminated) string representing the log entry.</returns>
		public override string ToString() {
			try {
				StringBuilder entry = new StringBuilder(512);
				entry.Append(m_timeStamp.ToString("yyyy-MM-dd HH:mm:ss"));
				entry.Append("\t");
				entry.Append(m_level);
				entry.Append("\t");
				entry.Append(m_where);
				entry.Append("\t");
				entry.Append(m_text);
				if (m_exception != null) {
					// Adds the full exception text, including stack trace, on following lines.
					entry.Append("\r\nException: ");
					entry.Append(m_exception.ToString());
				}
				return entry.ToString();
			} catch (Exception) {
			}
			return "LogEntry.ToString error";
		}
	}
}
