/* Replacement for Windows' kernel32.dll WideCharToMultiByte: converts UTF-16 to UTF-8 (CP_UTF8, the
   one code page the console calls). With no buffer it returns the bytes needed; 0 on failure. */
#include <stdint.h>
#include <stddef.h>

int WideCharToMultiByte(unsigned codePage, unsigned flags, const uint16_t *wide, int wideLength,
                        unsigned char *out, int outSize, void *defaultChar, void *usedDefaultChar)
{
    int n = 0;
    if (codePage != 65001 || !wide)
        return 0;
    if (wideLength < 0)
        for (wideLength = 0; wide[wideLength++];);
    for (int i = 0; i < wideLength; i++)
    {
        uint32_t c = wide[i];
        unsigned char bytes[4];
        int length;
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < wideLength && wide[i + 1] >= 0xDC00 && wide[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (wide[++i] - 0xDC00);
        if (c < 0x80) { bytes[0] = c; length = 1; }
        else if (c < 0x800) { bytes[0] = 0xC0 | c >> 6; bytes[1] = 0x80 | (c & 0x3F); length = 2; }
        else if (c < 0x10000) { bytes[0] = 0xE0 | c >> 12; bytes[1] = 0x80 | (c >> 6 & 0x3F); bytes[2] = 0x80 | (c & 0x3F); length = 3; }
        else { bytes[0] = 0xF0 | c >> 18; bytes[1] = 0x80 | (c >> 12 & 0x3F); bytes[2] = 0x80 | (c >> 6 & 0x3F); bytes[3] = 0x80 | (c & 0x3F); length = 4; }
        if (outSize > 0)
        {
            if (n + length > outSize)
                return 0;
            for (int k = 0; k < length; k++)
                out[n + k] = bytes[k];
        }
        n += length;
    }
    return n;
}
