/*
 * Computes a 32-bit FNV-1a hash of a string, with null giving zero, and declares an attribute
 * taking one string.
 */
using System;

internal sealed class HashUtility
{
    internal static uint ComputeStringHash(string s)
    {
        uint hash;
        if (s != null)
        {
            hash = 2166136261U;
            for (int i = 0; i < s.Length; i++)
            {
                // Each char is XORed in, then multiplied by the FNV prime; overflow wraps modulo
                // 2^32.
                hash = (s[i] ^ hash) * 16777619U;
            }
        }
        else
        {
            hash = 0U;
        }
        return hash;
    }
}
internal class MetadataStringAttribute : Attribute
{
    public MetadataStringAttribute(string value)
    {
    }
}
