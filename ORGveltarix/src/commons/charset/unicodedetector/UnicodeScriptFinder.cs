/*
 * Finds the scripts used in a text. The static scriptByBlock map is built once from the blocks
 * each script declares. For each code point, blockList finds its block, the map gives that block's
 * script, and the script's own determineScript(ch) refines it. Code points whose block has no
 * script get ahz. getScriptsFor keeps each distinct script in first-seen order, and getScriptCodes
 * turns that list into codes, leaving out acj and aia. converter and blockList are per instance,
 * default to fresh objects and can be replaced through the setters.
 */
namespace org.veltarix.commons.charset.unicodedetector
{
    public class UnicodeScriptFinder : global::java.lang.Object
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("()Ljava/util/Map<Lorg/veltarix/commons/charset/unicodedetector/VeltarixUnicodeBlock;Lorg/veltarix/commons/charset/unicodedetector/VeltarixUnicodeScript;>;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 183, 102, 114, 105, 121, 43, 12, 235, 71 })]
        private static global::java.util.Map createBlockMap()
        {
            // The map is filled in values() order. put replaces an existing entry, so if two
            // scripts list the same block, the later script wins.
            global::java.util.Map returnValue = new global::java.util.HashMap();
            
            VeltarixUnicodeScript[] values = VeltarixUnicodeScript.values();
            
            for (int i = 0; i < values.Length; i++)
            {
                VeltarixUnicodeScript script = values[i];
                
                // Scripts without blocks are never map values, so getScriptFor can reach them only
                // through determineScript.
                if (script.hasUnicodeBlocks())
                {
                    VeltarixUnicodeBlock[] blocks = script.getUnicodeBlocks();
                    
                    for (int j = 0; j < blocks.Length; j++)
                    {
                        VeltarixUnicodeBlock block = blocks[j];
                        
                        returnValue.put(((object)(block)), ((object)(script)));
                    }
                }
            }
            
            return returnValue;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/List<Lorg/veltarix/commons/charset/unicodedetector/VeltarixUnicodeScript;>;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 25, 102, 127, 6, 46, 168 })]
        public virtual global::java.util.List getScriptsFor(string text)
        {
            // LinkedHashSet drops repeats but keeps first-occurrence order: scripts A, B, A give
            // [A, B].
            global::java.util.Set returnValue = new global::java.util.LinkedHashSet();

            // The converter decides how the text is cut into Integer code points; this loop only
            // reads the values it yields.
            global::java.util.Iterator codePoints = converter.convert(text).iterator();
            while (codePoints.hasNext())
            {
                int ch = ((global::java.lang.Integer)(codePoints.next())).intValue();
                returnValue.add(((object)(getScriptFor(ch))));
            }
            // The set is copied into an ArrayList so callers get a List in the same order.
            return new global::java.util.ArrayList((global::java.util.Collection)returnValue);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 38, 109, 113 })]
        public virtual VeltarixUnicodeScript getScriptFor(int ch)
        {
            VeltarixUnicodeBlock block = blockList.findBlockFor(ch);
            // get yields null when the block has no entry in the map.
            VeltarixUnicodeScript value = (VeltarixUnicodeScript)(((VeltarixUnicodeScript)(scriptByBlock.get(((object)(block)
                                                                                                  )))));
            // A mapped script gets the final word through determineScript; an unmapped block falls
            // back to ahz.
            return value != null ? value.determineScript(ch) : VeltarixUnicodeScript.ahz;
        }
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/Map<Lorg/veltarix/commons/charset/unicodedetector/VeltarixUnicodeBlock;Lorg/veltarix/commons/charset/unicodedetector/VeltarixUnicodeScript;>;")]
        private static global::java.util.Map scriptByBlock;

        [global::IKVM.Attributes.LineNumberTableAttribute(11)]
        static  UnicodeScriptFinder()
        {

            // Built once when the class is initialized and shared by all instances, so
            // setBlockList does not change which blocks map to which script.
            scriptByBlock = createBlockMap();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 150, 232, 70, 139, 235, 56 })]
        public UnicodeScriptFinder()
        {
            // Defaults used until setConverter or setBlockList replaces them.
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
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/List<Ljava/lang/String;>;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 9, 102, 123, 104, 104, 237, 61, 232, 70 })]
        public virtual global::java.util.List getScriptCodes(string text)
        {
            global::java.util.ArrayList returnValue = new global::java.util.ArrayList();

            // Each script appears at most once here, because getScriptsFor has already removed
            // repeats.
            global::java.util.Iterator scripts = getScriptsFor(text).iterator();
            while (scripts.hasNext())
            {
                VeltarixUnicodeScript script = (VeltarixUnicodeScript
                                           )(((VeltarixUnicodeScript)(scripts.next())));
                // acj and aia are left out of the codes. For example, WidthScriptDeterminer falls
                // back to acj outside its ranges.
                if ((script != (VeltarixUnicodeScript.acj)) && (script != (VeltarixUnicodeScript.aia)))
                {
                    returnValue.add(((object)(script.getCode())));
                }
            }
            return returnValue;
        }
        
        private SurrogateConverter converter;
        
        private UnicodeBlockList blockList;
    }
}
