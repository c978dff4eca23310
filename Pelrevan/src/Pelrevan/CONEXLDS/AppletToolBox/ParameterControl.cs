/*
 * Shows one parameter as a row: a label, a read-only box with the current value and an editable
 * box for a new value. DefaultValue is also the current value shown when it is set and after
 * ResetAll, while Reset only clears the new value. Warning and Normal switch the new-value box
 * background, and both reset methods return it to normal. Command is only stored for callers to
 * read back.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelrevan.CONEXLDS.AppletToolBox {
    public partial class ParameterControl : UserControl
    {
        #region private members

        private string m_Command = string.Empty;
        private string defaultValue = string.Empty;
        #endregion

        #region public members
        public string Command
        {
            get
            {
                return m_Command;
            }
            set
            {
                m_Command = value;
            }
        }

        public string Label
        {
            set
            {
                label.Text = value;
            }
            get 
            {
                return label.Text;
            }
        }
        
        public string DefaultValue
        {
            get 
            {
                return defaultValue; 
            }
            set 
            { 
                defaultValue = value;
                // Setting the default also overwrites the current value shown, so set it before
                // any CurrentValue, or that value is replaced.
                tbCurrentValue.Text = defaultValue;
            }
        }

        public string NewValue
        {
            get 
            { 
                // Raw text with no parsing; it is empty after Reset or ResetAll.
                return tbNewValue.Text; 
            }
        }

        public string CurrentValue
        {
            get 
            {
                return tbCurrentValue.Text;
            }
            set
            {
                tbCurrentValue.Text = value;
            }
        }
        #endregion

        #region Public methods
        public ParameterControl()
        {
            InitializeComponent();
        }

        public void Reset()
        {
            tbNewValue.Text = string.Empty;

            Normal();
        }

        public void ResetAll()
        {
            tbNewValue.Text = string.Empty;
            // Restores the default even if CurrentValueUnknown emptied the box, since defaultValue
            // itself is never cleared.
            tbCurrentValue.Text = defaultValue;

            Normal();
        }

        public void Warning()
        {
            tbNewValue.BackColor = Color.Orange;
        }

        public void Normal()
        {
            tbNewValue.BackColor = SystemColors.Window;
        }

        public void CurrentValueUnknown()
        {
            // Only the displayed text is emptied; defaultValue stays, so a later ResetAll shows it
            // again.
            tbCurrentValue.Text = string.Empty;
        }

        #endregion
    }
}
