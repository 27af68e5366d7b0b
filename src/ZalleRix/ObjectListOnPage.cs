/*
 * Process-wide registry mapping page numbers to the distinct signal names placed on each page.
 * Instance creates the single object lazily under m_syncObj. AddObjectToPage creates a page's list
 * on first use and appends each signal once, and Pages hands out the live dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalleRix
{
    public class ObjectListOnPage
    {
        private static volatile ObjectListOnPage instance = null;
        private static object m_syncObj = new object();

        public static ObjectListOnPage Instance
        {
            get
            {
                lock (m_syncObj)
                {
                    if (instance == null)
                    {
                        instance = new ObjectListOnPage();
                    }

                    return instance;
                }
            }
        }

        private Dictionary<int, List<string>> Pagine = new Dictionary<int, List<string>>();

        private List<int> ListaOggettiPerPagina = new List<int>();


        private void AddPage(int page)
        {
            if (!Pagine.ContainsKey(page))
                Pagine.Add(page, new List<string>());
        }

        public void AddObjectToPage(int page, string signal)
        {
            AddPage(page);

            if (Pagine.ContainsKey(page))
            {
                List<string> oggettiPagina = Pagine[page];
                // List.Contains is a linear scan; repeated signals are ignored and first-insertion
                // order is kept.
                if (!oggettiPagina.Contains(signal))
                    oggettiPagina.Add(signal);
            }
        }

        public Dictionary<int, List<string>> Pages
        {
            get
            {
                // Returns the same dictionary, not a copy, so callers see later additions and
                // their changes affect the registry.
                return Pagine;
            }
        }
    }    
}
