/*
 * Computes a 32-bit FNV-1a hash over a string's UTF-16 characters.
 */
namespace TemplateEditor
{
    static class HashHelper
    {
        internal static uint ComputeStringHash(string s)
        {
            uint hash = 0;
            // Null yields 0, while an empty string yields the FNV offset basis.
            if (s != null)
            {
                hash = 2166136261;
                for (int i = 0; i < s.Length; i++)
                {
                    hash = (s[i] ^ hash) * 16777619;
                }
            }
            return hash;
        }


    }
}
