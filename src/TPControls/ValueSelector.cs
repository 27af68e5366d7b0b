using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TPControls
{
	/// <summary>
	/// Summary description for ValueSelector
	/// </summary>
	public class ValueSelector:System.Windows.Forms.UserControl
	{		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label LabelInitialValue;
		
		private PictureControl PictureControlDecimalPoint;
		private double m_initialValue;
		private List<DigitCounterControl> m_integers;
		private List<DigitCounterControl> m_decimals;
		private SignControl m_signControl;
		private const double ZERO = 0.0;
		private bool m_valueSelectorCreated;
		private const int SIGN_SIZE = 1;
		private const int DIGITSPACER = 1;
		private const int DECIMALPOINTSPACER = 6;
		private const int VERTICALSPACER = 12;
		private int m_digitControlsWidthPixels;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	
		#region Component Designer Build Code

		private void InitializeComponent() {
			this.LabelInitialValue = new System.Windows.Forms.Label();
			this.PictureControlDecimalPoint = new PictureControl();
			this.SuspendLayout();

			//
			// LabelInitialValue
			//
			this.LabelInitialValue.Location = new System.Drawing.Point(3, 3);
			this.LabelInitialValue.Name = "LabelInitialValue";
			this.LabelInitialValue.Size = new System.Drawing.Size(354, 20);
			this.LabelInitialValue.Text = "0";
			this.LabelInitialValue.Visible = false;
			//
			// PictureControlDecimalPoint
			//
			this.PictureControlDecimalPoint.Location = new System.Drawing.Point(0, 84);
			this.PictureControlDecimalPoint.Name = "PictureControlDecimalPoint";
			this.PictureControlDecimalPoint.Size = new System.Drawing.Size(6, 6);
			this.PictureControlDecimalPoint.TabIndex = 100;
			this.PictureControlDecimalPoint.Text = "PictureControlDecimalPoint";
			this.PictureControlDecimalPoint.TransparentColor = System.Drawing.Color.White;
			this.PictureControlDecimalPoint.Visible = false;
			//
			// this
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.PictureControlDecimalPoint);
			this.Controls.Add(this.LabelInitialValue);
			this.Name = "ValueSelector";
			this.Size = new System.Drawing.Size(360, 124);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Creates an instance of the ValueSelector class.
		/// </summary>
		public ValueSelector() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			
			this.PictureControlDecimalPoint.Image = Images.None;
			this.m_initialValue = ZERO;
			this.m_valueSelectorCreated = false;
			this.m_digitControlsWidthPixels = 0;
		}

		/// <summary>
		/// Gets the selector value.  Selector value is a concatenation of the individual digit counters on
		/// the ValueSelector control.
		/// </summary>
		/// <returns>The selector value.</returns>
		public double SelectorValue {
			// Integer counter i is the 10^i digit and decimal counter i is the 10^-(i+1) digit;
			// for example integers [3,2] and decimals [5] give 23.5.
			get {
				double selectorValue = ZERO;
				try {
					//Cycle through integer counters
					for(int i = 0; i < m_integers.Count; i++) {
						selectorValue += m_integers[i].DigitCounterValue * System.Math.Pow(10, i);
					}
			
					//Cycle through decimal counters
					for(int i = 0; i < m_decimals.Count; i++) {
						selectorValue += m_decimals[i].DigitCounterValue * (1 / System.Math.Pow(10, i + 1));
					}
			
					if(m_signControl.SignPositive == false) {
						selectorValue *= -1;
					}
					// Rounding to the decimal count removes binary fraction noise from the summed
					// powers of ten.
					selectorValue = System.Math.Round(selectorValue, m_decimals.Count);
				} catch {
					selectorValue = ZERO;
				}
				return selectorValue;
			}
		}

		/// <summary>
		/// Creates the value selector control and initializes the control to its 
		/// appropriate starting value.
		/// 
		/// This method can only be called once.  Once called, subsequent calls will 
		/// do nothing.
		/// </summary>
		/// <param name="numberOfIntegers">The number of Integer values.</param>
		/// <param name="numberOfDecimals">The number of Decimal values.</param>
		/// <param name="showSign">Whether to show the Sign control.</param>
		/// <param name="initialValue">The initial value.</param>
		/// <returns>True if all values were within range, or False if the initial value had to be
		/// changed to fit within the valid ranges.</returns>
		public bool CreateValueSelector(int numberOfIntegers, int numberOfDecimals, bool showSign, double initialValue) {
			bool result = true;		
			//If the value selector hasn't been created, then create it.  Otherwise, 
			//just leave without doing anything
			 if(!m_valueSelectorCreated) {
				// Set first so later calls return false even if building the controls fails.
				m_valueSelectorCreated = true;						
				
				//Validate values
				if(numberOfIntegers < ZERO) {
					numberOfIntegers = (int)ZERO;
					result = false;
				}
				if(numberOfDecimals < ZERO) {
					numberOfDecimals = (int)ZERO;
					result = false;
				}
				try {
					if(showSign == false && initialValue < ZERO) {
						initialValue *= -1;
					}
					// Rounded to six places first, so binary noise (2.3 * 100 is 229.99999999999997)
					// is not cut off; the int cast then truncates toward zero, and values beyond
					// the int range give an undefined result rather than an exception.
					int temp = (int)System.Math.Round(initialValue * System.Math.Pow(10, numberOfDecimals), 6);
					initialValue = temp / System.Math.Pow(10, numberOfDecimals);
				} catch {
					initialValue = ZERO;
					result = false;
				}
				// A value too large for the integer digits is still kept; SetSelectorValue then
				// drops the upper digits, and only the false result reports it.
				if(System.Math.Abs(initialValue) >= System.Math.Pow(10, numberOfIntegers)) {
					result = false;
				}				
				m_initialValue = initialValue;

				//Create digit counters, set digit counter values, and center digit counters
				if(ShowDigits(numberOfIntegers, numberOfDecimals, showSign) == false) {
					result = false;
				}
				if(SetSelectorValue(initialValue) == false) {
					result = false;
				}
				// Must follow ShowDigits, which records the total width used for centering.
				CenterDigitControls();

				//Set invisible initial value label text for number format
				try {					
					// The hidden label holds the value formatted with the chosen number of
					// decimals, for example F2 gives 3.50.
					this.LabelInitialValue.Text = m_initialValue.ToString("F" + numberOfDecimals);
				} catch {
					this.LabelInitialValue.Text = ((int)ZERO).ToString();
					result = false;
				}
			} else {
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Resets digit counters to their initial values.
		/// </summary>
		public void ResetCounters() {
			SetSelectorValue(m_initialValue);
		}

		/// <summary>
		/// Show the integer, decimal, and sign digit counters, with each starting equal to 0, and with no decimal point displayed.
		/// Also performs control and label operations to control digit and decimal place entry.
		/// </summary>
		private bool ShowDigits(int numberOfIntegers, int numberOfDecimals, bool showSign) {
			// Lays out sign, integers from most to least significant, decimal point, then decimals
			// from left to right, each separated by DIGITSPACER; tab order follows that order.
			bool result = true;
			
			m_integers = new List<DigitCounterControl>(numberOfIntegers);
			m_decimals = new List<DigitCounterControl>(numberOfDecimals);
			m_signControl = new SignControl();
			
			int controlLeftPosition = DIGITSPACER;
			
			// The hidden label's position is the top anchor for all digit counters.
			Point p = this.LabelInitialValue.Location;
			int controlTopPosition = p.Y;

			int tabIndexCounter = 0;
			//Show sign control			
			if(showSign) {
				m_signControl.Location = new Point(controlLeftPosition, controlTopPosition);
				m_signControl.TabIndex = tabIndexCounter++;
				this.Controls.Add(m_signControl);
				controlLeftPosition += m_signControl.Size.Width;
				controlLeftPosition += DIGITSPACER;
			}
			try {
				//Show integer controls
				for(int i = 0; i < numberOfIntegers; i++) {
					// Index 0 is the ones digit, so the layout loop below runs backwards to put
					// the highest digit at the left.
					m_integers.Insert(i, new DigitCounterControl(false));
				}
				for(int i = numberOfIntegers - 1; i >= 0; i--) {			
					m_integers[i].Location = new Point(controlLeftPosition, controlTopPosition);
					m_integers[i].TabIndex = tabIndexCounter++;
					this.Controls.Add(m_integers[i]);
					controlLeftPosition += m_integers[i].Size.Width;
					controlLeftPosition += DIGITSPACER;
				}
			
				//Show decimal point and decimal controls
				if(numberOfDecimals > 0) {			
					this.PictureControlDecimalPoint.Image = Images.DecimalPoint;
					this.PictureControlDecimalPoint.Location = new Point(controlLeftPosition, 
						this.PictureControlDecimalPoint.Location.Y - this.LabelInitialValue.Size.Height);
					this.PictureControlDecimalPoint.Visible = true;
					this.PictureControlDecimalPoint.TabIndex = tabIndexCounter++;
					
					controlLeftPosition += this.PictureControlDecimalPoint.Size.Width;
					controlLeftPosition += DIGITSPACER;
				}

				for(int i = 0; i < numberOfDecimals; i++) {
					// Only a single decimal digit gets a DigitCounterControl created with true.
					if(numberOfDecimals == 1) {
						m_decimals.Insert(i, new DigitCounterControl(true));
					} else {
						m_decimals.Insert(i, new DigitCounterControl(false));
					}										
					m_decimals[i].Location = new Point(controlLeftPosition, controlTopPosition);
					m_decimals[i].TabIndex = tabIndexCounter++;
					this.Controls.Add(m_decimals[i]);
					controlLeftPosition += m_decimals[i].Size.Width;
					controlLeftPosition += DIGITSPACER;
				}
				// Drops the trailing spacer so centering uses the real width of the row.
				m_digitControlsWidthPixels = controlLeftPosition - DIGITSPACER;
			} catch {
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Set the value represented by the label on the form by setting the individual digit counters.
		/// If the selectorValue cannot fits as a label value, it will use zeroes.
		/// </summary>		
		private bool SetSelectorValue(double selectorValue) {
			bool result = true;
			try {
				//Determine if value should be negative and set sign button accordingly
				double value = selectorValue;
				bool isNegative = false;
				// One more slot than counters, so tempArray is never shorter than the number of
				// digits read.
				int totalCounters = m_integers.Count + m_decimals.Count + 1;
				if(selectorValue < 0) {
					isNegative = true;
					value *= -1; //Negative value, so just use the absolute value to put value in status label
				}

				//Convert the value to an int, based on the number of decimals (rounded first, as above)
				int temp = (int)System.Math.Round(value * System.Math.Pow(10, m_decimals.Count), 6);		
				char[] arrayOfCharacters = temp.ToString().ToCharArray(); //Convert the value to an array of characters.
				// Reversed so index 0 is the least significant digit; missing higher digits are
				// padded with '0'.
				Array.Reverse(arrayOfCharacters);
				char[] tempArray = new char[totalCounters]; //Create an adjusted array of characters
				for(int i = 0; i < totalCounters; i++) {					
					if(i < arrayOfCharacters.Length) {
						tempArray[i] = arrayOfCharacters[i];
					} else {
						tempArray[i] = '0';
					}
				}
						
				//Get the counter index.  Adjusted array of characters and counter array are as follows below.
				//tempArray: 0,1,2,3,...
				//decimals:  dn,dn-1,...,d1 
				//integers:  0 ,1 ,...,n 
				int counterArrayIndex = 0;
				// The last decimal counter is the least significant, so filling starts there; for
				// 125, decimal[0]=5, integer[0]=2, integer[1]=1.
				for(int i = m_decimals.Count - 1; i >= 0 ; i--) {
					m_decimals[i].DigitCounterValue = ConvertCharToInt(tempArray[counterArrayIndex]);
					counterArrayIndex++;
				}
				for(int i = 0; i < m_integers.Count; i++) {						
					m_integers[i].DigitCounterValue = ConvertCharToInt(tempArray[counterArrayIndex]);
					counterArrayIndex++;
				}

				//Sets the sign button
				if(isNegative) {
					m_signControl.SignPositive = false;
				} else {
					m_signControl.SignPositive = true;
				}
			} catch {
				// On any failure all counters read zero and the sign turns positive, matching the
				// summary.
				ZeroCounters();
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Sets the value for all of the digit counters to zero.
		/// </summary>
		private void ZeroCounters() {
			try {
				for(int i = 0; i < m_decimals.Count; i++) {
					m_decimals[i].DigitCounterValue = 0;
				}
				for(int i = 0; i < m_integers.Count; i++) {
					m_integers[i].DigitCounterValue = 0;
				}
				m_signControl.SignPositive = true;
			} catch {}
		}

		/// <summary>
		/// Convert a single character to an int value.
		/// </summary>
		/// <param name="ch">Character to convert.</param>
		private int ConvertCharToInt(char ch) {
			// Any character that does not parse as a digit yields 0.
			int result = (int)ZERO;
			try {
				string strChar = new string(ch, 1);
				result = int.Parse(strChar);
			} catch {
				result = (int)ZERO;
			}
			return result;
		}

		/// <summary>
		/// Centers the digit controls in this control.
		/// </summary>
		private void CenterDigitControls() {
			try {
				// Half the unused width; if the row is wider than the control the shift is
				// negative and the row moves left.
				int shifter = (this.Width - m_digitControlsWidthPixels) / 2;
				// Applied even when the sign control was never added; it is then not on the form.
				m_signControl.Location = new Point(m_signControl.Location.X + shifter,m_signControl.Location.Y);
				this.PictureControlDecimalPoint.Location = new Point(this.PictureControlDecimalPoint.Location.X + shifter,this.PictureControlDecimalPoint.Location.Y);
				for(int i = 0; i < m_integers.Count; i++) {
					m_integers[i].Location = new Point(m_integers[i].Location.X + shifter,m_integers[i].Location.Y);
				}
				for(int i = 0; i < m_decimals.Count; i++) {
					m_decimals[i].Location = new Point(m_decimals[i].Location.X + shifter,m_decimals[i].Location.Y);
				}
			} catch {}
		}

		private void ButtonReset_Click(object sender, System.EventArgs e) {
			ResetCounters();
		}
	}
}
