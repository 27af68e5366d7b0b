/*
 * Holds one signal's digital state, analog value and car-heating parameters, along with several
 * plain settings. Setting any of those three values to something different raises stateChanged
 * with a full snapshot of the signal. The constructor and the remaining setters store values
 * without notifying anyone.
 */
using Util;

namespace ZalleRix
{
    public partial class StateObject
    {
        /// <summary>
        /// change state event handler
        /// ChangeStateEventHandler
        /// </summary>
        public delegate void ChangeStateEventHandler(string signal,string parNumb, StateDigital digitalState, double analinkValue,string carHeatingValue);
        /// <summary>
        /// Handlers get the values after the change, not the old ones.
        /// </summary>
        public event ChangeStateEventHandler stateChanged;

        private string m_signal;
        private StateDigital m_digitalstate;
        private double m_analinkValue;
        private string m_TpObjectType;
        /// <summary>
        /// These settings are not set by the constructor, so they start as null, false or 0 until
        /// they are assigned.
        /// </summary>
        private bool m_IsTargetSignal;
        private uint m_SubSignal;
        private uint m_FxIdOffset;
        private uint m_SettingType;
        private string m_CarHeatingParameters;
        private string m_parNumb;

        public StateObject(string signal,string parNumb, StateDigital digitalState, double analinkValue,string carHeatingParameters)
        {
            m_signal = signal;
            m_digitalstate = digitalState;
            m_analinkValue = analinkValue;
            m_CarHeatingParameters = carHeatingParameters;
            m_parNumb = parNumb;
        }

        /// <summary>
        /// Example: signal "S1", ON and 2.5 give "S1, On, Analink: 2.5". A state not listed adds no
        /// state text.
        /// </summary>
        public override string ToString()
        {
            string str = m_signal;
            switch (m_digitalstate)
            {
                case StateDigital.UNKNOWN:
                    str += ", Unknown";
                    break;
                case StateDigital.ON:
                    str += ", On";
                    break;
                case StateDigital.OFF:
                    str += ", Off";
                    break;
            }

            str += ", Analink: " + m_analinkValue;

            return str;
        }

        #region Properties

        // Digital State
        public StateDigital DigitalState
        {
            get { return m_digitalstate; }
            set
            {
                StateDigital oldState = m_digitalstate;
                m_digitalstate = value;
                // Setting the current state again raises nothing.
                if (oldState != m_digitalstate && stateChanged != null)
                    stateChanged(m_signal,m_parNumb, m_digitalstate, m_analinkValue,m_CarHeatingParameters);
            }
        }
        // Analink Value
        public double AnalinkValue
        {
            get { return m_analinkValue; }
            set
            {
                double oldValue = m_analinkValue;
                m_analinkValue = value;
                // The comparison is exact. Because NaN never equals itself, assigning NaN while
                // the value is already NaN still raises the event.
                if (oldValue != m_analinkValue && stateChanged != null)// value change
                    stateChanged(m_signal, m_parNumb, m_digitalstate, m_analinkValue, m_CarHeatingParameters);
            }
        }

        public string CarHeatingParameters
        {
            get { return m_CarHeatingParameters; }
            set
            {
                string oldValue = m_CarHeatingParameters;
                m_CarHeatingParameters = value;
                // String inequality compares contents, so a new equal string raises nothing, while
                // null and "" count as a change.
                if (oldValue != m_CarHeatingParameters && stateChanged != null)// value change
                    stateChanged(m_signal, m_parNumb, m_digitalstate, m_analinkValue, m_CarHeatingParameters);
            }
        }

        public string Signal
        {
            get { return m_signal; }
        }

        public string TpObjectType
        {
            get { return m_TpObjectType; }
            set { m_TpObjectType = value; }
        }

        /// <summary>
        /// Changing this raises no event, but later events carry the new number.
        /// </summary>
        public string ParNumber
        {
            get { return m_parNumb; }
            set { m_parNumb = value; }
        }

        public bool IsTargetSignal
        {
            get { return m_IsTargetSignal; }
            set { m_IsTargetSignal = value; }
        }

        public uint SubSignal
        {
            get { return m_SubSignal; }
            set { m_SubSignal = value; }
        }

        public uint FxIdOffset
        {
            get { return m_FxIdOffset; }
            set { m_FxIdOffset = value; }
        }

        public uint SettingType
        {
            get { return m_SettingType; }
            set { m_SettingType = value; }
        }
        #endregion
    }
}
