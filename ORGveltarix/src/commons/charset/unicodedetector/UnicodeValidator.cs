/*
 * Checks code points and script codes against the block and script definitions. The static
 * initializer builds ignoreScripts first and then allCodes, a map from each remaining script's
 * code to that script. isValidString walks the converter's code points and asks each one's block
 * whether it is valid. It throws InvalidCharacterException at the first failure, carrying that
 * code point's index. isValidScriptCode and isReverseScriptCode answer from allCodes alone.
 */
using System;
namespace org.veltarix.commons.charset.unicodedetector
{
    public class UnicodeValidator : global::java.lang.Object
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/Map<Ljava/lang/String;Lorg/veltarix/commons/charset/unicodedetector/VeltarixUnicodeScript;>;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 188, 102, 114, 110, 16, 232, 69 })]
        private static global::java.util.Map createCodeMap()
        {
            global::java.util.Map returnValue = new global::java.util.HashMap();
            
            VeltarixUnicodeScript[] values = VeltarixUnicodeScript.values();
            
            for (int i = 0; i < values.Length; i++)
            {
                VeltarixUnicodeScript script = values[i];
                
                // Scripts in ignoreScripts get no entry, so their codes are not valid script codes
                // unless another script uses the same code.
                if (!(UnicodeValidator.ignoreScripts.contains(((object)(script)))))
                {
                    // Repeated codes overwrite, so the script that comes later in values() keeps
                    // the code.
                    returnValue.put(((object)(script.getCode())), ((object)(script)));
                }
            }
            
            return returnValue;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 20, 109 })]
        public virtual bool isValidCharacter(int ch)
        {
            // Validity is decided by the block alone; the block returned by findBlockFor is used
            // directly.
            VeltarixUnicodeBlock block = blockList.findBlockFor(ch);
            return block.isValid(ch);
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 155, 159, 9 })]
        static  UnicodeValidator()
        {

            // Must run before createCodeMap, which reads ignoreScripts; in the reverse order the
            // list would still be null when the map is built.
            ignoreScripts = global::java.util.Arrays.asList((object[])new VeltarixUnicodeScript[]{VeltarixUnicodeScript.acj, VeltarixUnicodeScript.aia, VeltarixUnicodeScript.ahy});
            allCodes = createCodeMap();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 152, 232, 72, 139, 235, 54 })]
        public UnicodeValidator()
        {
            converter = new SurrogateConverter();
            blockList = new UnicodeBlockList();
        }
        
        public virtual void setConverter(SurrogateConverter converter)
        {
            this.converter = converter;
        }
        
        public virtual void setBlockList(UnicodeBlockList blockList)
        {
            this.blockList = blockList;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(61)]
        public virtual bool isValidScriptCode(string code)
        {
            // Exact string match against the keys, so letter case must agree.
            return allCodes.keySet().contains(((object)(code)));
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 30, 113 })]
        public virtual bool isReverseScriptCode(string code)
        {
            // An unknown code gives null and is reported as not reversed.
            VeltarixUnicodeScript value = (VeltarixUnicodeScript)(((VeltarixUnicodeScript)(allCodes.get(((object)(code)))))
            );
            if (value != null && value.isReverse())
            {
                return true;
            }
            return false;
        }

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lorg/veltarix/commons/charset/unicodedetector/VeltarixUnicodeScript;>;")]
        private static global::java.util.List ignoreScripts;
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/Map<Ljava/lang/String;Lorg/veltarix/commons/charset/unicodedetector/VeltarixUnicodeScript;>;")]
        private static global::java.util.Map allCodes;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 41, 98, 127, 6, 105, 156, 228, 60, 232, 70 })]
        public virtual bool isValidString(string text)
        {
            // index counts the values the converter yields, so it is a position in that sequence
            // and not necessarily an index into the text's chars.
            int index = 0;

            global::java.util.Iterator codePoints = converter.convert(text).iterator();
            while (codePoints.hasNext())
            {
                int ch = ((global::java.lang.Integer)(codePoints.next())).intValue();
                if (!(isValidCharacter(ch)))
                {
                    // Character.toChars gives one or two chars, so characters holds the whole
                    // offending code point, including a surrogate pair.
                    throw (new InvalidCharacterException("Unknown character",
                         index, new string(global::java.lang.Character.toChars(ch))));
                }
                index++;
            }
            // Invalid input ends in an exception instead of false, so any return here means every
            // code point passed.
            return true;
        }
        
        private SurrogateConverter converter;
        
        private UnicodeBlockList blockList;
    }
}
