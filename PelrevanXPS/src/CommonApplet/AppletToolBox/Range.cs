namespace Pelrevan.XPS.CommonApplet.AppletToolBox
{
    public class Range
    {
        private double m_minimum;
        private double m_maximum;
              

        public double Minimum
        {
            get { return m_minimum; }
            set { m_minimum = value; }
        }      

        public double Maximum
        {
            get { return m_maximum; }
            set { m_maximum = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="minimum">Minimum that this Range represents.</param>
        /// <param name="maximum">Maximum that this Range represents.</param>
        public Range(int minimum, int maximum)
        {
            m_minimum = minimum;
            m_maximum = maximum;
          
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="minimum">Minimum that this Range represents.</param>
        /// <param name="maximum">Maximum that this Range represents.</param>
        public Range(double minimum, double maximum)
        {
            m_minimum = minimum;
            m_maximum = maximum;
            
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="minimum">Minimum that this Range represents.</param>
        /// <param name="maximum">Maximum that this Range represents.</param>
        public Range(string minimum, string maximum)
        {
            // double.Parse uses the current culture, so the decimal separator depends on the
            // machine settings.
            m_minimum = double.Parse(minimum);
            m_maximum = double.Parse(maximum);
            
        }
     
        /// <summary>
        /// Expects "min;max", for example "0.5; 10" gives 0.5 to 10. Any other count of parts
        /// quietly returns 0 to 0, while a non-numeric part throws FormatException.
        /// </summary>
        public static Range Parse(string value)
        {
            Range range = new Range(0, 0);

            // A null value throws NullReferenceException here.
            string[] values = value.Split(';');
            if (values.Length == 2)
            {
                range.Minimum = double.Parse(values[0].Trim());
                range.Maximum = double.Parse(values[1].Trim());

            }
            return range;
        }

    }
}
