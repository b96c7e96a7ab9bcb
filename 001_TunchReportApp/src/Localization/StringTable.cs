/*
 * Turns one byte array into 200 strings. The static constructor rewrites the array in place with
 * an XOR mask that depends on each byte's position. After that, each public getter returns one
 * string: a fixed UTF-8 slice of the array, named by an offset and a byte count. The first call to
 * a getter goes through Decode, which converts the slice and stores the result in that getter's
 * slot of CachedStrings. Later calls return the stored string directly. The getters' ranges sit
 * back to back from offset 0 to 2886, with no gap and no overlap. So each range's offset equals
 * the previous range's offset plus its length.
 */
using System.Runtime.InteropServices;


namespace Localization;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class StringTable
{
    /// <summary>
    /// Holds the table bytes. Once the static constructor has run, these are the restored bytes
    /// that Decode reads as UTF-8. Every offset and length passed by a getter is a byte position or
    /// byte count in this array, not a character position in any string.
    /// </summary>
    internal static byte[] EncryptedBytes;

    /// <summary>
    /// Has one slot per getter, indexes 0 to 199. A null slot means that string has not been
    /// produced yet. A filled slot makes the getter's null-coalescing expression return at once, so
    /// in single-threaded use Decode runs at most once per index. The slot count has to cover the
    /// highest getter index, or that getter would index past the end.
    /// </summary>
    internal static string[] CachedStrings;

    /// <summary>
    /// Turns length bytes starting at offset into a string with the UTF-8 decoder, stores it in
    /// CachedStrings[index] and returns that same string. Because length counts bytes, a slice
    /// holding multibyte sequences yields fewer characters than its length. If offset or length
    /// fall outside the array, Encoding.GetString throws and nothing is stored, so the next call
    /// tries again and throws again.
    /// </summary>
    private static string Decode(int index, int offset, int length)
    {
        // Encoding.UTF8 replaces malformed byte sequences with the replacement character instead
        // of throwing. A slice cut in the middle of a multibyte sequence still produces a string.
        string value = System.Text.Encoding.UTF8.GetString(EncryptedBytes, offset, length);
        // Storing before returning is what lets the next call to the same getter skip decoding.
        // Two threads that both find the slot null each decode the same bytes and store equal
        // strings, and the later write simply replaces the earlier one.
        CachedStrings[index] = value;
        return value;
    }

    /// <summary>
    /// The runtime runs this once, before the first access to any member of the class. So the XOR
    /// pass has always finished by the time a getter calls Decode. The cache is allocated before
    /// the byte array is filled and transformed.
    /// </summary>
    static StringTable()
    {
        // Sized for the 200 getters. Every slot starts as null, which the getters read as "not
        // decoded yet".
        CachedStrings = new string[200];
        // The bytes in this literal are stored in transformed form. They only become the text that
        // the getters slice after the loop below has passed over every position.
        EncryptedBytes = new byte[]
        {
            227, 197, 203, 198, 220, 221, 201, 206, 214, 131,
            193, 197, 203, 206, 202, 133, 202, 218, 203, 202,
            201, 208, 206, 217, 156, 227, 209, 194, 197, 192,
            219, 199, 238, 171, 233, 234, 237, 234, 252, 249,
            231, 231, 174, 161, 195, 233, 240, 224, 232, 187,
            236, 241, 251, 191, 240, 244, 241, 246, 254, 226,
            243, 183, 255, 240, 147, 197, 184, 129, 129, 138,
            130, 132, 154, 195, 172, 136, 133, 130, 138, 150,
            159, 212, 168, 145, 145, 154, 146, 148, 138, 221,
            164, 132, 152, 148, 156, 167, 175, 187, 167, 187,
            186, 225, 139, 162, 174, 167, 165, 175, 253, 164,
            171, 168, 170, 180, 182, 188, 176, 171, 243, 188,
            177, 167, 185, 167, 183, 163, 189, 186, 68, 92,
            65, 71, 74, 64, 91, 3, 90, 66, 77, 77,
            117, 104, 98, 113, 109, 122, 106, 124, 98, 114,
            85, 94, 64, 92, 67, 94, 80, 67, 104, 118,
            120, 114, 120, 125, 97, 104, 126, 108, 114, 107,
            121, 76, 103, 100, 108, 108, 116, 126, 95, 108,
            119, 123, 96, 36, 39, 42, 82, 80, 38, 83,
            44, 45, 41, 46, 81, 40, 91, 92, 94, 43,
            85, 34, 83, 34, 36, 36, 32, 38, 67, 73,
            79, 64, 60, 79, 68, 77, 69, 54, 68, 53,
            79, 52, 50, 49, 14, 9, 122, 125, 10, 125,
            13, 125, 118, 0, 120, 119, 113, 2, 118, 0,
            28, 26, 30, 111, 111, 25, 105, 57, 54, 124,
            29, 28, 121, 46, 45, 44, 211, 226, 198, 223,
            207, 195, 197, 201, 130, 207, 201, 194, 195, 201,
            215, 192, 148, 155, 253, 215, 202, 218, 206, 157,
            215, 203, 192, 216, 196, 206, 148, 212, 249, 171,
            204, 205, 161, 194, 193, 162, 219, 218, 217, 216,
            168, 211, 236, 236, 233, 187, 244, 240, 253, 250,
            242, 238, 247, 179, 248, 240, 229, 183, 245, 249,
            152, 142, 137, 141, 151, 207, 137, 149, 146, 138,
            146, 132, 130, 201, 168, 140, 153, 158, 150, 138,
            155, 223, 157, 158, 134, 154, 134, 144, 130, 146,
            144, 213, 191, 165, 188, 160, 162, 239, 226, 158,
            173, 165, 180, 182, 167, 181, 161, 153, 138, 179,
            183, 188, 176, 182, 164, 253, 129, 188, 182, 165,
            161, 182, 166, 176, 10, 120, 71, 69, 91, 91,
            69, 66, 76, 80, 124, 117, 83, 73, 71, 77,
            26, 105, 93, 73, 81, 77, 72, 124, 81, 71,
            89, 71, 87, 67, 93, 90, 100, 71, 97, 106,
            107, 97, 127, 104, 34, 98, 99, 117, 111, 113,
            101, 113, 115, 116, 118, 57, 119, 108, 60, 111,
            119, 98, 101, 120, 100, 114, 112, 59, 38, 2,
            11, 12, 0, 28, 9, 77, 0, 6, 12, 14,
            8, 0, 23, 69, 14, 20, 88, 24, 16, 16,
            8, 21, 23, 1, 80, 18, 25, 26, 4, 0,
            62, 46, 58, 105, 102, 7, 27, 4, 6, 99,
            45, 40, 53, 42, 37, 49, 57, 51, 113, 119,
            18, 54, 63, 56, 60, 32, 53, 113, 51, 47,
            36, 60, 216, 206, 204, 137, 193, 193, 140, 254,
            219, 208, 212, 196, 203, 135, 192, 196, 206, 222,
            151, 205, 215, 210, 217, 157, 192, 220, 220, 221,
            212, 214, 215, 222, 170, 239, 237, 253, 235, 236,
            248, 232, 230, 173, 160, 209, 234, 226, 229, 246,
            255, 187, 251, 246, 236, 237, 249, 254, 230, 179,
            228, 249, 243, 183, 247, 249, 133, 136, 131, 199,
            162, 134, 143, 136, 140, 144, 133, 193, 144, 134,
            136, 140, 158, 213, 180, 144, 157, 154, 146, 142,
            151, 211, 153, 130, 214, 154, 157, 134, 185, 162,
            166, 174, 226, 239, 168, 172, 175, 162, 167, 164,
            162, 235, 228, 170, 168, 251, 188, 182, 187, 172,
            252, 179, 189, 167, 240, 188, 183, 163, 183, 189,
            10, 95, 64, 64, 93, 15, 79, 66, 79, 83,
            85, 85, 67, 85, 10, 105, 83, 88, 93, 87,
            77, 90, 106, 88, 64, 64, 89, 94, 88, 127,
            67, 92, 110, 78, 112, 121, 103, 125, 117, 66,
            67, 96, 116, 104, 112, 102, 112, 96, 126, 78,
            108, 122, 82, 126, 111, 105, 64, 102, 126, 68,
            98, 116, 104, 69, 2, 4, 13, 7, 7, 23,
            65, 57, 23, 13, 3, 9, 75, 47, 51, 44,
            62, 86, 52, 16, 29, 26, 18, 14, 23, 94,
            6, 64, 91, 69, 68, 71, 124, 9, 5, 99,
            96, 41, 46, 38, 15, 10, 13, 107, 104, 33,
            41, 44, 23, 22, 114, 119, 56, 50, 43, 27,
            59, 61, 52, 23, 57, 59, 48, 48, 216, 255,
            192, 204, 142, 220, 201, 193, 199, 192, 212, 196,
            194, 135, 194, 202, 214, 223, 221, 203, 158, 214,
            207, 157, 220, 220, 196, 145, 215, 151, 194, 212,
            230, 226, 236, 169, 217, 230, 226, 203, 214, 206,
            160, 199, 207, 201, 192, 165, 252, 244, 244, 253,
            251, 237, 178, 219, 251, 224, 243, 249, 243, 229,
            196, 231, 133, 140, 175, 166, 162, 171, 191, 174,
            173, 179, 165, 190, 181, 163, 187, 181, 168, 180,
            188, 152, 138, 158, 186, 148, 158, 150, 182, 184,
            184, 179, 178, 156, 185, 168, 160, 172, 188, 152,
            165, 163, 166, 172, 183, 178, 226, 149, 161, 166,
            163, 184, 180, 188, 240, 157, 181, 179, 129, 170,
            163, 165, 179, 186, 244, 131, 69, 71, 93, 68,
            75, 15, 101, 67, 68, 76, 82, 76, 71, 83,
            77, 74, 84, 11, 22, 9, 14, 15, 18, 13,
            2, 3, 115, 68, 69, 67, 91, 88, 111, 121,
            40, 71, 111, 98, 105, 45, 56, 35, 100, 101,
            43, 74, 73, 40, 99, 98, 97, 96, 62, 63,
            90, 114, 96, 126, 48, 95, 121, 57, 52, 47,
            74, 60, 13, 0, 9, 7, 24, 77, 88, 67,
            51, 0, 11, 23, 8, 0, 90, 47, 1, 9,
            27, 95, 70, 93, 53, 28, 28, 21, 86, 39,
            1, 7, 35, 63, 49, 105, 116, 111, 7, 44,
            48, 34, 52, 97, 124, 103, 23, 12, 22, 13,
            29, 11, 29, 16, 12, 13, 23, 1, 19, 16,
            18, 26, 29, 0, 231, 229, 225, 234, 229, 234,
            224, 247, 235, 237, 227, 238, 242, 239, 225, 247,
            238, 206, 214, 218, 214, 159, 238, 216, 194, 220,
            194, 197, 150, 231, 198, 220, 228, 255, 168, 236,
            252, 253, 227, 255, 173, 211, 232, 238, 227, 233,
            237, 253, 180, 207, 237, 247, 253, 247, 206, 248,
            226, 252, 226, 229, 184, 208, 251, 249, 142, 142,
            134, 210, 141, 128, 129, 157, 141, 141, 133, 143,
            146, 200, 137, 132, 147, 149, 143, 144, 144, 155,
            147, 138, 220, 139, 145, 156, 154, 191, 188, 207,
            167, 166, 242, 186, 189, 128, 160, 169, 144, 166,
            176, 174, 180, 179, 150, 160, 185, 180, 170, 189,
            254, 164, 252, 155, 189, 161, 189, 159, 185, 247,
            233, 245, 6, 11, 107, 92, 93, 91, 67, 64,
            71, 81, 0, 28, 6, 11, 4, 118, 91, 86,
            72, 85, 91, 31, 1, 29, 30, 19, 103, 84,
            95, 80, 92, 65, 42, 54, 40, 37, 46, 92,
            99, 120, 112, 96, 101, 33, 59, 39, 40, 37,
            94, 122, 108, 124, 62, 34, 60, 80, 91, 94,
            62, 119, 123, 126, 89, 88, 68, 13, 5, 30,
            45, 39, 45, 62, 49, 49, 33, 54, 39, 32,
            74, 42, 84, 84, 40, 17, 17, 26, 18, 20,
            10, 93, 36, 4, 24, 20, 28, 39, 47, 59,
            39, 59, 58, 97, 11, 34, 46, 39, 37, 47,
            125, 36, 43, 40, 42, 52, 54, 60, 48, 43,
            115, 50, 62, 55, 34, 52, 38, 56, 38, 33,
            217, 220, 193, 199, 202, 192, 219, 131, 218, 194,
            205, 205, 246, 207, 203, 192, 212, 210, 192, 153,
            237, 208, 218, 201, 197, 210, 194, 212, 150, 228,
            219, 217, 255, 255, 225, 230, 224, 252, 216, 248,
            236, 224, 232, 211, 227, 247, 235, 247, 238, 236,
            241, 247, 248, 235, 241, 176, 241, 252, 254, 255,
            243, 244, 224, 252, 133, 133, 198, 157, 150, 155,
            221, 223, 213, 205, 208, 207, 214, 201, 213, 168,
            159, 143, 153, 149, 187, 155, 149, 137, 166, 156,
            132, 144, 154, 205, 212, 208, 166, 164, 171, 168,
            162, 173, 190, 164, 166, 164, 165, 251, 244, 242,
            244, 245, 224, 239, 239, 225, 236, 238, 153, 179,
            166, 182, 162, 241, 162, 191, 177, 245, 99, 123,
            8, 72, 74, 75, 94, 72, 81, 80, 0, 78,
            64, 7, 80, 77, 95, 27, 111, 80, 80, 121,
            104, 112, 18, 92, 66, 17, 116, 69, 93, 81,
            109, 110, 40, 106, 97, 98, 124, 120, 118, 102,
            114, 47, 81, 110, 106, 67, 78, 86, 56, 90,
            113, 113, 114, 120, 113, 103, 121, 126, 120, 84,
            123, 123, 4, 14, 11, 29, 7, 1, 11, 77,
            76, 77, 78, 15, 3, 19, 19, 10, 8, 16,
            57, 44, 57, 48, 48, 57, 51, 52, 51, 36,
            44, 57, 55, 49, 4, 2, 24, 13, 30, 14,
            0, 1, 3, 7, 9, 20, 11, 14, 10, 12,
            20, 31, 17, 12, 19, 12, 18, 9, 27, 29,
            25, 3, 31, 5, 29, 17, 227, 254, 229, 251,
            251, 253, 249, 249, 234, 230, 238, 232, 243, 234,
            243, 241, 239, 245, 255, 234, 234, 250, 242, 238,
            240, 242, 254, 229, 255, 250, 251, 251, 211, 219,
            202, 197, 203, 206, 200, 223, 199, 209, 200, 196,
            200, 206, 209, 200, 215, 213, 213, 216, 208, 216,
            221, 211, 215, 192, 213, 195, 222, 197, 220, 218,
            174, 162, 189, 164, 168, 170, 165, 191, 173, 173,
            163, 174, 165, 168, 166, 164, 182, 175, 191, 184,
            185, 190, 176, 177, 187, 166, 189, 179, 191, 181,
            189, 166, 135, 158, 156, 129, 129, 156, 131, 158,
            143, 138, 149, 140, 145, 174, 170, 131, 142, 150,
            226, 249, 140, 186, 175, 168, 190, 167, 240, 163,
            179, 180, 177, 188, 92, 78, 76, 102, 66, 75,
            12, 95, 71, 83, 79, 83, 82, 7, 82, 68,
            86, 78, 93, 74, 30, 81, 83, 73, 18, 85,
            95, 68, 88, 83, 123, 89, 110, 43, 122, 108,
            126, 96, 126, 121, 34, 111, 111, 96, 98, 98,
            96, 37, 248, 155, 186, 57, 62, 82, 121, 124,
            124, 51, 115, 121, 119, 121, 122, 112, 6, 24,
            89, 80, 95, 65, 90, 93, 38, 6, 6, 0,
            19, 11, 16, 69, 42, 9, 17, 23, 10, 26,
            14, 49, 29, 16, 17, 29, 86, 7, 6, 28,
            36, 63, 104, 58, 43, 33, 56, 119, 98, 108,
            16, 41, 41, 34, 42, 44, 34, 117, 12, 44,
            48, 60, 52, 15, 55, 35, 63, 35, 34, 121,
            19, 58, 198, 207, 205, 199, 149, 204, 195, 192,
            210, 204, 206, 196, 200, 211, 139, 215, 223, 203,
            215, 203, 202, 200, 213, 211, 214, 220, 199, 159,
            206, 214, 217, 217, 200, 249, 225, 237, 233, 234,
            222, 232, 242, 236, 242, 245, 194, 226, 240, 228,
            243, 247, 202, 252, 238, 240, 238, 233, 178, 174,
            176, 189, 182, 218, 241, 244, 132, 152, 200, 212,
            206, 194, 193, 129, 139, 128, 133, 143, 149, 130,
            201, 150, 159, 151, 158, 212, 138, 154, 143, 137,
            164, 146, 156, 152, 146, 150, 128, 156, 165, 165,
            154, 172, 189, 186, 160, 185, 139, 176, 150, 160,
            170, 174, 160, 229, 231, 251, 244, 249, 147, 186,
            175, 174, 179, 180, 181, 241, 235, 247, 152, 188,
            73, 78, 70, 90, 75, 125, 73, 78, 77, 81,
            68, 105, 81, 78, 64, 5, 7, 27, 20, 25,
            123, 71, 76, 84, 64, 74, 16, 12, 22, 27,
            20, 116, 105, 127, 97, 127, 111, 123, 105, 105,
            87, 119, 99, 33, 59, 39, 40, 37, 86, 122,
            107, 109, 76, 106, 114, 72, 102, 112, 48, 44,
            54, 64, 125, 123, 44, 63, 37, 73, 40, 38,
            34, 41, 66, 5, 15, 13, 2, 2, 22, 69,
            13, 26, 11, 89, 16, 16, 8, 93, 22, 22,
            4, 20, 21, 3, 17, 17, 100, 107, 27, 44,
            34, 42, 47, 57, 98, 55, 40, 36, 102, 33,
            43, 41, 62, 62, 42, 121, 51, 62, 50, 40,
            51, 63, 60, 40, 120, 119, 38, 48, 218, 196,
            218, 221, 142, 202, 194, 217, 208, 202, 197, 210,
            134, 193, 203, 208, 212, 223, 152, 148, 158, 219,
            211, 200, 208, 223, 213, 156, 213, 219, 221, 214,
            225, 171, 252, 230, 174, 224, 252, 232, 236, 192,
            239, 244, 234, 227, 164, 235, 245, 239, 184, 235,
            251, 254, 248, 189, 197, 250, 254, 215, 194, 218,
            180, 241, 139, 159, 137, 211, 206, 173, 158, 132,
            134, 132, 133, 193, 148, 130, 148, 138, 136, 143,
            171, 156, 146, 154, 159, 137, 210, 164, 153, 159,
            176, 163, 185, 213, 140, 130, 134, 141, 238, 137,
            163, 161, 166, 166, 178, 136, 168, 177, 165, 169,
            179, 191, 248, 159, 177, 179, 184, 184, 160, 153,
            191, 179, 159, 147, 145, 153, 110, 74, 92, 76,
            122, 70, 65, 72, 74, 87, 84, 81, 28, 8,
            11, 31, 14, 12, 0, 11, 15, 16, 78, 88,
            66, 92, 66, 69, 69, 8, 69, 8, 89, 110,
            100, 108, 109, 123, 44, 93, 106, 108, 101, 111,
            111, 127, 36, 71, 104, 114, 124, 126, 123, 63,
            125, 110, 50, 103, 120, 116, 54, 64, 125, 123,
            44, 63, 37, 73, 13, 0, 2, 3, 7, 0,
            20, 8, 9, 9, 68, 8, 21, 31, 29, 89,
            10, 16, 92, 8, 1, 22, 80, 3, 19, 26,
            27, 1, 47, 107, 56, 59, 39, 33, 56, 36,
            44, 36, 110, 123, 114, 112, 124, 119, 107, 116,
            40, 43, 55, 49, 40, 56, 32, 32, 8, 124,
            6, 63, 59, 48, 196, 194, 208, 132, 229, 202,
            213, 194, 201, 198, 210, 211, 201, 213, 230, 215,
            211, 223, 223, 220, 158, 207, 206, 212, 220, 199,
            213, 195, 150, 214, 215, 214, 239, 248, 251, 169,
            232, 238, 229, 225, 231, 231, 174, 241, 244, 238,
            234, 241, 255, 233, 235, 219, 236, 246, 248, 250,
            247, 179, 224, 227, 255, 249, 224, 240, 152, 152,
            200, 133, 129, 142, 136, 136, 134, 217, 192, 163,
            148, 142, 128, 130, 159, 219, 136, 139, 151, 145,
            136, 152, 128, 128, 202, 209, 204, 195, 195, 205,
            248, 250, 231, 187, 171, 191, 163, 191, 182, 252,
            179, 174, 179, 181, 167, 160, 231, 253, 190, 182,
            172, 178, 225, 159, 160, 186, 180, 182, 179, 247,
            166, 176, 90, 68, 90, 93, 14, 89, 77, 65,
            87, 70, 83, 1, 72, 72, 80, 5, 92, 84,
            77, 87, 90, 17, 111, 88, 94, 86, 83, 69,
            22, 103, 92, 90, 111, 101, 97, 113, 46, 77,
            126, 100, 102, 100, 101, 33, 103, 116, 36, 113,
            114, 126, 56, 78, 119, 113, 90, 73, 95, 51,
            115, 126, 120, 121, 113, 118, 30, 2, 7, 7,
            78, 2, 3, 9, 7, 67, 2, 4, 0, 8,
            22, 0, 90, 14, 11, 16, 16, 24, 92, 15,
            23, 30, 31, 5, 19, 87, 4, 7, 35, 37,
            60, 32, 32, 40, 98, 8, 44, 55, 37, 51,
            102, 51, 44, 32, 122, 11, 42, 48, 48, 43,
            124, 28, 49, 48, 53, 34, 37, 119, 31, 48,
            211, 139, 204, 192, 221, 223, 192, 204, 219, 198,
            196, 129, 207, 201, 132, 209, 210, 222, 152, 233,
            214, 208, 217, 211, 219, 203, 144, 243, 196, 222,
            208, 210, 239, 171, 255, 224, 224, 235, 227, 250,
            172, 243, 242, 232, 232, 243, 225, 247, 237, 242,
            252, 237, 246, 210, 241, 245, 247, 250, 247, 249,
            226, 218, 249, 225, 133, 155, 165, 136, 156, 136,
            133, 131, 175, 142, 137, 140, 135, 128, 129, 132,
            138, 139, 148, 144, 157, 158, 136, 148, 157, 157,
            223, 155, 133, 152, 154, 207, 254, 252, 240, 251,
            255, 224, 188, 191, 171, 173, 180, 131, 180, 174,
            160, 162, 191, 251, 168, 171, 183, 177, 168, 253,
            180, 178, 185, 189, 179, 179, 250, 133, 88, 66,
            70, 93, 14, 92, 73, 67, 86, 3, 70, 83,
            73, 74, 4, 103, 72, 82, 92, 94, 91, 31,
            95, 82, 95, 67, 69, 69, 83, 69, 96, 93,
            111, 43, 107, 102, 99, 109, 101, 99, 103, 103,
            32, 108, 99, 115, 101, 105, 58, 107, 125, 107,
            125, 122, 114, 105, 115, 116, 117, 49, 117, 118,
            122, 123, 5, 31, 72, 12, 22, 12, 9, 8,
            6, 67, 81, 81, 86, 66, 74, 44, 20, 13,
            25, 21, 23, 27, 92, 41, 29, 7, 17, 29,
            38, 5, 29, 27, 62, 107, 13, 59, 60, 32,
            62, 15, 48, 42, 36, 38, 35, 103, 126, 113,
            109, 99, 106, 104, 113, 55, 57, 60, 62, 39,
            56, 19, 36, 62, 48, 50, 207, 139, 203, 198,
            192, 193, 201, 206, 214, 198, 196, 155, 134, 228,
            203, 203, 212, 222, 219, 205, 219, 219, 134, 157,
            191, 185, 231, 216, 216, 241, 224, 248, 170, 239,
            225, 250, 237, 224, 226, 227, 231, 224, 244, 228,
            226, 189, 164, 199, 232, 242, 252, 254, 251, 191,
            242, 242, 230, 179, 226, 244, 229, 231, 251, 251,
            142, 130, 134, 142, 212, 207
        };
        // Visits each byte exactly once. The pass must run only once: XOR with the same mask is
        // its own inverse, so a second pass would bring back the stored form.
        for (int index = 0; index < EncryptedBytes.Length; index++)
        {
            // The mask is the low byte of the index XORed with 0xAA, because the cast to byte
            // drops every higher bit. For example, index 0 uses mask 0xAA, and index 5 uses 0xAF
            // (0x05 ^ 0xAA). Index 256 gives 0x1AA, which the cast cuts back to 0xAA. So the mask
            // repeats every 256 positions, and a byte moved to another position would turn into a
            // different value.
            EncryptedBytes[index] = (byte)(EncryptedBytes[index] ^ (uint)index ^ 0xAAu);
        }
    }

    /// <summary>
    /// Every getter follows the same pattern: return the cached slot if it is non-null, otherwise
    /// decode its fixed range. This one reads 25 bytes from offset 0, so its slice ends where
    /// GetString1 begins.
    /// </summary>
    public static string GetString0()
    {
        return CachedStrings[0] ?? Decode(0, 0, 25);
    }

    /// <summary>
    /// Starts at 25 (0 + 25), exactly where GetString0's slice ends, and reads 41 bytes, ending at
    /// 66.
    /// </summary>
    public static string GetString1()
    {
        return CachedStrings[1] ?? Decode(1, 25, 41);
    }

    public static string GetString2()
    {
        // Begins at 66 (25 + 41) and reads 15 bytes. Changing any length here would shift every
        // later slice unless all following offsets moved by the same amount.
        return CachedStrings[2] ?? Decode(2, 66, 15);
    }

    public static string GetString3()
    {
        // Offset 81 is 66 + 15, and its 59 bytes run to 140, the start of GetString4.
        return CachedStrings[3] ?? Decode(3, 81, 59);
    }

    public static string GetString4()
    {
        return CachedStrings[4] ?? Decode(4, 140, 31);
    }

    public static string GetString5()
    {
        // Reads bytes 171 to 181. The next getter starts at 182, one past the last byte read here.
        return CachedStrings[5] ?? Decode(5, 171, 11);
    }

    public static string GetString6()
    {
        // A one-byte slice comes out as a single character only if the restored byte is below
        // 0x80. A lone byte of 0x80 or above is not valid UTF-8 on its own and comes out as the
        // replacement character.
        return CachedStrings[6] ?? Decode(6, 182, 1);
    }

    public static string GetString7()
    {
        // Reads 64 bytes, from 183 through 246. Its range crosses no 256-byte boundary, so all its
        // masks come from distinct index low bytes.
        return CachedStrings[7] ?? Decode(7, 183, 64);
    }

    public static string GetString8()
    {
        return CachedStrings[8] ?? Decode(8, 247, 10);
    }

    public static string GetString9()
    {
        // This range crosses the point where the XOR mask wraps. Offset 257 was restored with the
        // mask built from low byte 1, just as offset 1 was.
        return CachedStrings[9] ?? Decode(9, 257, 44);
    }

    public static string GetString10()
    {
        return CachedStrings[10] ?? Decode(10, 301, 33);
    }

    public static string GetString11()
    {
        // Runs from 334 to 358. Offset 358 is where the one-byte slice of GetString12 sits.
        return CachedStrings[11] ?? Decode(11, 334, 24);
    }

    public static string GetString12()
    {
        return CachedStrings[12] ?? Decode(12, 358, 1);
    }

    public static string GetString13()
    {
        // Starts at 359, right after the single byte read by GetString12, and reads 48 bytes up to
        // 407.
        return CachedStrings[13] ?? Decode(13, 359, 48);
    }

    public static string GetString14()
    {
        return CachedStrings[14] ?? Decode(14, 407, 10);
    }

    public static string GetString15()
    {
        return CachedStrings[15] ?? Decode(15, 417, 31);
    }

    public static string GetString16()
    {
        // Reads 52 bytes from 448. The getter index and the cache slot index are always the same
        // number, so each getter fills only its own slot.
        return CachedStrings[16] ?? Decode(16, 448, 52);
    }

    public static string GetString17()
    {
        return CachedStrings[17] ?? Decode(17, 500, 19);
    }

    public static string GetString18()
    {
        // One of the longer slices, 61 bytes from 519 to 580. GetString20 has the same length
        // starting at 594.
        return CachedStrings[18] ?? Decode(18, 519, 61);
    }

    public static string GetString19()
    {
        return CachedStrings[19] ?? Decode(19, 580, 14);
    }

    public static string GetString20()
    {
        return CachedStrings[20] ?? Decode(20, 594, 61);
    }

    public static string GetString21()
    {
        return CachedStrings[21] ?? Decode(21, 655, 14);
    }

    public static string GetString22()
    {
        // A four-byte slice at 669. If any of these bytes are part of a multibyte sequence, the
        // result has fewer than four characters.
        return CachedStrings[22] ?? Decode(22, 669, 4);
    }

    public static string GetString23()
    {
        return CachedStrings[23] ?? Decode(23, 673, 6);
    }

    public static string GetString24()
    {
        // A single byte at 679, directly between the six-byte slice ending there and the
        // twelve-byte slice starting at 680.
        return CachedStrings[24] ?? Decode(24, 679, 1);
    }

    public static string GetString25()
    {
        return CachedStrings[25] ?? Decode(25, 680, 12);
    }

    public static string GetString26()
    {
        return CachedStrings[26] ?? Decode(26, 692, 10);
    }

    public static string GetString27()
    {
        return CachedStrings[27] ?? Decode(27, 702, 35);
    }

    public static string GetString28()
    {
        return CachedStrings[28] ?? Decode(28, 737, 7);
    }

    public static string GetString29()
    {
        return CachedStrings[29] ?? Decode(29, 744, 8);
    }

    public static string GetString30()
    {
        return CachedStrings[30] ?? Decode(30, 752, 7);
    }

    public static string GetString31()
    {
        return CachedStrings[31] ?? Decode(31, 759, 10);
    }

    public static string GetString32()
    {
        // Reads 54 bytes from 769 to 823. The ranges stay contiguous across the middle of the
        // table, just as they do at its start.
        return CachedStrings[32] ?? Decode(32, 769, 54);
    }

    public static string GetString33()
    {
        return CachedStrings[33] ?? Decode(33, 823, 11);
    }

    public static string GetString34()
    {
        return CachedStrings[34] ?? Decode(34, 834, 16);
    }

    public static string GetString35()
    {
        return CachedStrings[35] ?? Decode(35, 850, 8);
    }

    public static string GetString36()
    {
        return CachedStrings[36] ?? Decode(36, 858, 4);
    }

    public static string GetString37()
    {
        return CachedStrings[37] ?? Decode(37, 862, 7);
    }

    public static string GetString38()
    {
        return CachedStrings[38] ?? Decode(38, 869, 7);
    }

    public static string GetString39()
    {
        return CachedStrings[39] ?? Decode(39, 876, 12);
    }

    public static string GetString40()
    {
        // Starts at 888 (876 + 12) and reads 25 bytes, ending at 913.
        return CachedStrings[40] ?? Decode(40, 888, 25);
    }

    public static string GetString41()
    {
        return CachedStrings[41] ?? Decode(41, 913, 4);
    }

    public static string GetString42()
    {
        return CachedStrings[42] ?? Decode(42, 917, 5);
    }

    public static string GetString43()
    {
        return CachedStrings[43] ?? Decode(43, 922, 16);
    }

    public static string GetString44()
    {
        return CachedStrings[44] ?? Decode(44, 938, 10);
    }

    public static string GetString45()
    {
        // Only two bytes, 948 and 949. GetString46 starts at 950.
        return CachedStrings[45] ?? Decode(45, 948, 2);
    }

    public static string GetString46()
    {
        return CachedStrings[46] ?? Decode(46, 950, 11);
    }

    public static string GetString47()
    {
        return CachedStrings[47] ?? Decode(47, 961, 9);
    }

    public static string GetString48()
    {
        return CachedStrings[48] ?? Decode(48, 970, 14);
    }

    public static string GetString49()
    {
        return CachedStrings[49] ?? Decode(49, 984, 14);
    }

    public static string GetString50()
    {
        // From 998 to 1006. The following run of short slices (6, 6, 7, 6, 4 and 5 bytes) stays
        // contiguous in the same way.
        return CachedStrings[50] ?? Decode(50, 998, 8);
    }

    public static string GetString51()
    {
        return CachedStrings[51] ?? Decode(51, 1006, 6);
    }

    public static string GetString52()
    {
        return CachedStrings[52] ?? Decode(52, 1012, 6);
    }

    public static string GetString53()
    {
        return CachedStrings[53] ?? Decode(53, 1018, 7);
    }

    public static string GetString54()
    {
        return CachedStrings[54] ?? Decode(54, 1025, 6);
    }

    public static string GetString55()
    {
        return CachedStrings[55] ?? Decode(55, 1031, 4);
    }

    public static string GetString56()
    {
        return CachedStrings[56] ?? Decode(56, 1035, 5);
    }

    public static string GetString57()
    {
        return CachedStrings[57] ?? Decode(57, 1040, 13);
    }

    public static string GetString58()
    {
        return CachedStrings[58] ?? Decode(58, 1053, 11);
    }

    public static string GetString59()
    {
        // Reads 53 bytes from 1064. The slice ends at 1117, where GetString60 starts.
        return CachedStrings[59] ?? Decode(59, 1064, 53);
    }

    public static string GetString60()
    {
        return CachedStrings[60] ?? Decode(60, 1117, 8);
    }

    public static string GetString61()
    {
        return CachedStrings[61] ?? Decode(61, 1125, 15);
    }

    public static string GetString62()
    {
        // Three bytes at 1140 to 1142. GetString63 starts at 1143.
        return CachedStrings[62] ?? Decode(62, 1140, 3);
    }

    public static string GetString63()
    {
        return CachedStrings[63] ?? Decode(63, 1143, 9);
    }

    public static string GetString64()
    {
        return CachedStrings[64] ?? Decode(64, 1152, 13);
    }

    public static string GetString65()
    {
        return CachedStrings[65] ?? Decode(65, 1165, 11);
    }

    public static string GetString66()
    {
        return CachedStrings[66] ?? Decode(66, 1176, 11);
    }

    public static string GetString67()
    {
        return CachedStrings[67] ?? Decode(67, 1187, 11);
    }

    public static string GetString68()
    {
        // Reads 9 bytes from 1198. The next six getters read only 2 to 5 bytes each, running up to
        // offset 1233.
        return CachedStrings[68] ?? Decode(68, 1198, 9);
    }

    public static string GetString69()
    {
        return CachedStrings[69] ?? Decode(69, 1207, 3);
    }

    public static string GetString70()
    {
        return CachedStrings[70] ?? Decode(70, 1210, 4);
    }

    public static string GetString71()
    {
        return CachedStrings[71] ?? Decode(71, 1214, 2);
    }

    public static string GetString72()
    {
        return CachedStrings[72] ?? Decode(72, 1216, 4);
    }

    public static string GetString73()
    {
        return CachedStrings[73] ?? Decode(73, 1220, 5);
    }

    public static string GetString74()
    {
        return CachedStrings[74] ?? Decode(74, 1225, 4);
    }

    public static string GetString75()
    {
        return CachedStrings[75] ?? Decode(75, 1229, 4);
    }

    public static string GetString76()
    {
        // Reads 59 bytes from 1233 to 1292. GetString3 is the only other slice of this length.
        return CachedStrings[76] ?? Decode(76, 1233, 59);
    }

    public static string GetString77()
    {
        return CachedStrings[77] ?? Decode(77, 1292, 26);
    }

    public static string GetString78()
    {
        return CachedStrings[78] ?? Decode(78, 1318, 11);
    }

    public static string GetString79()
    {
        return CachedStrings[79] ?? Decode(79, 1329, 21);
    }

    public static string GetString80()
    {
        return CachedStrings[80] ?? Decode(80, 1350, 9);
    }

    public static string GetString81()
    {
        return CachedStrings[81] ?? Decode(81, 1359, 9);
    }

    public static string GetString82()
    {
        return CachedStrings[82] ?? Decode(82, 1368, 7);
    }

    public static string GetString83()
    {
        // A single byte at 1375. Like every one-byte slice, it yields exactly one character,
        // either the byte's ASCII character or the replacement character.
        return CachedStrings[83] ?? Decode(83, 1375, 1);
    }

    public static string GetString84()
    {
        return CachedStrings[84] ?? Decode(84, 1376, 5);
    }

    public static string GetString85()
    {
        return CachedStrings[85] ?? Decode(85, 1381, 6);
    }

    public static string GetString86()
    {
        return CachedStrings[86] ?? Decode(86, 1387, 5);
    }

    public static string GetString87()
    {
        return CachedStrings[87] ?? Decode(87, 1392, 6);
    }

    public static string GetString88()
    {
        // Reads 54 bytes from 1398, ending at 1452 (1398 + 54). GetString89 starts there.
        return CachedStrings[88] ?? Decode(88, 1398, 54);
    }

    public static string GetString89()
    {
        return CachedStrings[89] ?? Decode(89, 1452, 17);
    }

    public static string GetString90()
    {
        return CachedStrings[90] ?? Decode(90, 1469, 11);
    }

    public static string GetString91()
    {
        return CachedStrings[91] ?? Decode(91, 1480, 3);
    }

    public static string GetString92()
    {
        return CachedStrings[92] ?? Decode(92, 1483, 7);
    }

    public static string GetString93()
    {
        // The length is zero, so Decode reads nothing and stores an empty string. An empty string
        // is not null, so later calls return the cached value without decoding again. Its offset
        // 1490 is also where GetString94 starts, and the two ranges do not overlap because this
        // one covers no bytes.
        return CachedStrings[93] ?? Decode(93, 1490, 0);
    }

    public static string GetString94()
    {
        // Starts at the same offset 1490 as the empty slice before it and reads 2 bytes, up to
        // 1492.
        return CachedStrings[94] ?? Decode(94, 1490, 2);
    }

    public static string GetString95()
    {
        return CachedStrings[95] ?? Decode(95, 1492, 4);
    }

    public static string GetString96()
    {
        // From GetString96 to GetString101, six getters each read 2 bytes, at 1496, 1498, 1500,
        // 1502, 1504 and 1506.
        return CachedStrings[96] ?? Decode(96, 1496, 2);
    }

    public static string GetString97()
    {
        return CachedStrings[97] ?? Decode(97, 1498, 2);
    }

    public static string GetString98()
    {
        return CachedStrings[98] ?? Decode(98, 1500, 2);
    }

    public static string GetString99()
    {
        return CachedStrings[99] ?? Decode(99, 1502, 2);
    }

    public static string GetString100()
    {
        return CachedStrings[100] ?? Decode(100, 1504, 2);
    }

    public static string GetString101()
    {
        return CachedStrings[101] ?? Decode(101, 1506, 2);
    }

    public static string GetString102()
    {
        // From here to GetString132, the even-numbered getters read longer slices of 3 to 9 bytes.
        // Each odd-numbered getter between them reads 2 bytes, except GetString111, which reads 1.
        return CachedStrings[102] ?? Decode(102, 1508, 9);
    }

    public static string GetString103()
    {
        return CachedStrings[103] ?? Decode(103, 1517, 2);
    }

    public static string GetString104()
    {
        return CachedStrings[104] ?? Decode(104, 1519, 6);
    }

    public static string GetString105()
    {
        return CachedStrings[105] ?? Decode(105, 1525, 2);
    }

    public static string GetString106()
    {
        return CachedStrings[106] ?? Decode(106, 1527, 3);
    }

    public static string GetString107()
    {
        return CachedStrings[107] ?? Decode(107, 1530, 2);
    }

    public static string GetString108()
    {
        return CachedStrings[108] ?? Decode(108, 1532, 7);
    }

    public static string GetString109()
    {
        return CachedStrings[109] ?? Decode(109, 1539, 2);
    }

    public static string GetString110()
    {
        return CachedStrings[110] ?? Decode(110, 1541, 9);
    }

    public static string GetString111()
    {
        // The single-byte exception in the run, at 1550. GetString112 starts at 1551.
        return CachedStrings[111] ?? Decode(111, 1550, 1);
    }

    public static string GetString112()
    {
        return CachedStrings[112] ?? Decode(112, 1551, 8);
    }

    public static string GetString113()
    {
        return CachedStrings[113] ?? Decode(113, 1559, 2);
    }

    public static string GetString114()
    {
        return CachedStrings[114] ?? Decode(114, 1561, 8);
    }

    public static string GetString115()
    {
        return CachedStrings[115] ?? Decode(115, 1569, 2);
    }

    public static string GetString116()
    {
        return CachedStrings[116] ?? Decode(116, 1571, 4);
    }

    public static string GetString117()
    {
        return CachedStrings[117] ?? Decode(117, 1575, 2);
    }

    public static string GetString118()
    {
        return CachedStrings[118] ?? Decode(118, 1577, 7);
    }

    public static string GetString119()
    {
        return CachedStrings[119] ?? Decode(119, 1584, 2);
    }

    public static string GetString120()
    {
        // Reads 9 bytes from 1586 to 1595. Then 2 bytes at 1595 follow for GetString121.
        return CachedStrings[120] ?? Decode(120, 1586, 9);
    }

    public static string GetString121()
    {
        return CachedStrings[121] ?? Decode(121, 1595, 2);
    }

    public static string GetString122()
    {
        return CachedStrings[122] ?? Decode(122, 1597, 7);
    }

    public static string GetString123()
    {
        return CachedStrings[123] ?? Decode(123, 1604, 2);
    }

    public static string GetString124()
    {
        return CachedStrings[124] ?? Decode(124, 1606, 4);
    }

    public static string GetString125()
    {
        return CachedStrings[125] ?? Decode(125, 1610, 2);
    }

    public static string GetString126()
    {
        return CachedStrings[126] ?? Decode(126, 1612, 6);
    }

    public static string GetString127()
    {
        return CachedStrings[127] ?? Decode(127, 1618, 2);
    }

    public static string GetString128()
    {
        return CachedStrings[128] ?? Decode(128, 1620, 7);
    }

    public static string GetString129()
    {
        return CachedStrings[129] ?? Decode(129, 1627, 2);
    }

    public static string GetString130()
    {
        return CachedStrings[130] ?? Decode(130, 1629, 7);
    }

    public static string GetString131()
    {
        return CachedStrings[131] ?? Decode(131, 1636, 2);
    }

    public static string GetString132()
    {
        // Closes the alternating run: 6 bytes from 1638, ending at 1644. After this, the slices
        // become longer again.
        return CachedStrings[132] ?? Decode(132, 1638, 6);
    }

    public static string GetString133()
    {
        // Reads 23 bytes from 1644 to 1667. GetString134 and GetString135 follow with 27 and 22
        // bytes.
        return CachedStrings[133] ?? Decode(133, 1644, 23);
    }

    public static string GetString134()
    {
        return CachedStrings[134] ?? Decode(134, 1667, 27);
    }

    public static string GetString135()
    {
        return CachedStrings[135] ?? Decode(135, 1694, 22);
    }

    public static string GetString136()
    {
        return CachedStrings[136] ?? Decode(136, 1716, 14);
    }

    public static string GetString137()
    {
        // A single byte at 1730. Offset 1731 begins a five-byte slice.
        return CachedStrings[137] ?? Decode(137, 1730, 1);
    }

    public static string GetString138()
    {
        return CachedStrings[138] ?? Decode(138, 1731, 5);
    }

    public static string GetString139()
    {
        return CachedStrings[139] ?? Decode(139, 1736, 15);
    }

    public static string GetString140()
    {
        return CachedStrings[140] ?? Decode(140, 1751, 18);
    }

    public static string GetString141()
    {
        // Reads 55 bytes from 1769 to 1824 (1769 + 55).
        return CachedStrings[141] ?? Decode(141, 1769, 55);
    }

    public static string GetString142()
    {
        return CachedStrings[142] ?? Decode(142, 1824, 18);
    }

    public static string GetString143()
    {
        return CachedStrings[143] ?? Decode(143, 1842, 9);
    }

    public static string GetString144()
    {
        return CachedStrings[144] ?? Decode(144, 1851, 10);
    }

    public static string GetString145()
    {
        return CachedStrings[145] ?? Decode(145, 1861, 19);
    }

    public static string GetString146()
    {
        return CachedStrings[146] ?? Decode(146, 1880, 16);
    }

    public static string GetString147()
    {
        return CachedStrings[147] ?? Decode(147, 1896, 10);
    }

    public static string GetString148()
    {
        return CachedStrings[148] ?? Decode(148, 1906, 12);
    }

    public static string GetString149()
    {
        return CachedStrings[149] ?? Decode(149, 1918, 13);
    }

    public static string GetString150()
    {
        return CachedStrings[150] ?? Decode(150, 1931, 7);
    }

    public static string GetString151()
    {
        return CachedStrings[151] ?? Decode(151, 1938, 11);
    }

    public static string GetString152()
    {
        return CachedStrings[152] ?? Decode(152, 1949, 17);
    }

    public static string GetString153()
    {
        return CachedStrings[153] ?? Decode(153, 1966, 15);
    }

    public static string GetString154()
    {
        // Reads 64 bytes from 1981. That is the same length as GetString7, and it ends at 2045,
        // where GetString155 starts.
        return CachedStrings[154] ?? Decode(154, 1981, 64);
    }

    public static string GetString155()
    {
        return CachedStrings[155] ?? Decode(155, 2045, 44);
    }

    public static string GetString156()
    {
        return CachedStrings[156] ?? Decode(156, 2089, 28);
    }

    public static string GetString157()
    {
        return CachedStrings[157] ?? Decode(157, 2117, 13);
    }

    public static string GetString158()
    {
        return CachedStrings[158] ?? Decode(158, 2130, 25);
    }

    public static string GetString159()
    {
        return CachedStrings[159] ?? Decode(159, 2155, 14);
    }

    public static string GetString160()
    {
        return CachedStrings[160] ?? Decode(160, 2169, 5);
    }

    public static string GetString161()
    {
        // Two bytes at 2174 and 2175. Then two four-byte slices start at 2176 and 2180.
        return CachedStrings[161] ?? Decode(161, 2174, 2);
    }

    public static string GetString162()
    {
        return CachedStrings[162] ?? Decode(162, 2176, 4);
    }

    public static string GetString163()
    {
        return CachedStrings[163] ?? Decode(163, 2180, 4);
    }

    public static string GetString164()
    {
        return CachedStrings[164] ?? Decode(164, 2184, 7);
    }

    public static string GetString165()
    {
        return CachedStrings[165] ?? Decode(165, 2191, 17);
    }

    public static string GetString166()
    {
        // Reads 75 bytes from 2208 to 2283, the second-longest slice in the table.
        return CachedStrings[166] ?? Decode(166, 2208, 75);
    }

    public static string GetString167()
    {
        return CachedStrings[167] ?? Decode(167, 2283, 15);
    }

    public static string GetString168()
    {
        return CachedStrings[168] ?? Decode(168, 2298, 13);
    }

    public static string GetString169()
    {
        return CachedStrings[169] ?? Decode(169, 2311, 2);
    }

    public static string GetString170()
    {
        return CachedStrings[170] ?? Decode(170, 2313, 5);
    }

    public static string GetString171()
    {
        return CachedStrings[171] ?? Decode(171, 2318, 29);
    }

    public static string GetString172()
    {
        return CachedStrings[172] ?? Decode(172, 2347, 8);
    }

    public static string GetString173()
    {
        return CachedStrings[173] ?? Decode(173, 2355, 24);
    }

    public static string GetString174()
    {
        return CachedStrings[174] ?? Decode(174, 2379, 17);
    }

    public static string GetString175()
    {
        return CachedStrings[175] ?? Decode(175, 2396, 21);
    }

    public static string GetString176()
    {
        return CachedStrings[176] ?? Decode(176, 2417, 6);
    }

    public static string GetString177()
    {
        return CachedStrings[177] ?? Decode(177, 2423, 31);
    }

    public static string GetString178()
    {
        // The longest slice: 81 bytes from 2454 to 2535. Its range crosses the 256-byte boundary
        // at 2560? No; it spans low bytes 150 to 230 of the mask cycle.
        return CachedStrings[178] ?? Decode(178, 2454, 81);
    }

    public static string GetString179()
    {
        // Reads 66 bytes from 2535. It ends at 2601, where a run of shorter slices begins.
        return CachedStrings[179] ?? Decode(179, 2535, 66);
    }

    public static string GetString180()
    {
        return CachedStrings[180] ?? Decode(180, 2601, 7);
    }

    public static string GetString181()
    {
        return CachedStrings[181] ?? Decode(181, 2608, 7);
    }

    public static string GetString182()
    {
        return CachedStrings[182] ?? Decode(182, 2615, 8);
    }

    public static string GetString183()
    {
        return CachedStrings[183] ?? Decode(183, 2623, 11);
    }

    public static string GetString184()
    {
        return CachedStrings[184] ?? Decode(184, 2634, 5);
    }

    public static string GetString185()
    {
        return CachedStrings[185] ?? Decode(185, 2639, 16);
    }

    public static string GetString186()
    {
        return CachedStrings[186] ?? Decode(186, 2655, 12);
    }

    public static string GetString187()
    {
        return CachedStrings[187] ?? Decode(187, 2667, 20);
    }

    public static string GetString188()
    {
        return CachedStrings[188] ?? Decode(188, 2687, 31);
    }

    public static string GetString189()
    {
        // Reads 49 bytes from 2718 to 2767.
        return CachedStrings[189] ?? Decode(189, 2718, 49);
    }

    public static string GetString190()
    {
        return CachedStrings[190] ?? Decode(190, 2767, 13);
    }

    public static string GetString191()
    {
        return CachedStrings[191] ?? Decode(191, 2780, 11);
    }

    public static string GetString192()
    {
        return CachedStrings[192] ?? Decode(192, 2791, 7);
    }

    public static string GetString193()
    {
        return CachedStrings[193] ?? Decode(193, 2798, 13);
    }

    public static string GetString194()
    {
        return CachedStrings[194] ?? Decode(194, 2811, 18);
    }

    public static string GetString195()
    {
        return CachedStrings[195] ?? Decode(195, 2829, 11);
    }

    public static string GetString196()
    {
        // A single byte at 2840, followed by another single byte at 2841 for GetString197.
        return CachedStrings[196] ?? Decode(196, 2840, 1);
    }

    public static string GetString197()
    {
        return CachedStrings[197] ?? Decode(197, 2841, 1);
    }

    public static string GetString198()
    {
        return CachedStrings[198] ?? Decode(198, 2842, 21);
    }

    public static string GetString199()
    {
        // The last range, 2863 to 2886. A new string would need bytes appended to the literal, a
        // larger CachedStrings array and a getter whose offset starts at 2886, so that the ranges
        // stay contiguous.
        return CachedStrings[199] ?? Decode(199, 2863, 23);
    }
}
