/*
 * Reads a whole file into memory as bytes.
 */
namespace Util
{
    public static class Arquivo
    {
        public static byte[] FileToByteArray(string caminho)
        {
            return System.IO.File.ReadAllBytes(caminho);
        }
    }
}
