using System;
using Quavevik;

namespace TalvoRio
{
    /// <summary>
    /// Carries the coordinate system a chart panel has just switched to.
    /// </summary>
    public class CoordinateSystemArgs : EventArgs
    {
        private CoordinateSystem coordSystem;

        /// <summary>
        /// Gets the new coordinate system.
        /// </summary>
        public CoordinateSystem CoordSystem
        {
            get
            {
                return this.coordSystem;
            }
        }

        /// <summary>
        /// Constructor setting the new coordinate system.
        /// </summary>
        /// <param name="coordSystem">The coordinate system now in use</param>
        public CoordinateSystemArgs(CoordinateSystem coordSystem)
        {
            this.coordSystem = coordSystem;
        }
    }
}
