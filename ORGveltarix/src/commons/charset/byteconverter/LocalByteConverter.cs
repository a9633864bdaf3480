using System;
using String = java.lang.String;
using UnsupportedEncodingException = java.io.UnsupportedEncodingException;

namespace org.veltarix.commons.charset.byteconverter
{
	/// <summary>
	/// Converters are obtained only through getConverter or getDefault.
	/// </summary>
	public abstract class LocalByteConverter
	{
	    public abstract int convert(byte[] inBuf, int inBufOffset, int len, char[] outBuf, int outBufOffset, int outBufLen);
    public abstract char[] convertAll(byte[] srcBuf, int offset, int len);
    public abstract char[] convertAll(byte[] srcBuf);
    public abstract int getMaxCharsPerByte();
    public abstract void setIgnoreRecoverableErrors(bool b);
    public abstract System.String getCharacterEncoding();


    /// <summary>
    /// Wraps a converter from the ORG.veltarix namespace so callers only see this abstract type;
    /// every member forwards its arguments and result unchanged.
    /// </summary>
    internal sealed class CommonsConvertersLocalByteConverterAdapter : LocalByteConverter
    {
        private ORG.veltarix.LocalByteConverter.LocalByteConverter delegate_;

        internal CommonsConvertersLocalByteConverterAdapter(ORG.veltarix.LocalByteConverter.LocalByteConverter delegate_)
        {
            this.delegate_ = delegate_;
        }

        public override char[] convertAll(byte[] srcBuf, int offset, int len)
        {
            return delegate_.convertAll(srcBuf, offset, len);
        }

        public override char[] convertAll(byte[] srcBuf)
        {
            return delegate_.convertAll(srcBuf);
        }

        /// <summary>
        /// Returns whatever count the delegate reports; inBufOffset/len bound the bytes read and
        /// outBufOffset/outBufLen the space written.
        /// </summary>
        public override int convert(byte[] inBuf, int inBufOffset, int len, char[] outBuf, int outBufOffset, int outBufLen)
        {
            return delegate_.convert(inBuf, inBufOffset, len, outBuf, outBufOffset,
                    outBufLen);
        }

        public override int getMaxCharsPerByte()
        {
            return delegate_.getMaxCharsPerByte();
        }

        public override void setIgnoreRecoverableErrors(bool b)
        {
            // The flag goes through an int and back, so the delegate always receives the same
            // value as b.
            int bx = b ? 1 : 0;
            delegate_.setIgnoreRecoverableErrors((bx) != 0);
        }

        public override System.String getCharacterEncoding()
        {
            return delegate_.getCharacterEncoding();
        }
    }

    /// <summary> Return (getting it if necessary) an instance of a LocalByteConverter
    /// that converts bytes into characters of the given encoding standard.
    /// </summary>
    /// <param name="encoding">The encoding code
    /// </param>
    /// <returns> A LocalByteConverter that will convert bytes into
    /// characters.
    /// </returns>
    public static LocalByteConverter getConverter(System.String encoding)
    {
        // A new adapter is built on every call, so two calls never return the same instance even
        // if the wrapped converter is shared.
        LocalByteConverter.CommonsConvertersLocalByteConverterAdapter adapter = new LocalByteConverter.CommonsConvertersLocalByteConverterAdapter(
                ORG.veltarix.LocalByteConverter.LocalByteConverter.getConverter(encoding));

        return adapter;
    }
    
    /// <summary> Return (getting it if necessary) an instance of a LocalByteConverter
    /// for the default character encoding.
    /// Normally, this is equivalent to LocalByteConverter.getConverter("USM94").
    /// </summary>
    /// <returns> A LocalByteConverter that will convert bytes into
    /// characters.
    /// </returns>
    public static LocalByteConverter getDefault()
    {
        // The default is fixed to the "USM94" code here, so it does not follow any platform or JVM
        // default encoding.
        return getConverter("USM94");
    }
    }
}
