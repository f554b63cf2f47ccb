using System;

namespace Quavevik
{
    /// <summary>
    /// A point with double precision coordinates (value type: assignment copies it)
    /// </summary>
    [Serializable]
    public struct PointD
    {
        private double x;
        private double y;

        #region "Get/Set"
        /// <summary>
        /// Gets or Sets the X coordinate
        /// </summary>
        public double X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        /// <summary>
        /// Gets or Sets the Y coordinate
        /// </summary>
        public double Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// Constructor setting the X and Y coordinates
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        public PointD(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
        #endregion
    }
}
