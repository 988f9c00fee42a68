using System;

internal sealed class HashUtility
{
    internal static uint ComputeStringHash(string s)
    {
        uint num2;
        if (s != null)
        {
            // This is 32-bit FNV-1a: each character is XORed in and then multiplied by the FNV
            // prime, wrapping modulo 2^32. A null input returns 0.
            num2 = 2166136261U;
            for (int num = 0; num < s.Length; num++)
            {
                num2 = ((uint)s[num] ^ num2) * 16777619U;
            }
        }
        else
        {
            num2 = 0U;
        }
        return num2;
    }
}
internal class MetadataStringAttribute : Attribute
{
    public MetadataStringAttribute(string value)
    {
    }
}
