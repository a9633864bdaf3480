/*
 * Defines an abstract char-to-byte converter and supplies instances of it by wrapping converters
 * from ORG.veltarix.LocalCharConverter. getConverter looks up a delegate for an encoding name and
 * returns it inside the nested adapter, whose members all forward unchanged to that delegate.
 * getDefault does the same for the name "USM94". The constructors are private or internal, so code
 * outside the assembly cannot subclass it.
 */
namespace org.veltarix.commons.charset.charconverter
{
    public abstract class LocalCharConverter : global::java.lang.Object
    {

        /// <summary>
        /// Converts the whole array in one call. The adapter lets a CharConversionException from
        /// its delegate pass straight through.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] { "java.io.CharConversionException" })]
        public abstract byte[] convertAll(char[] charr);

        /// <summary>
        /// In the adapter, returns the delegate's encoding name, which is not necessarily the
        /// string passed to getConverter.
        /// </summary>
        public abstract string getEncoding();

        public abstract void setIgnoreRecoverableErrors(bool b);

        /// <summary>
        /// The adapter returns the delegate's value unchanged.
        /// </summary>
        public abstract int getMaxBytesPerChar();

        /// <summary>
        /// Declared with IllegalArgumentException. The adapter hands the array to its delegate
        /// unchanged, leaving any checking to it.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException" })]
        public abstract void setSubstitutionBytes(byte[] barr);

        public abstract void setSubstitutionMode(bool b);

        /// <summary>
        /// Builds a new adapter on every call. The declared UnsupportedEncodingException can come
        /// only from the delegate lookup, because constructing the adapter throws no checked
        /// exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.io.UnsupportedEncodingException" })]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 172, 38, 129 })]
        public static global::org.veltarix.commons.charset.charconverter.LocalCharConverter getConverter(string encoding)
        {
            global::ORG.veltarix.LocalCharConverter.LocalCharConverter converter = global::ORG.veltarix.LocalCharConverter.LocalCharConverter.getConverter(encoding);
            // The null second argument only selects the internal constructor overload; its value
            // is never used.
            return new global::org.veltarix.commons.charset.charconverter.LocalCharConverter.CommonsConvertersLocalCharConverterAdapter(converter, (global::org.veltarix.commons.charset.charconverter.LocalCharConverter.CommonsConvertersLocalCharConverterAdapter)null);
        }

        /// <summary>
        /// Private, so nested types reach it only through the internal overload below.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 159, 104 })]
        private LocalCharConverter()
            : base()
        {
        }

        /// <summary>
        /// Shortcut for getConverter("USM94"). It returns a new adapter each time rather than a
        /// cached one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Throws(new string[] { "java.io.UnsupportedEncodingException" })]
        [global::IKVM.Attributes.LineNumberTable(43)]
        public static global::org.veltarix.commons.charset.charconverter.LocalCharConverter getDefault()
        {
            return global::org.veltarix.commons.charset.charconverter.LocalCharConverter.getConverter("USM94");
        }

        /// <summary>
        /// Takes an ignored argument and chains to the private constructor, giving the nested
        /// adapter a base constructor it can reach.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::IKVM.Attributes.LineNumberTable(17)]
        internal LocalCharConverter(global::org.veltarix.commons.charset.charconverter.LocalCharConverter a)
            : this()
        {
        }

        /// <summary>
        /// Forwards every abstract member to the delegate with the same arguments and returns its
        /// result unchanged. It adds no state or checks of its own.
        /// </summary>
        [global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Private)]
        [global::IKVM.Attributes.SourceFile("LocalCharConverter.java")]
        internal sealed class CommonsConvertersLocalCharConverterAdapter : global::org.veltarix.commons.charset.charconverter.LocalCharConverter
        {
            /// <summary>
            /// Set once in the constructor and never reassigned, so every forwarded call goes to
            /// the same converter.
            /// </summary>
            private global::ORG.veltarix.LocalCharConverter.LocalCharConverter @delegate;

            /// <summary>
            /// The entry point used by getConverter: b is ignored, and the work happens in the
            /// private constructor.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(124)]
            [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic)]
            internal CommonsConvertersLocalCharConverterAdapter(global::ORG.veltarix.LocalCharConverter.LocalCharConverter a, global::org.veltarix.commons.charset.charconverter.LocalCharConverter.CommonsConvertersLocalCharConverterAdapter b)
                : this(a)
            {
            }

            /// <summary>
            /// Passes null to the base overload only to select it; the base ignores the argument.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(new byte[] { 74, 105, 103 })]
            private CommonsConvertersLocalCharConverterAdapter(global::ORG.veltarix.LocalCharConverter.LocalCharConverter delegateX)
                : base((global::org.veltarix.commons.charset.charconverter.LocalCharConverter)null)
            {
                @delegate = delegateX;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.Throws(new string[] { "java.io.CharConversionException" })]
            [global::IKVM.Attributes.LineNumberTable(130)]
            public override byte[] convertAll(char[] a)
            {
                return @delegate.convertAll(a);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(135)]
            public override string getEncoding()
            {
                return @delegate.getEncoding();
            }

            /// <summary>
            /// The flag is stored in the delegate, not in the adapter, so reading state back
            /// depends on the delegate.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 107, 66, 110 })]
            public override void setIgnoreRecoverableErrors(bool b)
            {
                @delegate.setIgnoreRecoverableErrors(b);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(145)]
            public override int getMaxBytesPerChar()
            {
                return @delegate.getMaxBytesPerChar();
            }

            /// <summary>
            /// The array reference is passed on as is; the adapter makes no copy.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException" })]
            [global::IKVM.Attributes.LineNumberTable(new byte[] { 100, 110 })]
            public override void setSubstitutionBytes(byte[] a)
            {
                @delegate.setSubstitutionBytes(a);
            }

            /// <summary>
            /// Forwards the mode flag to the delegate; the adapter keeps no copy of it.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 104, 162, 110 })]
            public override void setSubstitutionMode(bool b)
            {
                @delegate.setSubstitutionMode(b);
            }
        }
    }
}
