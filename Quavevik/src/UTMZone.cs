using System;

namespace Quavevik
{
    /// <summary>
    /// Defines a UTM zone which include a meridian and a parrallel
    /// </summary>
    [Serializable]
    public class UTMZone
    {
        private char parallel;
        private byte meridian;

        #region "Get/Set"
        /// <summary>
        /// Gets or Sets Meridian [1, 60]
        /// </summary>
        public byte Meridian
        {
            get
            {
                return this.meridian;
            }
            // Unlike the constructor, this setter stores any value without a check, including 0 or
            // values above 60.
            set
            {
                this.meridian = value;
            }
        }

        /// <summary>
        /// Gets or Sets the parrallel  [C, X]
        /// </summary>
        public char Parallel
        {
            get
            {
                return this.parallel;
            }
            set
            {
                this.parallel = value;
            }
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// Default constructor
        /// </summary>
        public UTMZone()
            : this(31, 'M')
        { }

        /// <summary>
        /// Constructor setting the meridian and parrallel
        /// </summary>
        /// <param name="meridian">Meridian [1, 60]</param>
        /// <param name="parallel">Parrallel [C, X]</param>
        public UTMZone(byte meridian, Char parallel)
        {
            // The meridian is checked first, so when both arguments are out of range the meridian
            // message is the one thrown. Only 1 to 60 passes.
            if (meridian > 0 && meridian <= 60)
                this.meridian = meridian;
            else
                throw new Exception("Meridian must Greater than 0 (zero) and smaller or equal to 60 (sixty)");

            if (parallel.Equals('i') || parallel.Equals('I') ||
                parallel.Equals('o') || parallel.Equals('O'))
                throw new Exception("Parallel must not be I, i, O or O");

            this.parallel = Char.ToUpper(parallel);
        }
        #endregion

        /// <summary>
        /// Returns a string of the meridian and parallel concatenated
        /// </summary>
        /// <returns>Returns a string of the meridian and parallel concatenated</returns>
        public override string ToString()
        {
            // The meridian is not zero-padded: meridian 5 with parallel C gives 5C, and 31 with M
            // gives 31M.
            return string.Format("{0:0}", this.Meridian) + this.Parallel;
        }

        /// <summary>
        /// Converts the meridian to a string
        /// </summary>
        /// <returns>Meridian to string</returns>
        public string MeridianToString()
        {
            return string.Format("{0:0}", this.Meridian);
        }

        /// <summary>
        /// Converts the parallel to a string
        /// </summary>
        /// <returns>Parallel to string</returns>
        public string ParallelToString()
        {
            return Parallel.ToString();
        }

    }
}
