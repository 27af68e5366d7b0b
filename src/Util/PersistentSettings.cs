using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;

namespace Util
{
	/// <summary>
	/// Provides persistent settings capabilities. The base class
	/// allows for simple saving and retrieving of settings from an XML
	/// file.
	/// </summary>
	public class PersistentSettings
	{
		private readonly Log m_log;
		private readonly string m_fileName;
		private readonly string m_settingsPath;
		private readonly NameValueCollection m_settings;

		/// <summary>
		/// Initializes a new instance of the <see cref="PersistentSettings"/> class.
		/// </summary>
		/// <remarks>The protected constructor makes sure this class is
		/// extended by the settings classes.</remarks>
		protected PersistentSettings()
		{
			m_log = LogManager.GetLogger( GetType() );
			// One file per settings class, named after the runtime type, e.g. LogSettings gives
			// Util.LogSettings.xml in Directories.AppConfPath.
			m_fileName = string.Format( "{0}.{1}.xml", GetType().Namespace, GetType().Name );
			m_settingsPath = string.Format( "{0}\\{1}", Directories.AppConfPath, m_fileName );
			m_settings = new NameValueCollection();
			// Runs before the derived constructor body, so values are already in memory when it
			// runs.
			Load();
		}

		/// <summary>
		/// Saves the settings to the XML file.
		/// </summary>
		private void Save()
		{
			// Rewrites the whole file from the collection. Failures are logged, not thrown, so the
			// in-memory value stays set even when the file is not written.
			try
			{
				XmlTextWriter textWriter = new XmlTextWriter( m_settingsPath, System.Text.Encoding.UTF8 );
				textWriter.Formatting = Formatting.Indented;
				textWriter.WriteStartDocument();
				textWriter.WriteComment( "Settings path: " + m_settingsPath );
				textWriter.WriteStartElement( "settings" );
				for( int i = 0; i < m_settings.Count; i++ )
				{
					textWriter.WriteStartElement( "setting" );
					textWriter.WriteStartAttribute( "name", string.Empty );
					textWriter.WriteString( m_settings.GetKey( i ) );
					textWriter.WriteEndAttribute();
					textWriter.WriteStartAttribute( "value", string.Empty );
					textWriter.WriteString( m_settings.Get( i ) );
					textWriter.WriteEndAttribute();
					textWriter.WriteEndElement();
				}
				textWriter.WriteEndElement();
				textWriter.WriteEndDocument();
				textWriter.Close();
			}
			catch( Exception ex )
			{
				m_log.Error( "Save", string.Format( "Failed to save settings to file {0}", m_fileName ), ex );
			}
		}

		/// <summary>
		/// Loads the settings from the XML file.
		/// </summary>
		private void Load()
		{
			try
			{
				if( File.Exists( m_settingsPath ) )
				{
					XmlDocument document = new XmlDocument();
					// No resolver, so DTDs and external entities named in the file are not
					// fetched.
					document.XmlResolver = null;
					document.Load( m_settingsPath );
					XmlElement rootNode = document.DocumentElement;
					XmlNodeList childNodes = rootNode.ChildNodes;
					// Cleared only after the file parsed. Every child of the root needs name and
					// value attributes; otherwise loading stops there and the entries read so far
					// are kept.
					m_settings.Clear();
					foreach( XmlNode node in childNodes )
					{
						// NameValueCollection.Add joins a repeated name with the earlier value,
						// e.g. two entries "a" and "b" read back as "a,b".
						m_settings.Add( node.Attributes[ "name" ].Value, node.Attributes[ "value" ].Value );
					}
				}
			}
			catch( Exception ex )
			{
				m_log.Error( "Load", string.Format( "Failed to load settings from file {0}", m_fileName ), ex );
			}
		}

		/// <summary>
		/// Returns whether the specified name exists in settings.
		/// </summary>
		/// <param name="name">The name.</param>
		private bool Contains( string name )
		{
			// Get returns null for a missing name, so a name stored with a null value also counts
			// as missing.
			return ( m_settings.Get( name ) != null );
		}

		/// <summary>
		/// Gets the specified string from settings.
		/// </summary>
		/// <param name="name">The name.</param>
		protected string Get( string name, string defaultValue )
		{
			if( Contains( name ) )
			{
				return m_settings.Get( name );
			}

			// A missing name is written back with its default, so the file gains each setting on
			// its first read.
			Set( name, defaultValue );
			return defaultValue;
		}

		/// <summary>
		/// Sets the specified string in settings.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		protected void Set( string name, string value )
		{
			m_settings.Set( name, value );
			// Each Set writes the file at once.
			this.Save();
		}

		/// <summary>
		/// Gets the specified int from settings.
		/// </summary>
		/// <param name="name">The name.</param>
		protected int Get( string name, int defaultValue )
		{
			if( Contains( name ) )
			{
				try
				{
					return Convert.ToInt32( m_settings.Get( name ) );
				}
				catch( Exception ex )
				{
					// An unparsable value falls through and is replaced by the default in the file
					// as well.
					m_log.Error( "Get(int)", string.Format( "Failed to convert value for name {0} to an int, using default value", name ), ex );
				}
			}

			Set( name, defaultValue );
			return defaultValue;
		}

		/// <summary>
		/// Sets the specified int in settings.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		protected void Set( string name, int value )
		{
			m_settings.Set( name, value.ToString() );
			this.Save();
		}

		/// <summary>
		/// Gets the specified bool from settings.
		/// </summary>
		/// <param name="name">The name.</param>
		protected bool Get( string name, bool defaultValue )
		{
			if( Contains( name ) )
			{
				try
				{
					return Convert.ToBoolean( m_settings.Get( name ) );
				}
				catch( Exception ex )
				{
					m_log.Error( "Get(bool)", string.Format( "Failed to convert value for name {0} to a bool, using default value", name ), ex );
				}
			}

			Set( name, defaultValue );
			return defaultValue;
		}

		/// <summary>
		/// Sets the specified bool in settings.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		protected void Set( string name, bool value )
		{
			m_settings.Set( name, value.ToString() );
			this.Save();
		}
	}

	/// <summary>
	/// Specific settings class holding the logging options.
	/// </summary>
	internal sealed class LogSettings : PersistentSettings
	{
		private static LogSettings m_instance;

		/// <summary>
		/// Built on first use of any property, which loads the file once; later reads come from
		/// memory.
		/// </summary>
		static LogSettings()
		{
			m_instance = new LogSettings();
		}

		public static bool LogToFile
		{
			get
			{
				return m_instance.Get( "LogToFile", true );
			}
			set
			{
				m_instance.Set( "LogToFile", value );
			}
		}

		public static bool LogDebug
		{
			get
			{
				return m_instance.Get( "LogDebug", false );
			}
			set
			{
				m_instance.Set( "LogDebug", value );
			}
		}

		public static bool LogInfo
		{
			get
			{
				return m_instance.Get( "LogInfo", true );
			}
			set
			{
				m_instance.Set( "LogInfo", value );
			}
		}
	}
}
