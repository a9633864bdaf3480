/*
 * Holds twelve boolean options and one NormalizeType value. The class only stores and returns them
 * and applies none of them itself. The constructor sets every default; each value is read through
 * an is/get method and changed through a matching setter, with no validation and no dependence
 * between settings. toString reports the whole state reflectively. The nested NormalizeType is a
 * Java-style enum with four fixed instances.
 */
namespace org.veltarix.commons.charset
{
    public class NACONormalizeSettings : global::java.lang.Object
    {

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static readonly object LOG;

        /// <summary>
        /// Starts false and changes only through setLeaveFirstComma, since the field is private.
        /// </summary>
        private bool leaveFirstComma;

        /// <summary>
        /// Starts false; read by isRetainTruncationChars.
        /// </summary>
        private bool retainTruncationChars;

        /// <summary>
        /// One of the four booleans that start true.
        /// </summary>
        private bool retainPunctuation;

        /// <summary>
        /// Starts true, like retainPunctuation.
        /// </summary>
        private bool doublePostPunctuation;

        /// <summary>
        /// Unlike the booleans, this reference can become null, through setNormalizeType(null); the
        /// constructor starts it at XWC_NORMALIZATION.
        /// </summary>
        private global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType normalizeType;

        /// <summary>
        /// Starts true.
        /// </summary>
        private bool simplifyCJKVariant;

        /// <summary>
        /// Starts true.
        /// </summary>
        private bool insertBlankBetweenEachVernacular;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool retainBar;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool retainSingleQuote;

        /// <summary>
        /// Starts false; its setter is declared before its getter, which changes nothing at run
        /// time.
        /// </summary>
        private bool retainHex07;

        /// <summary>
        /// internal rather than private, so code elsewhere in the assembly can set it directly,
        /// bypassing setLeaveTrailingCommas and any override of that setter.
        /// </summary>
        internal bool leaveTrailingCommas;

        /// <summary>
        /// internal like leaveTrailingCommas, so direct writes from the same assembly skip
        /// setMixedCase.
        /// </summary>
        internal bool mixedCase;

        /// <summary>
        /// internal, so setDecomposeUnicode is not the only way this value changes.
        /// </summary>
        internal bool decomposeUnicode;

        [global::IKVM.Attributes.LineNumberTable(25)]
        static NACONormalizeSettings()
        {
            LOG = global::org.slf4j.LoggerFactory.getLogger(global::ikvm.@internal.ClassLiteral<global::org.veltarix.commons.charset.NACONormalizeSettings>.Value);
        }

        /// <summary>
        /// Sets every default explicitly. retainPunctuation, doublePostPunctuation,
        /// simplifyCJKVariant and insertBlankBetweenEachVernacular start true, normalizeType starts
        /// at XWC_NORMALIZATION, and the other eight booleans start false. A different profile
        /// requires calling the setters after construction.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 164, 232, 87, 135, 135, 135, 135, 139, 135, 167, 167, 167, 167, 
            167, 167, 231, 11 })]
        public NACONormalizeSettings()
            : base()
        {
            {
                leaveFirstComma = false;
                retainTruncationChars = false;
                retainPunctuation = true;
                doublePostPunctuation = true;
                normalizeType = global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType.xwcNormalization;
                simplifyCJKVariant = true;
                insertBlankBetweenEachVernacular = true;
                retainBar = false;
                retainSingleQuote = false;
                retainHex07 = false;
                leaveTrailingCommas = false;
                mixedCase = false;
                decomposeUnicode = false;
            }
        }

        /// <summary>
        /// The accessors are virtual, so a subclass may override them. Nothing in this class calls
        /// them, and toString reads the fields directly, so such overrides do not change what
        /// toString prints.
        /// </summary>
        public virtual bool isLeaveFirstComma()
        {
            return leaveFirstComma;
        }

        public virtual bool isDecomposeUnicode()
        {
            return decomposeUnicode;
        }

        /// <summary>
        /// A plain assignment with no side effects. The setters can run in any order because no
        /// setting is derived from another.
        /// </summary>
        public virtual void setDecomposeUnicode(bool decomposeUnicode)
        {
            this.decomposeUnicode = decomposeUnicode;
        }

        /// <summary>
        /// Returns false until setRetainBar(true) is called.
        /// </summary>
        public virtual bool isRetainBar()
        {
            return retainBar;
        }

        public virtual void setRetainBar(bool retainBar)
        {
            this.retainBar = retainBar;
        }

        /// <summary>
        /// Returns false until setRetainSingleQuote(true) is called.
        /// </summary>
        public virtual bool isRetainSingleQuote()
        {
            return retainSingleQuote;
        }

        public virtual void setRetainSingleQuote(bool retainSingleQuote)
        {
            this.retainSingleQuote = retainSingleQuote;
        }

        /// <summary>
        /// Reads the internal field, so it also reflects direct writes made from elsewhere in the
        /// assembly.
        /// </summary>
        public virtual bool isMixedCase()
        {
            return mixedCase;
        }

        public virtual void setMixedCase(bool mixedCase)
        {
            this.mixedCase = mixedCase;
        }

        public virtual void setLeaveFirstComma(bool leaveFirstComma)
        {
            this.leaveFirstComma = leaveFirstComma;
        }

        public virtual bool isRetainTruncationChars()
        {
            return retainTruncationChars;
        }

        /// <summary>
        /// Stores the flag as given; calling it repeatedly with the same value has no further
        /// effect.
        /// </summary>
        public virtual void setRetainTruncationChars(bool retainTruncationChars)
        {
            this.retainTruncationChars = retainTruncationChars;
        }

        public virtual bool isRetainPunctuation()
        {
            return retainPunctuation;
        }

        /// <summary>
        /// Setting false turns off one of the options that are on by default.
        /// </summary>
        public virtual void setRetainPunctuation(bool retainPunctuation)
        {
            this.retainPunctuation = retainPunctuation;
        }

        public virtual bool isDoublePostPunctuation()
        {
            return doublePostPunctuation;
        }

        public virtual void setDoublePostPunctuation(bool doublePostPunctuation)
        {
            this.doublePostPunctuation = doublePostPunctuation;
        }

        /// <summary>
        /// Returns null if setNormalizeType(null) was called, so callers that switch on the result
        /// must allow for null.
        /// </summary>
        public virtual global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType getNormalizeType()
        {
            return normalizeType;
        }

        /// <summary>
        /// There is no null check: null is stored as given and later returned by getNormalizeType.
        /// </summary>
        public virtual void setNormalizeType(global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType normalizeType)
        {
            this.normalizeType = normalizeType;
        }

        public virtual bool isSimplifyCJKVariant()
        {
            return simplifyCJKVariant;
        }

        /// <summary>
        /// Setting false turns off a default-on option; nothing else is touched.
        /// </summary>
        public virtual void setSimplifyCJKVariant(bool simplifyCJKVariant)
        {
            this.simplifyCJKVariant = simplifyCJKVariant;
        }

        public virtual bool isInsertBlankBetweenEachVernacular()
        {
            return insertBlankBetweenEachVernacular;
        }

        /// <summary>
        /// Also default-on; the new value is stored with no checks.
        /// </summary>
        public virtual void setInsertBlankBetweenEachVernacular(bool insertBlankBetweenEachVernacular)
        {
            this.insertBlankBetweenEachVernacular = insertBlankBetweenEachVernacular;
        }

        public virtual bool isLeaveTrailingCommas()
        {
            return leaveTrailingCommas;
        }

        public virtual void setLeaveTrailingCommas(bool leaveTrailingCommas)
        {
            this.leaveTrailingCommas = leaveTrailingCommas;
        }

        public virtual void setRetainHex07(bool retainHex07)
        {
            this.retainHex07 = retainHex07;
        }

        public virtual bool isRetainHex07()
        {
            return retainHex07;
        }

        /// <summary>
        /// Uses ReflectionToStringBuilder with the default style, including transient fields and
        /// excluding static ones. The static LOG is therefore left out, and all thirteen instance
        /// fields appear, read straight from the fields.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(277)]
        public override string toString()
        {
            return global::org.apache.commons.lang.builder.ReflectionToStringBuilder.toString(this, (global::org.apache.commons.lang.builder.ToStringStyle)null, true, false);
        }

        /// <summary>
        /// A Java-style enum represented as a class. Its four singleton instances are created once
        /// in the static constructor, with ordinals 0 to 3 that match the __Enum values below.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lorg/veltarix/commons/charset/NACONormalizeSettings$NormalizeType;>;")]
        [global::IKVM.Attributes.SourceFile("NACONormalizeSettings.java")]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        public sealed class NormalizeType : global::java.lang.Enum
        {

            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
            internal static global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType xwcNormalization;

            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
            internal static global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType authorityNormalization;

            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
            internal static global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType fennebexNormalization;

            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
            internal static global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType instregNormalization;

            /// <summary>
            /// Holds the constants in declaration order. It is private and copied by values(), so
            /// callers cannot reorder or replace the shared constants.
            /// </summary>
            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Enum)]
            private static global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType[] allValues;

            /// <summary>
            /// Returns a fresh length-4 copy on each call, ordered XWC, AUTHORITY, FENNEBEX,
            /// INSTREG. Writing into the copy leaves allValues unchanged.
            /// </summary>
            [global::IKVM.Attributes.LineNumberTable(1)]
            public static global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType[] values()
            {
                global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType[] source = allValues;
                int length = source.Length;
                global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType[] array = new global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType[length];
                global::IKVM.Runtime.ByteCodeHelper.arraycopy_fast((global::System.Array)source, 0, (global::System.Array)array, 0, length);
                return array;
            }

            /// <summary>
            /// Passes the constant name and ordinal to java.lang.Enum, which supplies name(),
            /// ordinal() and ordering. Being private, it allows no instances beyond the four.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(31)]
            private NormalizeType(string s, int num)
                : base(s, num)
            {
                global::System.GC.KeepAlive(this);
            }

            /// <summary>
            /// Order matters: the four constants must exist before allValues is built from them,
            /// and each ordinal must equal its position in allValues.
            /// </summary>
            [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 174, 107, 101, 107, 101, 139, 101, 107, 229, 55 })]
            static NormalizeType()
            {
                xwcNormalization = new global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType("XWC_NORMALIZATION", 0);
                authorityNormalization = new global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType("AUTHORITY_NORMALIZATION", 1);
                fennebexNormalization = new global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType("FENNEBEX_NORMALIZATION", 2);
                instregNormalization = new global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType("INSTREG_NORMALIZATION", 3);
                allValues = new global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType[] { xwcNormalization, authorityNormalization, fennebexNormalization, instregNormalization };
            }

            /// <summary>
            /// Returns the same singleton held in the matching field, so reference comparison with
            /// == is valid.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(1)]
            public static global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType valueOf(string str)
            {
                // Lookup is by the exact constant name (for example "FENNEBEX_NORMALIZATION"), not by
                // the field name; java.lang.Enum.valueOf throws for an unknown name.
                return (global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType)(object)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType>.Value, str);
            }

            /// <summary>
            /// Public read-only access to the internal static fields, so every read yields the same
            /// instance that values() and valueOf return.
            /// </summary>
            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
            public static global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType XWC_NORMALIZATION
            {
                [global::IKVM.Attributes.HideFromJava]
                get
                {
                    return xwcNormalization;
                }
            }

            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
            public static global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType AUTHORITY_NORMALIZATION
            {
                [global::IKVM.Attributes.HideFromJava]
                get
                {
                    return authorityNormalization;
                }
            }

            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
            public static global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType FENNEBEX_NORMALIZATION
            {
                [global::IKVM.Attributes.HideFromJava]
                get
                {
                    return fennebexNormalization;
                }
            }

            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
            public static global::org.veltarix.commons.charset.NACONormalizeSettings.NormalizeType INSTREG_NORMALIZATION
            {
                [global::IKVM.Attributes.HideFromJava]
                get
                {
                    return instregNormalization;
                }
            }

            /// <summary>
            /// Mirrors the constants by ordinal; for example, FENNEBEX_NORMALIZATION = 2 matches
            /// fennebexNormalization's ordinal. Renumbering one side without the other breaks that
            /// match.
            /// </summary>
            [global::System.Serializable]
            [global::IKVM.Attributes.HideFromJava]
            public enum __Enum
            {
                XWC_NORMALIZATION = 0,
                AUTHORITY_NORMALIZATION = 1,
                FENNEBEX_NORMALIZATION = 2,
                INSTREG_NORMALIZATION = 3
            }
        }
    }
}
