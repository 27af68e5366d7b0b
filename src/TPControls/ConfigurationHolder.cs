/*
 * Builds the page layout inside the shared TPPageForm and tracks which page is current.
 * SetConfiguration must run before AddPage, because AddPage uses the list, size, panel and tab
 * control that it creates. Each added page gets its own tab page, and the page's changed event is
 * routed to ChangePage. ChangePage and tab clicks both update m_CurrentPage. Exceptions are logged
 * and not rethrown, so callers see a null page or an unchanged layout instead of an error.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Util;

namespace TPControls
{

	public class ConfigurationHolder
	{
		
		/// <summary>
		/// Created on first use by Instance under m_syncObj, then reused.
		/// </summary>
		private static volatile ConfigurationHolder instance = null;
		private static object m_syncObj =  new object();
		
		private readonly Log m_log;
		
		private PageMode m_pageMode;
		private string m_configurationPath;
		private string m_MGConfigurationPath;
		private Point m_size;
		private int m_pageCount;
		private List<PageHolder> m_pages;
		private TabControl m_tabControl;
		private Panel m_panel;
		
		
		public ConfigurationHolder()
		{
			m_log = LogManager.GetLogger(this.GetType());
		}
		
		public void SetConfiguration(PageMode pageMode,int sizeX,int sizeY, string configurationPath, string MGConfigurationPath)
		{
			// A failure part way leaves the fields half replaced; it is only logged.
			try{
			// A layout built before is released, so its panel does not stay on the form.
			if (m_panel != null) m_panel.Dispose();
			if (m_tabControl != null) m_tabControl.Dispose();
			m_pageMode = pageMode;
			m_configurationPath = configurationPath;
			m_MGConfigurationPath = MGConfigurationPath;
			m_size = new Point(sizeX,sizeY);
			m_pageCount = 0;
			m_pages = new List<PageHolder>();
			
			m_tabControl = new TabControl();
			m_tabControl.Size = new Size(sizeX,sizeY);
			m_tabControl.TabPages.Clear();
			
			m_panel = new Panel();
			m_panel.Size = new Size(sizeX,sizeY);
			
			TPFont font = new TPFont("Tahoma",8,TPFontStyle.Bold);
			m_tabControl.Font = font.Font;

			// In SINGLEPAGE mode the tab control is still built and filled, but it is never placed
			// on the panel, so pages are shown directly in the panel.
			if( m_pageMode == PageMode.TABPAGE )
			{
				m_panel.Controls.Add(m_tabControl);

				// tabpage: change event
				m_tabControl.SelectedIndexChanged += new EventHandler(this.m_tabControl_SelectedIndexChanged);
			}

			// The panel goes into the shared form that every caller of Instance sees.
			m_pageForm = TPPageForm.Instance;
			m_pageForm.Size = new Size(sizeX,sizeY);
			m_panel.Dock = DockStyle.Fill;
			 
			// add panel to page
			m_pageForm.Controls.Add(m_panel);
			}
			catch( Exception e )
			{
				m_log.Catastrophic("SetConfiguration",e.ToString());
			}
		}

		// singleton - property
		public static ConfigurationHolder Instance
		{
			get{
				lock(m_syncObj){
					if(instance == null){
						instance = new ConfigurationHolder();
					}
				}
				return instance;
			}
		}

		/// <summary>
		/// The flag is never cleared, so only the first AddPage call on this instance picks the
		/// starting m_CurrentPage, even across later SetConfiguration calls.
		/// </summary>
		private bool m_CurrentPageSetOnce = false;
		public int m_CurrentPage;
		public PageHolder AddPage(int pageNo, string name, int backColor, string backImage)
		{

			// On Load grab the first page
            if (m_CurrentPageSetOnce == false)
            {
                m_CurrentPage = pageNo;
                m_CurrentPageSetOnce = true;
            }
			PageHolder page = null;
			
			try {
				// PageHolder
				page = new PageHolder(m_size, name, pageNo, backColor, backImage);
				m_pages.Add(page);
				AddTabPage(name, page);
			
				// panel control
				if( m_pages.Count == 1 && m_pageMode == PageMode.SINGLEPAGE)
				{
					m_panel.Controls.Add(page);
				}
				
				// page change event
				page.changed += new ChangePageEventHandler(this.ChangePage);
				
			} catch( Exception e ) {
				m_log.Catastrophic ("AddPage", e.ToString());
				page = null;
			}
			return page;
		}
		
		private void m_tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Tabs are added in the order of m_pages, so the tab index finds the page number.
			m_CurrentPage = m_pages[m_tabControl.SelectedIndex].PageNo;
		}
		/// <summary>
		/// pageNo is matched against PageNo: in tab mode its tab is selected, in full screen mode
		/// its page is shown. An unknown number leaves the shown page unchanged but still updates
		/// m_CurrentPage.
		/// </summary>
		private void ChangePage(int pageNo)
		{
			
			try {
				if( m_pageMode == PageMode.TABPAGE )
				{
					// changing the SelectIndex
					foreach(PageHolder page in m_pages)
					{
						if( page.PageNo == pageNo)
						{
							// Tabs sit in m_pages order, so with pages numbered 3, 5 and 7,
							// ChangePage(5) selects index 1.
							m_tabControl.SelectedIndex = m_pages.IndexOf(page);
						}
					}
				}else if( m_pageMode == PageMode.SINGLEPAGE ){
					
					//'fullscreen'
					foreach(PageHolder page in m_pages)
					{
						if( page.PageNo == pageNo)
						{
							// clear
							foreach(Control c in m_panel.Controls)
							{
								if(c.GetType() == typeof(PageHolder)){
									m_panel.Controls.Remove(c);
									break; // foreach
								}
							}
							
							m_panel.Controls.Add(page);
							m_panel.Refresh();  // repaint
							break; // foreach
						}
					}
				}

				// Set even when no page matched, as the summary notes.
				m_CurrentPage = pageNo;
			} catch( Exception e ) {
				m_log.Catastrophic("ChangePage", e.ToString());
			}
		}

		/// <summary>
		/// AddPage ignores the returned tab page, so a null result here only shows up in the log.
		/// </summary>
		private TabPage AddTabPage(string name, PageHolder page)
		{
			TabPage tabPage = null;
			try {
				tabPage = new TabPage();
				tabPage.Text = name;
				tabPage.Location = new Point(0,0);
				tabPage.Size = new Size(m_size.X, m_size.Y);
				tabPage.Controls.Add(page);
				m_tabControl.TabPages.Add(tabPage);
				
			} catch( Exception e ) {
				m_log.Catastrophic ("AddTabPage", e.ToString());
				tabPage = null;
			}
			return tabPage;
		}
		
		public Point Size
		{
			get{ return m_size; }
		}
		/// <summary>
		/// Assigned from TPPageForm.Instance by SetConfiguration. The setter can replace it, but
		/// that does not move the panel that is already added.
		/// </summary>
		TPPageForm m_pageForm;
		public TPPageForm PageForm
		{
			get{ return m_pageForm; }
			set{ m_pageForm = value; }
		}
		public int PageCount
		{
			get{ return m_pageCount; }
			set{ m_pageCount = value; }
		}
		public List<PageHolder> Pages
		{
			get{ return m_pages; }
			set{ m_pages = value; }
		}
		public Panel ShowPanel
		{
			get{ return m_panel; }
		}
	}
}
