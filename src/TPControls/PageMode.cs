/*
 * Names two page layouts, a single page and tabbed pages.
 */
namespace TPControls
{
    public enum PageMode
    {
        SINGLEPAGE,
        TABPAGE
    }
}
