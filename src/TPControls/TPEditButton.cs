/*
 * A touch-panel button for editing a signal's setting. A click reads the present value from the
 * source signal and, for temperatures, converts it from its raw 8-bit form to engineering units.
 * It then opens a selection dialog chosen by the signal's setting type and writes the converted
 * choice back to the target signal. The constructor parses the comma separated min, max, scale
 * factor and unit that those conversions rely on. A confirmed temperature is kept as a pending
 * value and the text turns blue, until a one-shot two-minute timer clears it on the UI thread and
 * turns the text black.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ExecutionEngine;
using ZalleRix;
using TouchPanel.ControlWindow;
using Util;

namespace TPControls
{
	/// <summary>
	/// Summary description for TPEditButton.
	/// </summary>
	public class TPEditButton : Button
	{
		#region Properties

		private StateObject m_targetSignal;
		private StateObject m_SourceSignal;
        private string m_EngUnit = "";
		/// <summary>
		/// Engineering range read from the parameters; m_Range is max minus min and drives the
		/// linear conversion.
		/// </summary>
		private double m_rMin, m_rMax, m_Range;
		private string m_ScaleFactor;
        private float m_ScalingFactor;
        /// <summary>
        /// Pending setting in engineering units, NaN when none; while set, the dialog opens on it
        /// instead of the live source value.
        /// </summary>
        private double m_currentSet = Double.NaN;
        /// <summary>
        /// True from a confirmed change until the timer clears it; a cancelled dialog clears the
        /// pending value only when this is false.
        /// </summary>
        private bool m_currentSetWait;
        private System.Threading.Timer InvalidateCurrentSetTimer ;

		#endregion

		/// <summary>
        /// Class constructor
		/// </summary>
        /// <param name="text">Button caption.</param>
        /// <param name="targetSignal">Signal that receives the new setting.</param>
        /// <param name="SourceSignal">Signal that supplies the present value.</param>
        /// <param name="AnalinkParams">Comma separated min, max, scale factor and engineering unit.</param>
        /// <param name="foreColor">Foreground color as ARGB.</param>
        /// <param name="backColor">Background color as ARGB.</param>
        /// <param name="width">Button width.</param>
        /// <param name="height">Button height.</param>
        /// <param name="positionX">Left position.</param>
        /// <param name="positionY">Top position.</param>
        /// <param name="font">Button font.</param>
		public TPEditButton(string text, StateObject targetSignal, StateObject SourceSignal, string AnalinkParams, int foreColor, int backColor,
                        int width, int height, int positionX, int positionY, TPFont font )
		{
            // Set before the try so the catch below can log a failure from any later step.
            m_log = LogManager.GetLogger(this.GetType());
			try
			{               
				this.Text = text;
				this.m_targetSignal = targetSignal;
				this.m_SourceSignal = SourceSignal;
                m_AnalinkParams = AnalinkParams;
                // With an empty string nothing is parsed, so min, max and range keep their default
                // of 0 and the scale factor stays null, which the click handler's switch sends to
                // its default case.
                if (m_AnalinkParams != string.Empty)
                {
                    CalculateScalingFactors(m_AnalinkParams);
                }
				this.ForeColor = Color.FromArgb(foreColor);
				this.BackColor = Color.FromArgb(backColor);
				this.Size = new Size(width, height);
				this.Location = new Point(positionX, positionY);
				this.Font = font.Font;
                this.Click += new EventHandler(this.TPEditButtonClick);
                this.FlatStyle = FlatStyle.Popup;
                this.FlatAppearance.BorderSize = 1;
               
                // Due time and period of -1 create the timer disabled; it is armed only after a
                // confirmed temperature change.
                InvalidateCurrentSetTimer = 
                    new 
                    System.Threading.Timer(new System.Threading.TimerCallback(CurrentSetInvalidate),null,-1,-1);
			}
			catch( Exception ex )
			{
                m_log.Catastrophic("TPEditButton",ex.ToString());
			}
        }
        #region Invalidate Methods

        delegate void DelegateChangeForeColor();
        /// <summary>
        /// Runs on the UI thread through CurrentSetInvalidate; it drops the pending value, disarms
        /// the timer and restores the black text that marks no pending value.
        /// </summary>
        private void ClearCurrentSet()
        {
            this.m_currentSet = Double.NaN;
            m_currentSetWait = false;
            InvalidateCurrentSetTimer.Change(-1, -1);
            this.ForeColor = Color.Black;
        }

        /// <summary>
        /// Timer callback on a thread pool thread; control properties must be changed on the UI
        /// thread, so the work is passed through Invoke.
        /// </summary>
        private void CurrentSetInvalidate(object state)
        {
            DelegateChangeForeColor dlg = new DelegateChangeForeColor(ClearCurrentSet);
            try
            {
                // Any exception, for example when the control has no window handle, is dropped, so
                // a missed reset only leaves the pending value in place.
                Invoke(dlg, null);
            }
            catch (Exception) { }
        }

        #endregion

        private readonly Log m_log;

        #region Calculate Engineering units

        /// <summary>
        /// Reads min, max, scale factor and engineering unit from the signal parameters.
        /// </summary>
        /// <param name="SignalData">Comma separated signal parameters.</param>
        private void CalculateScalingFactors(string SignalData)
        {
            // Defaults that remain when the parameter string is short: parsing stops at the first
            // failure, so fields assigned before it keep their parsed values and the unit becomes
            // "-Err-".
            m_rMin = 0;
            m_rMax = 100;
            m_ScaleFactor = "0";
            m_EngUnit = "";
            string[] strArray;
            strArray = SignalData.Split(',');
            try                                     //only for testing when strArray is empty from RDS
            {
                // Min and max must be whole numbers; a decimal such as "10.5" makes ToInt32 throw
                // and lands in the catch.
                m_rMin = Convert.ToInt32(strArray[0]);
                m_rMax = Convert.ToInt32(strArray[1]);
                m_ScaleFactor = strArray[2];
                m_EngUnit = strArray[3];
            }
            catch
            {
                m_EngUnit = "-Err-";
            }
            m_Range = m_rMax - m_rMin;
            // Engineering units per raw step, for example a range of 0 to 100 gives about 0.392.
            m_ScalingFactor = (float)m_Range / 255;
        }
        #endregion
        #region Click
        private string m_AnalinkParams;
        private void TPEditButtonClick(object sender, System.EventArgs e)
        {
			try
			{
                //	Create a select form appropriate to the type of message
                switch (m_SourceSignal.SettingType)
                {
                    case (uint)Constants.C_AnalinkSettingType.currentTemp:
						{
							double rValue = 0;
							double presentValue = m_SourceSignal.AnalinkValue;
							// Defaults passed to the dialog; both logarithmic cases change them to
							// 6 and 0.
							int analinkType = 2;
							int settingFlag = 1;
							switch (m_ScaleFactor)
							{
								case "2":	//G = 10 ^ (Value * 2 / 255) * A		G= TempValue in Degree Celsius; 
                                            //A = MinValue corresponding to 0000 0000B value; A=100 for cooling water
                                    if (m_rMin!=1)
									{
										// Example with min 100: a raw 255 gives 10 ^ 2 * 100 =
										// 10000, a raw 0 gives 100.
										double tempValue1 = 2 * presentValue / 255;
										rValue = Math.Pow(10, tempValue1) * m_rMin;        //10 ^ Value * min -value
										settingFlag = 0;
										analinkType = 6;
										break;
									} 
									else
									{
										// A min of exactly 1 selects this curve; a raw 128 gives
										// 10 ^ 3 * 0.1 = 100.
										double tempValue1 = 3 * presentValue / 128;
										rValue = Math.Pow(10, tempValue1) * 0.1;        //10 ^ Value * min -value
										settingFlag = 0;
										analinkType = 6;
										break;
									}
								case "3":	//G = 10 ^ (Value * 3 / 255) * A		G= time in minutes; 
									//A = MinValue corresponding to 0000 0000B value; A= 5 for Heater time
									{
										// Example with min 5: raw 85 gives 10 ^ 1 * 5 = 50,
										// divided by 10 is 5, rounded to the nearest half as 5,
										// times 10 and ceiling gives 50.
										double tempValue2 = 3 * presentValue / 255;
										rValue = Math.Pow(10, tempValue2) * m_rMin;		//10 ^ Value * min -value
										rValue = rValue / 10;
										int Result3 = (int)rValue;
										double fraction1 = rValue % 1;
										double Result2 = 0;
										if (fraction1 <= 0.25)
											Result2 = Result3;
										if (fraction1 > 0.25 && fraction1 <= 0.75)
											Result2 = Result3 + 0.5;
										if (fraction1 > 0.75)
											Result2 = Result3 + 1;

										rValue = Result2 * 10;
										rValue = Math.Ceiling(rValue);
										settingFlag = 0;
										analinkType = 6;
										break;
									}
								// Example with range 0 to 100: raw 130 gives 50.98, fraction 0.98
								// is above 0.75, so 51; raw 128 gives 50.196, fraction at most
								// 0.25, so 50.
								default:	//G = ( Value * Range / 255 ) + A		G= TempValue in Degree Celsius; A = MinValue corresponding to 0000 0000B value
									//To produce 3 digit in value selector. and to avoid rounding of decimal
									rValue = presentValue * m_Range / 255 + m_rMin;
									// Floor, so a negative value's fraction is counted upwards
									// from the whole number below it, as a positive one is.
									int Result = (int)Math.Floor(rValue);
									double fraction = rValue - Result;
									double Result1 = 0;
									if (fraction <= 0.25)
										Result1 = Result;
									if (fraction > 0.25 && fraction <= 0.75)
										Result1 = Result + 0.5;
									if (fraction > 0.75)
										Result1 = Result + 1;
									rValue = Result1;
									break;
							}
							// The text forms are compared because NaN never equals itself with ==.
							// With no pending value the converted live value is shown and becomes
							// pending unless it is 0.
							if (m_currentSet.ToString() == Double.NaN.ToString())
							{
								if (rValue != 0)
									m_currentSet = rValue;
							}
							else
								rValue = m_currentSet;

                            // The caption shows the button text and the value with one decimal.
                            AnalinkSelectFormV2 analinkSelectForm = new AnalinkSelectFormV2(analinkType, settingFlag, false, rValue, Text + ": " + rValue.ToString("0.0"), m_EngUnit, m_rMax, m_rMin);
                            analinkSelectForm.ShowDialog();
                            if (analinkSelectForm.toChange)
                            {
                                double newValue = analinkSelectForm.newValue;
                                double calData = 0;
                                this.ForeColor = Color.Blue;
                                switch (m_ScaleFactor)
                                {
                                    case "2":	//Value = 255 * Log ( Temp / 10 ) / log (10) / 2
                                        if (m_rMin!=1)
										{
											// Inverse of the reading formula: with min 100, a new
											// 1000 gives 255 * 1 / 2 = 127.5, sent as 128.
											calData = 255 * Math.Log(newValue / m_rMin) / Math.Log(10) / 2;
											break;
										}
										else
										{
											// With min 1, a new 100 gives 128 * log10(1000) / 3 =
											// 128.
											calData = 128 * Math.Log(10* newValue) / Math.Log(10) / 3;
											break;
										}
                                    case "3":	//Value = 255 * Log ( Time/ 10 ) / log (10) / 3
                                        // With min 5, a new 50 gives 255 * log10(10) / 3 = 85.
                                        calData = 255 * Math.Log(newValue / m_rMin) / Math.Log(10) / 3;
                                        break;
                                    default:	//Value = ( Temp - A ) * 255 / ( Max - Min )
                                        // With range 0 to 100, a new 50 gives 127.5, sent as 128
                                        // after the ceiling below.
                                        calData = (newValue - m_rMin) * 255 / (m_rMax - m_rMin);
                                        break;
                                }
                                // Caps at 255, the top of the 8-bit scale, before rounding; nothing
                                // limits values below 0, and a value at or below 0 in the log cases
                                // gives NaN or negative infinity.
                                if (calData >= 255)
                                    calData = 255;
                                rValue = newValue;
                                m_currentSet = newValue;
                                m_currentSetWait = true;
                                // 120000 ms is two minutes, one shot; every confirmed change
                                // restarts it.
                                InvalidateCurrentSetTimer.Change(120000, -1);
                                //To produce toggle in the selected value for every click in OK Button
                                m_targetSignal.AnalinkValue += 1;
                                m_targetSignal.AnalinkValue -= 1;
                                m_targetSignal.AnalinkValue = Math.Ceiling(calData);
                            }
                            else
                            {
                                // A cancelled dialog clears a pending value only if no change is
                                // waiting, so a confirmed value survives a later cancel until the
                                // timer clears it.
                                if (!m_currentSetWait)
                                    m_currentSet = Double.NaN;        //Reset only if the form shall close automatically   
                            }
                            break;
                        }
                    case (uint)Constants.C_AnalinkSettingType.leftTemp:
                        {
                            double rValue;
                            int analinkType = 2;
                            //G = ( Value * Range / 255 ) + A		G= TempValue in Degree Celsius; A = MinValue corresponding to 0000 0000B value
                            //To produce 3 digit in value selector. and to avoid rounding of decimal
                            if (m_rMax == 35 && m_rMin == 10)
                            {
                                // Example: raw 128 gives 128 * 25 / 255 + 10 = 22.549, which the
                                // rounding below makes 22.5.
                                rValue = (m_SourceSignal.AnalinkValue * (35 - 10)) / 255 + 10;
                            }
                            else
                            {
                                rValue = m_SourceSignal.AnalinkValue / 10;
                            }
                            // The cast truncates and the fraction is rounded to the nearest half
                            // as in the current temperature case.
                            int Result = (int)rValue;
                            double fraction = rValue % 1; 
                            double Result1 = 0;
                            if (fraction <= 0.25)
                                Result1 = Result;
                            if (fraction > 0.25 && fraction <= 0.75)
                                Result1 = Result + 0.5;
                            if (fraction > 0.75)
                                Result1 = Result + 1;
                            rValue = Result1;
                            if (m_currentSet.ToString() == Double.NaN.ToString())
                            {
                                if (rValue != 0)
                                    m_currentSet = rValue;
                            }
                            else
                                rValue = m_currentSet;

                            // Fixed "°C" unit; the caption here is the button text alone.
                            AnalinkSelectFormV2 analinkSelectForm = new AnalinkSelectFormV2(analinkType, 1, true, rValue, Text, "°C", m_rMax, m_rMin);
                            analinkSelectForm.ShowDialog();
                            if (analinkSelectForm.toChange)
                            {
                                double newValue = analinkSelectForm.newValue;
                                if (m_rMax == 35 && m_rMin == 10)
                                {
                                    // Back to raw: 22.5 gives 12.5 * 255 / 25 = 127.5, sent as 128
                                    // by the ceiling below.
                                    newValue = ((newValue - 10) * 255) / (35 - 10);
                                    this.ForeColor = Color.Blue;
                                    rValue = newValue * (35 - 10) / 255 + 10;
                                    // The pending value is rebuilt from the unrounded raw figure,
                                    // so 127.5 gives back 22.5 degrees.
                                    m_currentSet = newValue * (35 - 10) / 255 + 10;
                                    m_currentSetWait = true;
                                    InvalidateCurrentSetTimer.Change(120000, -1);
                                    m_targetSignal.AnalinkValue = Math.Ceiling(newValue);
                                }
                                else
                                {
                                    this.ForeColor = Color.Blue;
                                    rValue = newValue;
                                    m_currentSet = newValue;
                                    m_currentSetWait = true;
                                    InvalidateCurrentSetTimer.Change(120000, -1);
                                    // Sent in tenths: 22.5 becomes 225.
                                    m_targetSignal.AnalinkValue = Math.Ceiling(newValue * 10);
                                }
                            }
                            else
                            {
                                if (!m_currentSetWait)
                                    m_currentSet = Double.NaN;        //Reset only if the form shall close automatically   
                            }
                            break;
                        }
                    case (uint)Constants.C_AnalinkSettingType.timer:
                        {
                            // Timer, calendar and car heating dialogs report through toChange and
                            // newValue; the real time and default dialogs through DialogResult.OK
                            // and SelectedValue. None of these cases scale the value or set a
                            // pending value.
                            TimerSelectFormV2 timerSelectForm = new TimerSelectFormV2(2, 0, false, m_SourceSignal.AnalinkValue, Text);

                            timerSelectForm.ShowDialog();
                            if (timerSelectForm.toChange)
                            {
                                m_targetSignal.AnalinkValue = timerSelectForm.newValue;
                            }
                            break;
                        }
                    case (uint)Constants.C_AnalinkSettingType.rtc:
                        {
                            RealTimeSelectForm realTimeSelectForm = new RealTimeSelectForm(2, 0, false, m_SourceSignal.AnalinkValue, Text);

                            if (realTimeSelectForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                m_targetSignal.AnalinkValue = realTimeSelectForm.SelectedValue;
                            }
                            break;
                        }
                    case (uint)Constants.C_AnalinkSettingType.calendar:
                        {
                            CalendarSelectFormV2 calendarSelectForm = new CalendarSelectFormV2(2, 0, false, m_SourceSignal.AnalinkValue, Text);

                            calendarSelectForm.ShowDialog();
                            if (calendarSelectForm.toChange)
                            {
                                m_targetSignal.AnalinkValue = calendarSelectForm.newValue;
                            }
                            break;
                        }
                    case (uint)Constants.C_AnalinkSettingType.carHeating:
                        {
                            // This case reads and writes the car heating parameters rather than
                            // the analog value.
                            CarHeatingSelectFormV2 carHeatingSelectForm = new CarHeatingSelectFormV2(m_SourceSignal.CarHeatingParameters, Text);

                            carHeatingSelectForm.ShowDialog();
                            if (carHeatingSelectForm.toChange)
                            {
                                m_targetSignal.CarHeatingParameters = carHeatingSelectForm.newValue;
                            }
                            break;
                        }
                    default:
                        {
                            ValueSelectForm valueSelectForm = new ValueSelectForm(4, 0, false, m_SourceSignal.AnalinkValue, Text);
                            if (valueSelectForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                m_targetSignal.AnalinkValue = valueSelectForm.SelectedValue;
                            }
                            break;
                        }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure in conversion, dialog or signal write ends up here and is logged;
                // nothing is written after the failing step.
                m_log.Catastrophic("TPEditButtonClick",ex.ToString());
            }
		}
		#endregion
	}
}
