/*
 * Keeps a touch configuration's SD-saving flag, false at start, and its touch modules keyed by
 * module name.
 */
namespace MGConfig
{
    using System.Collections.Generic;
    public class MGTouchConfig
    {
        private bool m_saveInSD;
        private Dictionary<string, MGTouchModule> m_dicModules;

        public MGTouchConfig()
        {
            m_saveInSD = false;
            m_dicModules = new Dictionary<string, MGTouchModule>();
        }

        /// <summary>
        /// Adds or replaces by Name, so there is one entry per name and the last module added wins.
        /// A null Name throws from the dictionary.
        /// </summary>
        public void AddNewModule(MGTouchModule module)
        {
            if(!m_dicModules.ContainsKey(module.Name))
            {
                m_dicModules.Add(module.Name, module);
            }
            else
            {
                m_dicModules[module.Name] = module;
            }
        }

        public bool SaveInSD
        {
            get
            {
                return m_saveInSD;
            }
            set
            {
                m_saveInSD = value;
            }
        }

        /// <summary>
        /// Read-only reference, but callers can still change the returned dictionary directly,
        /// outside AddNewModule.
        /// </summary>
        public Dictionary<string, MGTouchModule> DicModules
        {
            get
            {
                return m_dicModules;
            }
        }
    }
}
