/*
 * Holds a code with an inclusive range of unsigned values and a bidirectional flag. CheckRange
 * returns the code for a value inside that range.
 */
namespace UtilityLib
{
    class Script
    {
        /// <summary>
        /// Leaves Code null, so CheckRange returns null until Code is set.
        /// </summary>
        public Script() { }
        public Script(string code, uint start, uint end, bool bidi)
        {
            this.Code = code;
            this.RangeStart = start;
            this.RangeEnd = end;
            this.Bidirectional = bidi;
        }

        // UTILITY METHODS
        public string CheckRange(uint ch)
        {
            string sRes = null;
            // Both ends count: with range 10 to 20, values 10 and 20 return Code, while 21 returns
            // null.
            if (ch >= this.RangeStart && ch <= this.RangeEnd)
            {
                sRes = this.Code;
            }
            return sRes;
        }

        // ACCESSORS/MUTATORS
        public string Code { get; set; }
        public uint RangeStart { get; set; }
        public uint RangeEnd { get; set; }
        public bool Bidirectional { get; set; }
    }
}
