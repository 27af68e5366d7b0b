/*
 * Shared store for a controller name and a pending date and time, reached through the lazily
 * created Instance. SetNewDateAndTimeForController raises a flag that NewDateAndTimeAvailabe
 * reports and GetNewDateAndTimeForController clears, so a reader that checks the flag picks up
 * each new value once. Only creation of the instance is locked. Reads and writes of the fields are
 * not.
 */
namespace TouchPanel.CommonData
{
    public class CommonDataInfo
    {
        private string m_ControllerName="";
        private int m_Time_Hour;
        private int m_Time_Minute;
        private int m_Time_Day;
        private int m_Time_Month;
        private int m_Time_Year;
        private bool m_NewDateAndTimeAvailable;
        private static CommonDataInfo m_Instance = null;
        private static readonly object padlock = new object();

        public CommonDataInfo()
        { 
        }

        public static CommonDataInfo Instance
        {
            get
            {
                lock(padlock)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new CommonDataInfo();
                    }
                    return m_Instance;
                }
            }
        }

        public string GetControllerName()
        {
            return m_ControllerName;
        }

        public void SetControllerName(string value)
        {
            m_ControllerName = value;
        }

        public bool NewDateAndTimeAvailabe()
        {
            return m_NewDateAndTimeAvailable;
        }

        /// <summary>
        /// Expects at least five entries, ordered hour, minute, day, month, year. A three-entry
        /// array writes hour, minute and day, then throws IndexOutOfRangeException with the flag
        /// left as it was.
        /// </summary>
        public void SetNewDateAndTimeForController(int[] dateAndTime)
        {
            m_Time_Hour = dateAndTime[0];
            m_Time_Minute = dateAndTime[1];
            m_Time_Day = dateAndTime[2];
            m_Time_Month = dateAndTime[3];
            m_Time_Year = dateAndTime[4];
            m_NewDateAndTimeAvailable = true;
        }

        /// <summary>
        /// Returns a new array in the same order and clears the flag whether or not it was set.
        /// </summary>
        public int[] GetNewDateAndTimeForController()
        {
            int[] dateTime = new int[5];
            dateTime[0] = m_Time_Hour;
            dateTime[1] = m_Time_Minute;
            dateTime[2] = m_Time_Day;
            dateTime[3] = m_Time_Month;
            dateTime[4] = m_Time_Year;
            m_NewDateAndTimeAvailable = false;
            return dateTime;
        }
    }
}
