/*
 * Turns a comma-separated list of hexadecimal code points and dash-joined ranges into a set of
 * Integer code points. convert returns a shared static empty set for empty input. Otherwise
 * asRanges splits the text on commas, and withRangesSplit expands each piece into every code point
 * it covers. For example, "41-43,61" gives {0x41, 0x42, 0x43, 0x61}.
 */
namespace org.veltarix.commons.charset.unicodedetector
{
    public class BlackListConverter : global::java.lang.Object
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(6)]
        public BlackListConverter()
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/Set<Ljava/lang/Integer;>;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 164, 104, 134 })]
        public virtual global::java.util.Set convert(string blackList)
        {
            if (global::java.lang.String.instancehelper_isEmpty(blackList))
            {
                // Each empty call gets the same instance, created once in the static constructor,
                // so every such caller shares one set object.
                return BlackListConverter.empty;
            }
            return withRangesSplit(asRanges(blackList));
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(29)]
        private string[] asRanges(string blackList)
        {
            return global::java.lang.String.instancehelper_split(blackList, ",");
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("([Ljava/lang/String;)Ljava/util/Set<Ljava/lang/Integer;>;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 175, 102, 113, 110, 109, 119, 102, 191, 2, 52, 230, 57, 235, 76 })]
        private global::java.util.Set withRangesSplit(string[] ranges)
        {
            global::java.util.Set returnValue = new global::java.util.HashSet();
            
            int count = ranges.Length;
            
            for (int index = 0; index < count; ++index)
            {
                string s = ranges[index];
                // A piece without a dash yields a one-element array, so cp2 falls back to cp and
                // the piece adds a single code point. Any parts after a second dash are not read.
                string[] split = global::java.lang.String.instancehelper_split(s, "-");
                // Both ends are parsed in radix 16, so "41-43" gives cp = 0x41 and cp2 = 0x43.
                // Non-hex text makes parseInt throw NumberFormatException.
                int cp = global::java.lang.Integer.parseInt(((string)(split[0])), 16);
                int cp2 = split.Length != 1 ? global::java.lang.Integer.parseInt(((string)(split[1])), 16) : cp;
                // A reversed range such as "43-41" is rejected with the offending piece in the
                // message, not silently treated as empty.
                if (!(cp <= cp2))
                {
                    throw new global::java.lang.IllegalArgumentException(new global::java.lang.StringBuilder("Invalid Black List range: ").append(s).toString());
                }

                // The range is inclusive at both ends. Because the result is a HashSet,
                // overlapping ranges such as "41-43,42" keep each code point once.
                while (cp <= cp2) 
                {
                    returnValue.add(((object)(global::java.lang.Integer.valueOf(cp))));
                    cp = cp + 1;
                }
            }
            
            return returnValue;
        }
        
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/Set<Ljava/lang/Integer;>;")]
        private static global::java.util.Set empty;

        [global::IKVM.Attributes.LineNumberTableAttribute(8)]
        static  BlackListConverter()
        {

            empty = new global::java.util.HashSet();
        }
    }
}
