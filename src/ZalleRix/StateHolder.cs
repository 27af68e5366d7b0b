/*
 * Process-wide registry of StateObject entries keyed by their Signal, reached through the lazily
 * created Instance. AddStateObject keeps one entry per signal and replaces it on a repeat.
 * GetStateObject returns null for an unknown signal instead of throwing. Only instance creation is
 * locked, not access to the dictionary.
 */
namespace ZalleRix
{
    using System.Collections.Generic;
    public class StateHolder
    {
        private static volatile StateHolder instance = null;
        private static object m_syncObj = new object();
        private Dictionary<string, StateObject> m_dicStateObjects;

        public StateHolder()
        {
            m_dicStateObjects = new Dictionary<string, StateObject>();
        }

        public static StateHolder Instance
        {
            get
            {
                // The lock makes concurrent first reads agree on one instance.
                lock (m_syncObj)
                {
                    if (instance == null)
                        instance = new StateHolder();
                }
                return instance;
            }
        }

        /// <summary>
        /// A second object with the same Signal replaces the first. A null Signal throws from the
        /// dictionary.
        /// </summary>
        public void AddStateObject(StateObject stateObject)
        {
            if (!m_dicStateObjects.ContainsKey(stateObject.Signal))
            {
                m_dicStateObjects.Add(stateObject.Signal, stateObject);
            }
            else
            {
                m_dicStateObjects[stateObject.Signal] = stateObject;
            }
        }

        /// <summary>
        /// A null signal throws from ContainsKey.
        /// </summary>
        public StateObject GetStateObject(string signal)
        {
            StateObject stObject = null;
            if (m_dicStateObjects.ContainsKey(signal))
            {
                stObject = m_dicStateObjects[signal];
            }
            return stObject;
        }

        /// <summary>
        /// The setter swaps the whole dictionary, and later AddStateObject and GetStateObject calls
        /// use the new one.
        /// </summary>
        public Dictionary<string, StateObject> DicStateObjects
        {
            get
            {
                return m_dicStateObjects;
            }
            set
            {
                m_dicStateObjects = value;
            }
        }
    }
}
