/*
 * Formats binary or character data as multi-line text dumps. hexBytes writes a header line with
 * the label and length, then calls byteArrayToString, which prints bytes sixteen per row as
 * two-digit hex followed by a printable-text column. hexString works on a string instead: for each
 * block of twenty-one characters it emits a text row and then a row of unpadded hex char codes.
 * Each method builds its result in StringBuffers and returns it, with no state kept between calls.
 */
namespace org.veltarix.commons.charset
{
    public sealed class Hex : global::java.lang.Object
    {

        /// <summary>
        /// Used by hexString as the reset point for its column counter. The check runs before the
        /// counter goes up from zero, so each row holds 21 characters, not 20.
        /// </summary>
        private const int CHAR_COUNT = 20;

        /// <summary>
        /// Serves both as the hex radix and as the byte row width in byteArrayToString.
        /// </summary>
        private const int SIXTEEN = 16;

        private const char FF = 'ÿ';

        /// <summary>
        /// Dumps length bytes starting at offset, with no bounds check, so offset plus length past
        /// the array end throws on indexing. With length 0 the loop is skipped and the result is
        /// two spaces, a newline and a blank line.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 59, 102, 102, 100, 194, 104, 103, 108, 98, 140, 145, 102, 169, 108, 105, 98, 
            201, 112, 127, 7, 231, 43, 241, 89, 127, 7, 140 })]
        private static string byteArrayToString(byte[] data, int offset, int length)
        {
            global::java.lang.StringBuffer result = new global::java.lang.StringBuffer();
            global::java.lang.StringBuffer textColumn = new global::java.lang.StringBuffer();
            // end is exclusive. count is 1-based, so count % 16 is 0 exactly on the 16th, 32nd and
            // later bytes of this call, whatever offset is.
            int end = length + offset;
            int index = offset;
            int count = 1;
            while (index < end)
            {
                // A C# byte is unsigned (0..255), so only 0x00..0x0F get the extra leading zero.
                // For example, 10 prints as " 0a" and 200 prints as " c8".
                if (data[index] < SIXTEEN)
                {
                    result.append(" 0");
                }
                else
                {
                    result.append(" ");
                }
                result.append(global::java.lang.Integer.toString((int)data[index], SIXTEEN));
                // Casting through sbyte sign-extends, so bytes 0x80 and above become chars
                // U+FF80..U+FFFF; for example, 0xC8 becomes U+FFC8.
                int ch = (ushort)(sbyte)data[index];
                int type = global::java.lang.Character.getType((char)ch);
                // In Java's Character types, 15 is CONTROL and 13 is LINE_SEPARATOR. Those chars
                // are shown as '.', and every other char is copied into the text column as is.
                if (type == 15 || type == 13)
                {
                    textColumn.append('.');
                }
                else
                {
                    textColumn.append((char)ch);
                }
                // After every 16th byte, the text column is appended to the row and then cleared
                // for the next row.
                if (count % SIXTEEN == 0)
                {
                    result.append(new global::java.lang.StringBuilder("  ").append((object)textColumn).append("\n").toString());
                    textColumn.setLength(0);
                }
                index++;
                count++;
            }
            // Flushes the last row unconditionally. If length is a multiple of 16, the text column
            // is already empty, so this adds a line holding just two spaces.
            result.append(new global::java.lang.StringBuilder("  ").append((object)textColumn).append("\n").toString());
            result.append("\n");
            return result.toString();
        }

        /// <summary>
        /// The class has only static methods, and this private constructor prevents instances.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 165, 136 })]
        private Hex()
            : base()
        {
        }

        /// <summary>
        /// Dumps the first len chars of data under a label line. A null data yields only the label
        /// line, and a len larger than the string throws from charAt. A null label is written by
        /// StringBuffer as the text "null".
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 178, 102, 102, 102, 114, 102, 98, 104, 126, 120, 140, 108, 108, 98, 143, 
            101, 127, 8, 103, 103, 98, 98, 228, 48, 238, 84, 105, 159, 8 })]
        public static string hexString(string data, int len, string label)
        {
            global::java.lang.StringBuffer hexRow = new global::java.lang.StringBuffer();
            global::java.lang.StringBuffer textRow = new global::java.lang.StringBuffer();
            global::java.lang.StringBuffer result = new global::java.lang.StringBuffer();
            {
                result.append(label).append("\n");
                if (data != null)
                {
                    int column = 0;
                    int index = 0;
                    while (index < len)
                    {
                        // toHexString is not padded, so codes differ in width: 'A' gives "41" and
                        // a newline gives "a".
                        hexRow.append(global::java.lang.Integer.toHexString((int)global::java.lang.String.instancehelper_charAt(data, index))).append(" ");
                        // Both \n and \r appear as the same two-character escape in the text row;
                        // only the hex row (a or d) tells them apart.
                        if (global::java.lang.String.instancehelper_charAt(data, index) == '\n' || global::java.lang.String.instancehelper_charAt(data, index) == '\r')
                        {
                            textRow.append("\\n");
                        }
                        else if (global::java.lang.String.instancehelper_charAt(data, index) == '\t')
                        {
                            textRow.append("\\t");
                        }
                        else
                        {
                            textRow.append(global::java.lang.String.instancehelper_charAt(data, index));
                        }
                        // column counts the chars already in the row before this one, so the flush
                        // fires once the 21st char of a row has been added.
                        if (column == CHAR_COUNT)
                        {
                            result.append(textRow.toString()).append("\n").append(hexRow).append("\n");
                            hexRow.setLength(0);
                            textRow.setLength(0);
                            column = 0;
                        }
                        else
                        {
                            column++;
                        }
                        index++;
                    }
                }
                // Writes the leftover partial row. When len is 0 or a multiple of 21, both buffers
                // are empty and nothing more is added.
                if (hexRow.length() > 0)
                {
                    result.append(textRow.toString()).append("\n").append(hexRow).append("\n");
                }
                return result.toString();
            }
        }

        /// <summary>
        /// Writes a header "label Length: len" followed by the byteArrayToString dump of
        /// data[0..len). Example: label "Packet\n", len 3 and bytes 01 41 42 give "Packet Length:
        /// 3", then " 01 41 42  .AB", then a blank line.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 26, 134, 99, 109, 118, 98, 136, 108, 98, 140, 104, 140, 143 })]
        public static string hexBytes(byte[] data, int len, string label)
        {
            global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
            {
                if (label != null)
                {
                    // Only one trailing newline is dropped, which keeps the length on the same
                    // line as the label.
                    if (global::java.lang.String.instancehelper_endsWith(label, "\n"))
                    {
                        string labelLine = global::java.lang.String.instancehelper_substring(label, 0, global::java.lang.String.instancehelper_length(label) - 1);
                        stringBuffer.append(labelLine);
                    }
                    else
                    {
                        stringBuffer.append(label);
                    }
                    stringBuffer.append(" Length: ");
                }
                else
                {
                    // With no label, the header falls back to "Data  Length: " (two spaces)
                    // followed by the length.
                    stringBuffer.append("Data  Length: ");
                }
                stringBuffer.append(len);
                stringBuffer.append("\n");
                // Always dumps from offset 0. len is not checked against data.Length, so a larger
                // value throws inside byteArrayToString.
                string dump = Hex.byteArrayToString(data, 0, len);
                stringBuffer.append(dump);
                return stringBuffer.toString();
            }
        }
    }
}
