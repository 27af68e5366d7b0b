/*
 * Hands out one shared Log per name, creating it on first request. GetLogger(Type) uses the type's
 * full name.
 */
using System;
using System.Collections.Generic;

namespace Util
{
    public sealed class LogManager
    {
        private static readonly Dictionary<string, Log> m_loggers =
            new Dictionary<string, Log>();

        public static Log GetLogger(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            return GetLogger(type.FullName);
        }

        public static Log GetLogger(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            Log log;
            // Keys are lowercased, so names that differ only in case share the Log created with
            // whichever spelling came first.
            string lowerName = name.ToLower();
            // One lock covers both the check and the add, so concurrent first calls for a name end
            // up with a single Log.
            lock (typeof(LogManager))
            {
                if (!m_loggers.ContainsKey(lowerName))
                {
                    m_loggers.Add(lowerName, new Log(name));
                }

                log = m_loggers[lowerName];
            }

            return log;
        }
    }
}
