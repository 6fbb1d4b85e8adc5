/*
 * Stand-in for SFADataManager.dll, the native library that ProtectedFilesManager imports, built
 * here as libSFADataManager.so. A protected file is a header ("SFAP" and a check value made from
 * the key) followed by the original bytes XORed with a keystream made from the key.
 * Strings arrive as UTF-16; paths may use Windows separators, and each backslash is read as '/'.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_READ_SOURCE 1
#define ERROR_WRITE_DESTINATION 2
#define ERROR_NOT_PROTECTED 3
#define ERROR_WRONG_KEY 4

static const char magic[4] = { 'S', 'F', 'A', 'P' };

static uint64_t splitmix64(uint64_t x)
{
    x += 0x9E3779B97F4A7C15ULL;
    x = (x ^ (x >> 30)) * 0xBF58476D1CE4E5B9ULL;
    x = (x ^ (x >> 27)) * 0x94D049BB133111EBULL;
    return x ^ (x >> 31);
}

static uint64_t hash_utf16(const uint16_t *text)
{
    uint64_t hash = 0xCBF29CE484222325ULL;
    for (; text != NULL && *text != 0; text++)
    {
        hash = (hash ^ *text) * 0x100000001B3ULL;
    }
    return hash;
}

/* UTF-16 path to a malloc'd UTF-8 string, with backslashes turned into slashes. */
static char *to_path(const uint16_t *text)
{
    size_t length = 0, out = 0;
    while (text != NULL && text[length] != 0)
    {
        length++;
    }
    char *path = malloc(length * 3 + 1);
    if (path == NULL)
    {
        return NULL;
    }
    for (size_t i = 0; i < length; i++)
    {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < length && text[i + 1] >= 0xDC00 && text[i + 1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        }
        if (c == '\\')
        {
            c = '/';
        }
        if (c < 0x80)
        {
            path[out++] = (char)c;
        }
        else if (c < 0x800)
        {
            path[out++] = (char)(0xC0 | (c >> 6));
            path[out++] = (char)(0x80 | (c & 0x3F));
        }
        else if (c < 0x10000)
        {
            path[out++] = (char)(0xE0 | (c >> 12));
            path[out++] = (char)(0x80 | ((c >> 6) & 0x3F));
            path[out++] = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            path[out++] = (char)(0xF0 | (c >> 18));
            path[out++] = (char)(0x80 | ((c >> 12) & 0x3F));
            path[out++] = (char)(0x80 | ((c >> 6) & 0x3F));
            path[out++] = (char)(0x80 | (c & 0x3F));
        }
    }
    path[out] = '\0';
    return path;
}

static FILE *open_file(const uint16_t *name, const char *mode)
{
    char *path = to_path(name);
    FILE *file = path != NULL ? fopen(path, mode) : NULL;
    free(path);
    return file;
}

/* Copies the rest of in to out, XORed with the keystream of seed. */
static int cipher_copy(FILE *in, FILE *out, uint64_t seed)
{
    unsigned char buffer[4096];
    uint64_t block = 0, stream = 0;
    size_t position = 0, count;
    while ((count = fread(buffer, 1, sizeof(buffer), in)) > 0)
    {
        for (size_t i = 0; i < count; i++, position++)
        {
            if (position % 8 == 0)
            {
                stream = splitmix64(seed ^ splitmix64(block++));
            }
            buffer[i] ^= (unsigned char)(stream >> (8 * (position % 8)));
        }
        if (fwrite(buffer, 1, count, out) != count)
        {
            return ERROR_WRITE_DESTINATION;
        }
    }
    return ferror(in) ? ERROR_READ_SOURCE : 0;
}

static int finish(FILE *in, FILE *out, int result)
{
    fclose(in);
    if (fclose(out) != 0 && result == 0)
    {
        result = ERROR_WRITE_DESTINATION;
    }
    return result;
}

int ProtectFile(const uint16_t *srcFile, const uint16_t *dstFile, const uint16_t *key)
{
    uint64_t seed = hash_utf16(key);
    uint64_t check = splitmix64(~seed);
    FILE *in = open_file(srcFile, "rb");
    if (in == NULL)
    {
        return ERROR_READ_SOURCE;
    }
    FILE *out = open_file(dstFile, "wb");
    if (out == NULL)
    {
        fclose(in);
        return ERROR_WRITE_DESTINATION;
    }
    if (fwrite(magic, 1, sizeof(magic), out) != sizeof(magic) || fwrite(&check, 1, sizeof(check), out) != sizeof(check))
    {
        return finish(in, out, ERROR_WRITE_DESTINATION);
    }
    return finish(in, out, cipher_copy(in, out, seed));
}

int UnProtectFile(const uint16_t *srcFile, const uint16_t *dstFile, const uint16_t *key)
{
    uint64_t seed = hash_utf16(key);
    char header[sizeof(magic)];
    uint64_t check;
    FILE *in = open_file(srcFile, "rb");
    if (in == NULL)
    {
        return ERROR_READ_SOURCE;
    }
    if (fread(header, 1, sizeof(header), in) != sizeof(header) || memcmp(header, magic, sizeof(magic)) != 0
        || fread(&check, 1, sizeof(check), in) != sizeof(check))
    {
        fclose(in);
        return ERROR_NOT_PROTECTED;
    }
    if (check != splitmix64(~seed))
    {
        fclose(in);
        return ERROR_WRONG_KEY;
    }
    FILE *out = open_file(dstFile, "wb");
    if (out == NULL)
    {
        fclose(in);
        return ERROR_WRITE_DESTINATION;
    }
    return finish(in, out, cipher_copy(in, out, seed));
}

/* A key of 48 hex digits: 16 from the hardware ID, 32 from fresh random bytes. Returned as a
 * BSTR: a 4-byte length in bytes, the UTF-16 characters and a zero, pointed at past the length. */
uint16_t *GenerateKey(const uint16_t *hardwareID)
{
    static const char digits[] = "0123456789ABCDEF";
    unsigned char random[16];
    char key[49];
    FILE *source = fopen("/dev/urandom", "rb");
    if (source == NULL)
    {
        return NULL;
    }
    size_t count = fread(random, 1, sizeof(random), source);
    fclose(source);
    if (count != sizeof(random))
    {
        return NULL;
    }
    snprintf(key, 17, "%016llX", (unsigned long long)hash_utf16(hardwareID));
    for (size_t i = 0; i < sizeof(random); i++)
    {
        key[16 + 2 * i] = digits[random[i] >> 4];
        key[17 + 2 * i] = digits[random[i] & 0x0F];
    }
    key[48] = '\0';

    uint32_t bytes = 48 * sizeof(uint16_t);
    unsigned char *block = malloc(sizeof(bytes) + bytes + sizeof(uint16_t));
    if (block == NULL)
    {
        return NULL;
    }
    memcpy(block, &bytes, sizeof(bytes));
    uint16_t *text = (uint16_t *)(block + sizeof(bytes));
    for (size_t i = 0; i <= 48; i++)
    {
        text[i] = (uint16_t)key[i];
    }
    return text;
}
