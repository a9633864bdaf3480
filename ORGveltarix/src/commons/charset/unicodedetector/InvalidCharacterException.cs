/*
 * Unchecked exception describing a rejected character by its index and its text. getMessage
 * appends both to the base message. For example, message "Unknown character", position 3 and
 * characters "x" give "Unknown character; position = 3 [x]".
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
namespace org.veltarix.commons.charset.unicodedetector
{
    [global::System.Serializable]
    public class InvalidCharacterException : global::java.lang.RuntimeException
    {
        public virtual int getPosition()
        {
            return position;
        }
        
        public virtual string getCharacters()
        {
            return characters;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 178, 105, 103, 103 })]
        public InvalidCharacterException(string message, int position, string characters)
            : base(message)
        {
            this.position = position;
            this.characters = characters;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(47)]
        public override string getMessage()
        {
            // String.valueOf turns a null base message into the text "null" rather than failing.
            return new global::java.lang.StringBuilder(global::java.lang.String.valueOf(((object)(base.getMessage())))).append("; position = ").append(position).append(" [").append(characters).append("]").toString();
        }

        /// <summary>
        /// Passes serialization data only to the base class; this constructor sets neither position
        /// nor characters.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute]
        protected InvalidCharacterException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
        
        private int position;
        
        private string characters;
    }
}
