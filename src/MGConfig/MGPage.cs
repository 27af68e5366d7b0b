/*
 * Holds one page of a touch-panel configuration: its number, name, background color as an int and
 * background image path, plus the MGObject items placed on it. AddObject appends in call order and
 * keeps duplicates. The LstObjects setter replaces the list outright, so later AddObject calls go
 * to the new list, and they throw if that list is null.
 */
namespace MGConfig
{
    using System.Collections.Generic;
    public class MGPage
    {
        private int m_pageNo;
        private string m_pageName;
        private int m_pageBackColor;
        /// <summary>
        /// Starts as an empty string rather than null, so a page with no image set reports an empty
        /// path.
        /// </summary>
        private string m_pageBackImg = "";
        private List<MGObject> m_lstObjects;

        public MGPage()
        {
            m_lstObjects = new List<MGObject>();
        }

        public void AddObject(MGObject mgObject)
        {
            m_lstObjects.Add(mgObject);
        }

        public int PageNo
        {
            get
            {
                return m_pageNo;
            }
            set
            {
                m_pageNo = value;
            }
        }

        public string PageName
        {
            get
            {
                return m_pageName;
            }
            set
            {
                m_pageName = value;
            }
        }

        public int PageBackColor
        {
            get
            {
                return m_pageBackColor;
            }
            set
            {
                m_pageBackColor = value;
            }
        }

        public string PageBackImg
        {
            get
            {
                return m_pageBackImg;
            }
            set
            {
                m_pageBackImg = value;
            }
        }

        public List<MGObject> LstObjects
        {
            get
            {
                return m_lstObjects;
            }
            set
            {
                m_lstObjects = value;
            }
        }
    }
}
