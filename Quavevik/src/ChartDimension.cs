using System;

namespace Quavevik
{
    /// <summary>
    /// Real size of a chart in metres
    /// </summary>
    [Serializable]
    public class ChartDimension
    {
        private double chartWidth;
        private double chartHeight;

        #region "Get/Set"
        /// <summary>
        /// Gets or Sets the width of the chart in metres
        /// </summary>
        public double ChartWidth
        {
            get
            {
                return this.chartWidth;
            }
            set
            {
                this.chartWidth = value;
            }
        }

        /// <summary>
        /// Gets or Sets the height of the chart in metres
        /// </summary>
        public double ChartHeight
        {
            get
            {
                return this.chartHeight;
            }
            set
            {
                this.chartHeight = value;
            }
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// Constructor setting the width and height of the chart
        /// </summary>
        /// <param name="width">Width in metres</param>
        /// <param name="height">Height in metres</param>
        public ChartDimension(double width, double height)
        {
            this.chartWidth = width;
            this.chartHeight = height;
        }
        #endregion
    }
}
