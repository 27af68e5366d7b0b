/*
 * Describes one touch module's settings, such as screen size and port, and the pages it shows,
 * keyed by page number. AddPage keeps one page per number. The page count and the pages dictionary
 * are set independently of each other.
 */
namespace MGConfig
{
    using System.Collections.Generic;
    public class MGTouchModule
    {
        private string m_name;
        private int m_moduleId;
        private string m_cfgPath;
        private int m_screenResolutionX;
        private int m_screenResolutionY;
        private bool m_tabPage;
        private int m_pageCount;
        private int m_PortNumber;
        private Dictionary<int,MGPage> m_dicPages;

        public MGTouchModule()
        {
            m_dicPages = new Dictionary<int, MGPage>();
        }

        /// <summary>
        /// Keys on PageNo as it is when the page is added, and a later change to PageNo does not
        /// move the entry. Adding pages numbered 1, 2, 1 leaves two entries, with the second page 1
        /// in place of the first.
        /// </summary>
        public void AddPage(MGPage page)
        {
            if (!m_dicPages.ContainsKey(page.PageNo))
            {
                m_dicPages.Add(page.PageNo, page);
            }
            else
            {
                m_dicPages[page.PageNo] = page;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public int ModuleId
        {
            get
            {
                return m_moduleId;
            }
            set
            {
                m_moduleId = value;
            }
        }

        public string CfgPath
        {
            get
            {
                return m_cfgPath;
            }
            set
            {
                m_cfgPath = value;
            }
        }

        public int ScreenResolutionX
        {
            get
            {
                return m_screenResolutionX;
            }
            set
            {
                m_screenResolutionX = value;
            }
        }

        public int ScreenResolutionY
        {
            get
            {
                return m_screenResolutionY;
            }
            set
            {
                m_screenResolutionY = value;
            }
        }

        public bool TabPage
        {
            get
            {
                return m_tabPage;
            }
            set
            {
                m_tabPage = value;
            }
        }

        /// <summary>
        /// Set separately from the pages and never compared with DicPages.Count, so the two can
        /// differ.
        /// </summary>
        public int PageCount
        {
            get
            {
                return m_pageCount;
            }
            set
            {
                m_pageCount = value;
            }
        }

        public int PortNumber
        {
            get
            {
                return m_PortNumber;
            }
            set
            {
                m_PortNumber = value;
            }
        }

        /// <summary>
        /// The setter swaps in a whole new dictionary, and later AddPage calls write into that one.
        /// </summary>
        public Dictionary<int, MGPage> DicPages
        {
            get
            {
                return m_dicPages;
            }
            set
            {
                m_dicPages = value;
            }
        }
    }
}
