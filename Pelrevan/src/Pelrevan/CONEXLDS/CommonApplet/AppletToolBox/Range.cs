/*
 * Holds a minimum and a maximum as doubles, with no check that the minimum is below the maximum.
 * Values come from ints, doubles, two strings, or one string split on a semicolon.
 */
using System;

namespace Pelrevan.CONEXLDS.CommonApplet.AppletToolBox
{
    /// <summary>
    /// Range object
    /// </summary>
    public class Range
    {
        #region Private Members
        double m_minimum;
        double m_maximum;
        #endregion

        #region Properties
        /// <summary>
        /// Range minimum
        /// </summary>
        public double Minimum
        {
            get { return m_minimum; }
            set { m_minimum = value; }
        }

        /// <summary>
        /// Range maximum
        /// </summary>
        public double Maximum
        {
            get { return m_maximum; }
            set { m_maximum = value; }
        }
        #endregion

        #region Constructor
        public Range(int minimum, int maximum)
        {
            m_minimum = minimum;
            m_maximum = maximum;
        }

        public Range(double minimum, double maximum)
        {
            m_minimum = minimum;
            m_maximum = maximum;
        }

        public Range(string minimum, string maximum)
        {
            // Double.Parse uses the current culture and throws on text that is not a number.
            m_minimum = Double.Parse(minimum);
            m_maximum = Double.Parse(maximum);
        }
        #endregion

        #region Method
        public static Range Parse(string value)
        {
            // Returned as 0 to 0 unless exactly two tokens are found: "3;7" gives 3 to 7, while
            // "3", "1;2;3" or an empty string give 0 to 0.
            Range range = new Range(0, 0);

            char [] delimiters = new char[] { ';' };
            string[] tokens = value.Split(delimiters);

            if(tokens.Length == 2)
            {
                // Spaces around each token are trimmed, so " 3 ; 7 " also parses; a non-numeric
                // token still throws.
                range.Minimum = Double.Parse(tokens[0].Trim());
                range.Maximum = Double.Parse(tokens[1].Trim());
            }

            return range;
        }

        #endregion
    }
}
