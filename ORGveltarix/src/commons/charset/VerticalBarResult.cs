/*
 * Holds a character, its byte offset and a diacritic flag; reset overwrites all three in place, so
 * one instance can be reused.
 */
namespace org.veltarix.commons.charset {
    internal sealed class VerticalBarResult : java.lang.Object {
        public bool isDiacritic;
        public char newChar;
        public int byteOffset;
        internal VerticalBarResult() {
        }
        /// <summary>
        /// The int and 0/1 conversions leave character and diacritic unchanged.
        /// </summary>
        public void reset(char character, int offset, bool diacritic) {
            int charValue = character;
            int diacriticFlag = diacritic ? 1 : 0;
            newChar = (char)charValue;
            byteOffset = offset;
            isDiacritic = diacriticFlag != 0;
        }
    }
}
